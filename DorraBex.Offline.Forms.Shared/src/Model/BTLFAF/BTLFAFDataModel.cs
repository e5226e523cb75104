/*
 * The root model of the buy-to-let FAF form, built over an XmlDocument whose fields sit under
 * "data". Each property builds a fresh wrapper over the relevant node, so nothing is cached.
 * Setters on those wrappers, such as those on FeesCalculated, write into this same document.
 */
using System.Xml;
using DorraBex.Offline.Forms.Shared.FAF;
using DorraBex.Shared.Utilities;
using DorraBex.DataModel.Enums;
using DorraBex.Utilities;
using DorraBex.Utilities.XmlUtils;

namespace DorraBex.Offline.Forms.Shared.Model.BTLFAF
{
    public class BTLFAFDataModel : IBTLFAFDataModel
    {
        private readonly FormType _formType = FormType.Faf;
        /// <summary>
        /// The shared XML document that every wrapper reads from and writes to.
        /// </summary>
        protected internal readonly XmlDocument FormData;

        public BTLFAFDataModel(XmlDocument formData)
        {
            FormData = formData;
        }

        public IllustrationType IllustrationType
        {
            // Always BuyToLet, unlike the DIP form, which derives it from a yes/no field.
            get { return IllustrationType.BuyToLet; }
        }

        public FormType FormType
        {
            get { return _formType; }
        }

        public int? IntermediaryId
        {
            get { return FormData.SelectSingleNodeAsInt("data/field[@name='cboIntermediary']/@value"); }
        }

        /// <summary>
        /// This can return a null value!! Be careful!
        /// </summary>
        public int? RouteId
        {
            get { return FormData.SelectSingleNodeAsInt("data/field[@name='cboNetwork']/@value"); }
        }

        public IApplicantList<IFAFApplicant> Applicants
        {
            // Applicant_list and Property_list are looked up by exact element name, including the
            // capital P.
            get { return new ApplicantList(FormData, FormData.SelectSingleNode("data/applicant_list") ); }
        }

        public IPropertyList<IProperty> Properties
        {
            // Returns a new list on each read, so FeesCalculated receives its own instance.
            get { return new PropertyList(FormData.SelectSingleNode("data/Property_list")); }
        }

        public KfiReference KfiReference
        {
            get
            {
                var kfiRef = FormData.SelectSingleNode("data/field[@name='kfiRef']/text()");
                // A missing field or empty text gives null rather than an empty reference.
                if (kfiRef != null && !kfiRef.Value.IsNullOrEmpty())
                {
                    return new KfiReference(kfiRef.Value);
                }
                return null;
            }
        }

        public IFeesCalculated FeesCalculated
        {
            get { return new FeesCalculated(FormData.SelectSingleNode("data"), Properties); }
        }

        public IFinancialDetails Financials
        {
            // Passes FormType.Faf so FinancialDetails knows which form it reads.
            get { return new FinancialDetails(_formType, FormData.SelectSingleNode("data")); }
        }

        public IFormUserInfo FormUserInfo
        {
            get
            {
                return new FormUserInfo(FormData.SelectSingleNode("data"));
            }
        }

        public string RouteOrNetworkId
        {
            get
            {
                // Reads the same cboNetwork field as RouteId, but as a raw string.
                return FormData.GetAttribute("value", "data/field[@name='cboNetwork']");
            }
        }

        public string ApplicationNumber
        {
            get
            {
                return FormData.GetInnerText("data/field[@name='tbAIPReference']");
            }
        }
    }
}
