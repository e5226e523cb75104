/*
 * Exposes a FAF form's XML as the typed IFafDataModel. Simple values are read straight from fields
 * under the data element, and every path starts with "data/", so the node passed in is the parent
 * of that element. Each section property (applicants, properties, financials, loan, product, user
 * info, fees) builds a new wrapper over the same node on every read. A value set through one
 * wrapper, such as FeesCalculated.FeesToPay, therefore lands in the shared XML that later reads
 * see.
 */
using System.Xml;
using DorraBex.Offline.Forms.Shared.FAF;
using DorraBex.Offline.Forms.Shared.Model.Enums;
using DorraBex.Shared.Utilities;
using DorraBex.DataModel.Enums;
using DorraBex.Utilities.XmlUtils;

namespace DorraBex.Offline.Forms.Shared.Model.FAF
{
    public class FafDataModel : IFafDataModel
    {
        #region IFAFDataModel Members

        private readonly XmlNode _formData;
        private readonly FormType _formType;

        public FafDataModel(XmlNode formData)
        {
            _formType = FormType.Faf;
            _formData = formData;
        }

        public IllustrationType IllustrationType
        {
            // FAF forms always report a residential illustration, whatever the form data holds.
            get { return IllustrationType.Residential; }
        }

        public FormType FormType
        {
            get { return _formType; }
        }

        public int? IntermediaryId
        {
            get { return _formData.SelectSingleNodeAsInt("data/field[@name='cboIntermediary']/@value"); }
        }

        public int? RouteId
        {
            // RouteId and RouteOrNetworkId read the same cboNetwork value attribute, one as a
            // nullable int and one as the raw string.
            get { return _formData.SelectSingleNodeAsInt("data/field[@name='cboNetwork']/@value"); }
        }

        public IPropertyList<IProperty> Properties
        {
            get { return new ResiPropertyList(_formData); }
        }

        public IApplicantList<IFAFApplicant> Applicants
        {
            // The whole form node is passed alongside the applicant_list node because
            // ApplicantList reads the joint-application answer at data/..., relative to the form
            // node.
            get { return new ApplicantList(_formData, _formData.SelectSingleNode("data/applicant_list")); }
        }

        public IFafFinancialDetails Financials
        {
            get { return new FinancialDetails(_formType, _formData.SelectSingleNode("data")); }
        }

        public IProductParameters Loan
        {
            get { return new ProductParameters(_formData.SelectSingleNode("data")); }
        }

        public IProductDataModel Product
        {
            get { return new ProductDataModel(_formData.SelectSingleNode("data")); }
        }

        public IFormUserInfo FormUserInfo
        {
            get { return new FormUserInfo(_formData.SelectSingleNode("data")); }
        }

        public IFees Fees
        {
            get { return new Fees(_formData.SelectSingleNode("data")); }
        }

        public IFeesCalculated FeesCalculated
        {
            // FeesCalculated gets its own freshly built Fees object, reading the same data
            // element.
            get { return new FeesCalculated(_formData.SelectSingleNode("data"), Fees); }
        }

        /// <summary>
        /// Retrieves the Route/Network ID value of a FAF that is about to be completed.
        /// </summary>
        /// <returns>
        /// Network ID value.
        /// </returns>
        public string RouteOrNetworkId
        {
            get { return XmlUtils.GetAttribute(_formData, "value", "data/field[@name='cboNetwork']"); }
        }

        /// <summary>
        /// The application number of the FAF.
        /// </summary>
        public string ApplicationNumber
        {
            // The application number is the text of the tbAIPReference field, not an attribute.
            get { return XmlUtils.GetInnerText(_formData, "data/field[@name='tbAIPReference']"); }
        }
        #endregion
    }
}
