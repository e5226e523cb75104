using System;
using System.Xml;
using DorraBex.Shared.Utilities;
using DorraBex.DataModel.Enums;
using DorraBex.Utilities.StringUtils;
using DorraBex.Utilities.XmlUtils;

namespace DorraBex.Offline.XmlManager.Products
{
    /// <summary>
    /// Extracts Residential specific details needed for product filtering.
    /// </summary>
    public class ResidentialProfile : BaseProfile
    {
        /// <summary>
        /// Does the user require Free Legal Service
        /// </summary>
        private bool m_UseFreeLegalService;

        /// <summary>
        /// What type of product
        /// </summary>
        private ProductType m_ProductType;

        /// <summary>
        /// Age of the new RM Guarantor
        /// </summary>
        private int m_GuarantorAge;

        /// <summary>
        /// Maximum lending amount for new RM Secured loan under DIP.
        /// </summary>
        private double m_MaxDIPSecureAmount;

        /// <summary>
        /// Maximum lending amount for new RM Unsecured loan under DIP.
        /// </summary>
        private double m_MaxDIPUnsecureAmount;

        /// <summary>
        /// Maximum lending amount for new RM Secured loan under EIM.
        /// </summary>
        private double m_MaxEIMSecureAmount;

        /// <summary>
        /// Maximum lending amount for new RM Unsecured loan under EIM.
        /// </summary>
        private double m_MaxEIMUnsecureAmount;

        /// <summary>
        /// Constructor for a Residential Filter Profile
        /// </summary>
        /// <param name="formData">Supplied data to the XML</param>
        /// <exception cref="Exception">Occurs when FormData is invalid</exception>
        public ResidentialProfile(XmlNode formData)
            : base(formData)
        {
        }


        /// <summary>
        /// Does the product require Free Legal Service
        /// </summary>
        public bool UseFreeLegalService
        {
            get
            {
                return m_UseFreeLegalService;
            }
        }

        /// <summary>
        /// Age of the new RM Guarantor
        /// </summary>
        public int GuarantorAge
        {
            get
            {
                return m_GuarantorAge;
            }
        }

        /// <summary>
        /// What type of product
        /// </summary>
        public ProductType ProductType
        {
            get
            {
                return m_ProductType;
            }
        }

        /// <summary>
        /// Maximum lending amount for new RM Secured loan under DIP.
        /// </summary>
        public double MaxDIPSecureAmount
        {
            get
            {
                return m_MaxDIPSecureAmount;
            }
        }

        /// <summary>
        /// Maximum lending amount for new RM Unsecured loan under DIP.
        /// </summary>
        public double MaxDIPUnsecureAmount
        {
            get
            {
                return m_MaxDIPUnsecureAmount;
            }
        }

        /// <summary>
        /// Maximum lending amount for new RM Secured loan under EIM.
        /// </summary>
        public double MaxEIMSecureAmount
        {
            get
            {
                return m_MaxEIMSecureAmount;
            }
        }

        /// <summary>
        /// Maximum lending amount for new RM Unsecured loan under EIM.
        /// </summary>
        public double MaxEIMUnsecureAmount
        {
            get
            {
                return m_MaxEIMUnsecureAmount;
            }
        }


        /// <summary>
        /// Extracts the Residential specific details needed for product filtering.
        /// </summary>
        /// <exception cref="XmlException">Occurs when the target Data Path or sub path not in the XML.</exception>
        /// <exception cref="Exception">Occurs if the FormData has not been set</exception>
        public override void UpdateProfile()
        {
            // UpdateProfile needs FormData, so the profile must be built from a form before being
            // read.
            if (FormData == null)
            {
                throw new Exception("Form Data Xml is null");
            }

            // The repayment method and product type are reset first so values from a previous
            // update do not carry over.
            m_RepaymentBasisMethod = default(RepaymentMethod);
            m_ProductType = ProductType.Unknown;
            string manager = XmlUtils.GetInnerText(FormData, "data/@mgr_name").ToLower();
            // The manager name is lowered so the KFI check ignores case; the KFI form uses
            // different field names, swapped below.
            bool isKFI = (manager == "kfiform");
            string aivoDob = "dfDOBApp2";
            string aivoGuarantor = "yesNoGuarantor";
            string aivoFreeLegalService = "ynFreeLegalService";
            string aivoIsRM = "grpbxLoanType.newLoanOrRemortgage";
            string aivoPropertyValue = "tbPurchasePrice";
            string aivoRepType = "cmbRepaymentMethod";
            string kfiRepType = "cboRepaymentMethod";
            // Empty outside KFI because the total secured field is only read for KFI combination
            // loans.
            string aivoTotalSecure = "";
            string aivoSecure = "tbSecuredLoanAmount";
            string aivoTerm = "tbSecuredTerm";
            string aivoAIVOMaxDIPSecureAmount = "tbSecuredAmountAllowed";
            string aivoAIVOMaxDIPUnsecureAmount = "tbUnsecuredAmountAllowed";
            string aivoMaxEIMSecureField = "maxEIMSecuredLoanAmount";
            string aivoMaxEIMUnsecureField = "maxEIMUnsecuredLoanAmount";

            // KFI swap
            if (isKFI)
            {
                aivoDob = "dteDOB";
                aivoIsRM = "grpbxLoanType.newLoanOrRemortgage";
                aivoPropertyValue = "txtPurchasePrice";
                aivoGuarantor = "ynApplicantIsGuarantor";
                aivoTotalSecure = "txtTotalSecuredLoan";
                aivoSecure = "txtSecuredLoanAmount";
                aivoTerm = "txtSecuredLoanTerm";
                aivoAIVOMaxDIPSecureAmount = "tbSecuredAmountAllowed";
                aivoAIVOMaxDIPUnsecureAmount = "tbUnsecuredAmountAllowed";
                aivoMaxEIMSecureField = "maxEIMSecuredLoanAmount";
                aivoMaxEIMUnsecureField = "maxEIMUnsecuredLoanAmount";
            }

            // Reset before the loop so only in-scope applicants with the guarantor flag set it.
            HasGuarantor = false;

            try
            {
                //Calculate the Youngest & Oldest applicants age.
                XmlNode dobNode = FormData.SelectSingleNode(string.Format("data/applicant_list/applicant[1]/field[@name='{0}']", aivoDob));
                // Applicant one's age is taken even if that applicant is out of scope; a missing
                // date node throws and is rethrown as XmlException.
                AppOneAge = Utils.CalculateAge(Utils.ConvertToDate(dobNode.InnerText));
                YoungestOtherApp = 0;
                OldestOtherApp = 0;
                NumberOfApps = 0;
                foreach (XmlNode app in FormData.SelectNodes("data/applicant_list/applicant"))
                {
                    if (XmlUtils.ObsoleteGetInScope(app))
                    {
                        NumberOfApps++;

                        XmlNode dateNode = app.SelectSingleNode(string.Format("field[@name='{0}']", aivoDob));
                        int age = Utils.CalculateAge(Utils.ConvertToDate(dateNode.InnerText));

                        // The first in-scope applicant is excluded, so youngest and oldest cover
                        // the other applicants only and stay 0 when there is just one.
                        if (NumberOfApps > 1)
                        {
                            // 0 means unset, so the first other applicant always sets both bounds.
                            if ((OldestOtherApp == 0) || (age > OldestOtherApp))
                            {
                                OldestOtherApp = age;
                            }

                            // must be the younger than the youngest, or no youngest to look at????
                            if ((YoungestOtherApp == 0) || (age < YoungestOtherApp))
                            {
                                YoungestOtherApp = age;
                            }
                        }

                        //Check each applicant node for the guarantor value
                        // If 1 then the application has a guarantor for the method weLendYou()
                        XmlNode isApplyingChild = app.SelectSingleNode(string.Format("field[@name='{0}']/@value", aivoGuarantor));

                        // With several guarantors the age kept is the last one found.
                        if (isApplyingChild != null && isApplyingChild.InnerText == "1")
                        {
                            HasGuarantor = true;
                            m_GuarantorAge = age;
                        }
                    }
                    // if exclude from scope then ignore this application - not concerned with minimum age from applications excluded from scope.
                }
            }
            catch (Exception exception)
            {
                throw new XmlException("Could not load App xml into Profile", exception);
            }

            try
            {
                XmlNode data = FormData.SelectSingleNode("data");

                //Determines the use of Free Legal Service.
                m_UseFreeLegalService = ("1" == XmlUtils.GetInnerText(data, "field[@name='" + aivoFreeLegalService + "']/@value"));

                //Determines the type if loan is being applied for.
                IsRemortgage = ("2" == XmlUtils.GetInnerText(data, "field[@name='" + aivoIsRM + "']/@value"));

                // A missing or unparsable value becomes 0.
                PropertyValue = data.SelectSingleNodeAsInt(string.Format("field[@name='{0}']/text()", aivoPropertyValue), 0);

                string repaymentMetho = XmlUtils.GetInScopeNodeValue(data, string.Format("field[@name='{0}']", (isKFI) ? kfiRepType : aivoRepType));
                SetRepaymentMethodFromString(repaymentMetho);

                // For KFI combination loans the total secured amount is used instead of the
                // secured loan field, compared as the numeric code of PartAndPart.
                if (isKFI && repaymentMetho == ((int)RepaymentMethod.PartAndPart).ToString())
                {
                    //Determines the amount of Loan that is Secured.
                    SecuredLoanAmount = data.SelectSingleNodeAsInt(string.Format("field[@name='{0}']/text()", aivoTotalSecure), 0);
                }
                else
                {
                    //Determines the amount of Loan that is Secured.
                    SecuredLoanAmount = data.SelectSingleNodeAsInt(string.Format("field[@name='{0}']/text()", aivoSecure), 0);
                }

                //Determines the amount of Loan that is Secured.
                SecuredLtv = data.SelectSingleNodeAsDecimal("field[@name='loanToValue']/@value", 0) * 100;

                //Determines the amount of Loan that is Secured.
                LoanTerm = data.SelectSingleNodeAsInt(string.Format("field[@name='{0}']/text()", aivoTerm), 0);
                // as defined in the CR.
                m_MaxDIPSecureAmount = data.SelectSingleNodeAsDouble(string.Format("field[@name='{0}']/text()", aivoAIVOMaxDIPSecureAmount), 0);
                // The limits default to 0 when absent, so any positive loan then fails every
                // "within limit" check in ResidentialRules.
                m_MaxDIPUnsecureAmount = data.SelectSingleNodeAsDouble(string.Format("field[@name='{0}']/text()", aivoAIVOMaxDIPUnsecureAmount), 0);
                m_MaxEIMSecureAmount = data.SelectSingleNodeAsDouble(string.Format("field[@name='{0}']/text()", aivoMaxEIMSecureField), 0);
                m_MaxEIMUnsecureAmount = data.SelectSingleNodeAsDouble(string.Format("field[@name='{0}']/text()", aivoMaxEIMUnsecureField), 0);

                // KFI forms are always treated as Other; other forms only set Together for "6" and
                // Other for "4", leaving any other code as Unknown.
                if (isKFI)
                {
                    m_ProductType = ProductType.Other;
                }
                else
                {
                    string productType = XmlUtils.GetInScopeNodeValue(data, string.Format("field[@name='{0}']", "cmbProductType"));
                    switch (productType)
                    {
                        case "4": // straight swap
                            m_ProductType = ProductType.Other;
                            break;

                        case "6":
                            m_ProductType = ProductType.Together;
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                // Failures in this block are rethrown as XmlException.
                throw new XmlException("Could not load Property xml into Profile", exception);
            }

            //set value to flag if has_shared_ownership_flag
            XmlNode isSharedOwnershipYesNoValue = FormData.SelectSingleNode("//field[@name='grpbxSharedOwnership.yesNoSharedOwnership']/@value");
            //is the yes/no field is present, attribute not blank and has value of 1 - then set has_shared_ownership to Yes
            IsSharedOwnership = ((isSharedOwnershipYesNoValue != null) && isSharedOwnershipYesNoValue.IsInScope() && (isSharedOwnershipYesNoValue.Value == "1")) ? true : false;

            //set value to flag if has_custom_build_flag
            XmlNode isCustomBuildYesNoValue = FormData.SelectSingleNode("//field[@name='grpbxCustomBuild.yesNoCustomBuild']/@value");
            // Shared ownership and custom build are searched anywhere in the document and count
            // only when in scope and exactly "1".
            IsCustomBuild = ((isCustomBuildYesNoValue != null) && isCustomBuildYesNoValue.IsInScope() && (isCustomBuildYesNoValue.Value == "1")) ? true : false;

            //set value to flag if requires cashback
            bool? cashBackValue = null;
            // The cashback field is skipped when marked out of scope; when missing or not read as
            // true, cashback is not required.
            var cashBackAttr = FormData.SelectSingleNode("data/field[@name='ynCashbackIncentive' and not(@in_scope='0')]/@value") as XmlAttribute;

            if (cashBackAttr != null)
            {
                cashBackValue = cashBackAttr.Value.Bool();
            }

            RequiresCashback = cashBackValue.HasValue && cashBackValue.Value;
        }
    }
}
