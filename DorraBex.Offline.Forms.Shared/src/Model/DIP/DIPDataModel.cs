/*
 * The DIP form model, built over an XmlDocument whose fields sit under "data". It exposes
 * applicants, properties and financial details through new wrappers on each read. The yes/no
 * answers, existing buy-to-let and buy-to-let illustration, each need the field to be in scope and
 * to hold "1".
 */
using System.Xml;
using DorraBex.Offline.Forms.Shared.FAF;
using DorraBex.Shared.Utilities;
using DorraBex.DataModel.Enums;

namespace DorraBex.Offline.Forms.Shared.Model.DIP
{
    public class DIPDataModel : IDIPDataModel
    {
        private readonly FormType _formType = FormType.Dip;
        private readonly XmlDocument _formData;

        public DIPDataModel(XmlDocument formData)
        {
            _formData = formData;
        }

        public IApplicantList<IDIPApplicant> Applicants
        {
            get { return new ApplicantList(_formData, _formData.SelectSingleNode("data/applicant_list")); }
        }

        public IPropertyList<IDipProperty> Properties
        {
            get { return new DipPropertyList(_formData.SelectSingleNode("data/Property_list")); }
        }

        public bool HasExistingBTL
        {
            get
            {
                var yesNoElement = _formData.SelectSingleNode("data/field[@name='yesNoExistingBtls']");
                bool isInScope = ModelUtils.ObsoleteIsInScope(yesNoElement);
                // A value other than "1", or an out-of-scope field, gives false.
                bool yesSelected = yesNoElement.Attributes["value"].Value == "1";

                return isInScope && yesSelected;
            }
        }

        public IFinancialDetails Financials
        {
            // Passes FormType.Dip so FinancialDetails knows which form it reads.
            get { return new FinancialDetails(_formType, _formData.SelectSingleNode("data")); }
        }

        public IllustrationType IllustrationType
        {
            get
            {
                var yesNoElement = _formData.SelectSingleNode("data/field[@name='yesNoBuyToLet']");
                bool isInScope = ModelUtils.ObsoleteIsInScope(yesNoElement);
                bool yesSelected = yesNoElement.Attributes["value"].Value == "1";

                // Anything other than an in-scope "1" falls back to Residential, including an
                // out-of-scope or unanswered field.
                return (isInScope && yesSelected) ? IllustrationType.BuyToLet : IllustrationType.Residential;
            }
        }

        public FormType FormType
        {
            get { return FormType.Dip; }
        }
    }
}
