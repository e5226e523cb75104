/*
 * Answers business-rule questions from the KFI XML data and reference data. It decides whether the
 * direct valuation question shows and works out each applicant's guarantor visibility and answer.
 * It also adjusts arrangement fees using borrowing totals read from the form. The instance
 * guarantor method reads every applicant's answer from the XML, applies the static rule, and
 * writes the resulting answer back into the current applicant's node. System parameters chosen by
 * illustration type supply the direct-valuation switches, fee thresholds and fee amounts.
 */
using DorraBex.DataModel.Enums;
using System.Runtime.CompilerServices;
using System.Xml;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.ServiceLocation;
using DorraBex.Utilities.XmlUtils;

namespace DorraBex.Offline.Forms.KFI
{
    /// <summary>
    /// Encapsulates access to the KFI Form data. Provides extra accessibility
    /// on top that provided by XmlManager.GetNodeValue, so that the business rules
    /// which determine the state based on the KFI form data is encapsulated in one
    /// place. 
    /// </summary>
    public class KFIModelWrapper
    {
        private XmlNode kfiData;
        private XmlNode refData;

        public KFIModelWrapper(XmlNode kfiData, XmlNode refData)
        {
            this.kfiData = kfiData;
            this.refData = refData;
        }

        /// <summary>
        /// Determines if the direct valuation question is visible. This question is of
        /// type textbox and if the condition is not satisfied, it is enabled and set to
        /// yes.
        /// </summary>
        public bool IsDirectValuationQuestionVisible(string intermediaryName, string networkName, string valuationType, string textLoanAmount, IllustrationType formType)
        {
            // The loan amount text is converted with 0 as the fallback argument.
            int iTextLoanAmount = Utils.ConvertToInt(textLoanAmount, 0);
            int maxDVLoan = Offline.Forms.Shared.Model.RefDataModel.GetDirectValuationMaxLoan(refData);
            int directValuationType = (int)Offline.Forms.Shared.Model.DirectValuationModel.GetRoutesDirectValuationType(networkName);

            bool dvEnabled;

            //Only turn on check if DV is included at intermediary level (could default and hide question)
            switch (formType)
            {
                case IllustrationType.Residential:
                    // Direct valuation counts as enabled only when the system parameter is exactly
                    // "1"; any other form type leaves it disabled.
                    dvEnabled = Storage.ReferenceDataManager.ObsoleteGetSystemParameter(Storage.ReferenceDataManager.STANDARD_DIRECT_VAL_ENABLED) == "1";
                    break;
                case IllustrationType.BuyToLet:
                    dvEnabled = Storage.ReferenceDataManager.ObsoleteGetSystemParameter(Storage.ReferenceDataManager.BTL_DIRECT_VAL_ENABLED) == "1";
                    break;
                default:
                    dvEnabled = false;
                    break;
            }

            return Offline.Forms.Shared.Model.DirectValuationModel.ShouldShowDirectValuationQuestion(directValuationType, valuationType, iTextLoanAmount, maxDVLoan, dvEnabled);
        }

        public GuarantorState ShouldShowGuarantor(int currentApplicantNumber, int numberOfApplicants, IllustrationType formType)
        {
            // Entries start as NotSet (the enum's first member), which is also what an applicant
            // keeps when its field node is missing.
            YesNoState[] applicantIsGuarantor = new YesNoState[numberOfApplicants];

            for (int i = 0; i < numberOfApplicants; i++)
            {
                // XPath positions are 1-based, so array index i reads applicant i + 1.
                XmlNode valueNode = kfiData.SelectSingleNode(
                    string.Format("applicant_list/applicant[{0}]/field[@name='ynApplicantIsGuarantor']/@value", (i + 1)));

                if (null != valueNode)
                {
                    // "1" means Yes and "2" means No; any other stored value is treated as NotSet.
                    switch (valueNode.InnerText)
                    {
                        case "1":
                            applicantIsGuarantor[i] = YesNoState.Yes;
                            break;
                        case "2":
                           applicantIsGuarantor[i] = YesNoState.No;
                            break;
                        default:
                           applicantIsGuarantor[i] = YesNoState.NotSet;
                            break;
                    }
                }
            }

            var guarantorState = ShouldShowGuarantor(currentApplicantNumber, formType, applicantIsGuarantor);

            // currentApplicantNumber is zero-based, so 0 addresses applicant[1]. It is expected to
            // be below numberOfApplicants for the rule's array lookup.
            XmlNode styleValueNode = kfiData.SelectSingleNode(
                    string.Format("applicant_list/applicant[{0}]/field[@name='ynApplicantIsGuarantor']/@value", (currentApplicantNumber + 1)));

            if (null != styleValueNode)
            {
                // Writes the computed answer back in the same "1"/"2" encoding. For the first
                // applicant on a Residential form, the rule returns No, so the node becomes "2".
                // NotSet writes xmlData.NullValue.
                switch (guarantorState.YesNoState)
                {
                    case YesNoState.Yes:
                        styleValueNode.InnerText = "1";
                        break;
                    case YesNoState.No:
                        styleValueNode.InnerText = "2";
                        break;
                    default:
                        styleValueNode.InnerText = xmlData.NullValue;
                        break;
                }
            }

            return guarantorState;
        }

        /// <summary>
        /// Determines the guarantor state of a set of applicants.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static GuarantorState ShouldShowGuarantor(int currentApplicantNumber, IllustrationType formType, YesNoState[] applicantIsGuarantor)
        {
            bool visible = false;
            YesNoState yesNoState = YesNoState.NotSet;

            var dataModelConfiguration = ServiceLocator.Instance.Resolve<DataModel.IDataModelConfiguration>();

            // Outside Residential forms, or with guarantor functionality switched off, the
            // question is hidden and answered No.
            if ((formType == IllustrationType.Residential) && dataModelConfiguration.EnableGuarantorFunctionality)
            {
                // The first applicant can never be a guarantor.
                if (currentApplicantNumber == 0)
                {
                    visible = false;
                    yesNoState = YesNoState.No;
                }
                else
                {
                    bool otherApplicantIsGuarantor = false;

                    // Scans from index 1, so the first applicant is ignored and the current
                    // applicant is included.
                    for (int i = 1; i < applicantIsGuarantor.Length; i++)
                    {
                        if (applicantIsGuarantor[i] == YesNoState.Yes)
                        {
                            otherApplicantIsGuarantor = true;
                            break;
                        }
                    }

                    // For example, with answers [NotSet, Yes, NotSet], applicant 1 gets
                    // visible/Yes. Applicant 2 gets hidden/NotSet because applicant 1 is already a
                    // guarantor.
                    if (applicantIsGuarantor[currentApplicantNumber] == YesNoState.Yes)
                    {
                        visible = true;
                        yesNoState = applicantIsGuarantor[currentApplicantNumber];
                    }
                    else
                    {
                        visible = !otherApplicantIsGuarantor;
                        yesNoState = applicantIsGuarantor[currentApplicantNumber];
                    }
                }
            }
            else
            {
                visible = false;
                yesNoState = YesNoState.No;
            }

            return new GuarantorState(visible, yesNoState);
        }

        /// <summary>
        /// Adds on or removes the arrangement fees.
        /// </summary>
        public double ProcessArrangementFees(
            Products.ProductFees fees, 
            bool isRemortgage,
            IllustrationType illustrationType)
        {
            // SelectSingleNode(".") returns the data node itself. A missing field reads as 0.
            double securedLoanAmount = kfiData.SelectSingleNode(".").SelectSingleNodeAsDouble("field[@name='txtSecuredLoanAmountProxy']/text()", 0);
            double unsecuredLoanAmount = kfiData.SelectSingleNode(".").SelectSingleNodeAsDouble("field[@name='txtUnsecuredLoan']/text()", 0);
            double outstandingBalance = kfiData.SelectSingleNode(".").SelectSingleNodeAsDouble("field[@name='txtOutstandingBalance']/text()", 0);

            double thresholdBorrowing = 0;
            double arrangementFee = 0;

            // Illustration types other than Residential and BuyToLet leave both threshold and fee
            // at 0.
            switch (illustrationType)
            {
                case IllustrationType.Residential:
                    thresholdBorrowing = Storage.ReferenceDataManager.ObsoleteGetSystemParameterAsDouble("RESI_ADDITIONAL_BORROWING_THRESHOLD");
                    arrangementFee = Storage.ReferenceDataManager.ObsoleteGetSystemParameterAsDouble("RESI_ADDITIONAL_PRODUCT_FEE");
                    break;
                case IllustrationType.BuyToLet:
                    thresholdBorrowing = Storage.ReferenceDataManager.ObsoleteGetSystemParameterAsDouble("BTL_ADDITIONAL_BORROWING_THRESHOLD");
                    arrangementFee = Storage.ReferenceDataManager.ObsoleteGetSystemParameterAsDouble("BTL_ADDITIONAL_PRODUCT_FEE");
                    break;
            }

            // Secured and unsecured amounts are summed into total borrowing, so 150000 secured
            // plus 5000 unsecured is passed as 155000. The illustration type is passed as its
            // integer value.
            return Offline.Forms.Shared.Model.FeesModel.ProcessArrangementFees(fees, isRemortgage, (int)illustrationType, securedLoanAmount + unsecuredLoanAmount, outstandingBalance, thresholdBorrowing, arrangementFee);
        }
    }
}
