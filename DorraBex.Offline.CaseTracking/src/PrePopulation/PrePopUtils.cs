using System;
using System.Globalization;
using System.Xml;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.Offline.Storage.FormIllustration.Types;
using DorraBex.Offline.Forms.Shared.Model.FAF;
using DorraBex.Offline.UserData;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.CaseTracking.PrePopulation
{
    /// <summary>
    /// Entry points of pre-population through source forms: residential DIPs and illustrations
    /// have source forms; other cases are pre-populated the older way (see Generate).
    /// </summary>
    public static class PrePopUtils
    {
        /// <summary>
        /// The days an accepted DIP decision lasts when the system parameter does not say.
        /// </summary>
        public const double DefaultDipAcceptDecisionExpiryDays = 90;

        /// <summary>
        /// The source form for the case, or null when its kind has none.
        /// </summary>
        public static PrePopSourceForm GetPrePopSourceForm(Case sourceCase, User user)
        {
            IFormIllustration illustration = sourceCase.FormIllustration ?? FormTypeUtils.GetFormIllustration(sourceCase);
            if (illustration is ResiDip)
            {
                return new ResiDipForm(sourceCase, user);
            }
            if (illustration is ResiKfi)
            {
                return new ResiKfiForm(sourceCase, user);
            }
            return null;
        }

        /// <summary>
        /// Pre-populates the target from the source form. A target the source cannot make gives
        /// InvalidFormType, a lack of FSA permission FsaError.
        /// </summary>
        public static PrePopResult PrePop(PrePopSourceForm sourceForm, IFormIllustration targetFormIllustration)
        {
            if (sourceForm == null || targetFormIllustration == null || sourceForm.PrePopTargets.GetTargetByFormIllustration(targetFormIllustration) == null)
            {
                return new PrePopResult(formLoadResult.InvalidFormType, null, null, "The selected form cannot be pre-populated from this case.");
            }

            string formType = targetFormIllustration.RaldaroFormType.ToString();
            try
            {
                string formId;
                formLoadResult result = sourceForm.PrePop(targetFormIllustration, out formId);
                return new PrePopResult(result, formType, formId, result == formLoadResult.Success ? string.Empty : formId);
            }
            catch (FsaPermissionPrePopException ex)
            {
                return new PrePopResult(formLoadResult.FsaError, formType, null, ex.Message);
            }
        }

        /// <summary>
        /// The message shown when the user's FSA permission does not allow the target: the
        /// reference data's FSA_PREPOP_FORM warning, or a default.
        /// </summary>
        public static string GetFsaPrePopErrorMessage(IFormIllustration targetFormIllustration)
        {
            XmlNode message = ReferenceDataManager.LoadedRefData
                ? ReferenceDataManager.ReferenceData.SelectSingleNode("fsa_permissions/warning_messages/message[@ixvelor_id='FSA_PREPOP_FORM']")
                : null;
            if (message != null && message.InnerText.Length > 0)
            {
                return message.InnerText;
            }
            return string.Format("Your FSA permission level does not allow you to create a {0}.", targetFormIllustration.CaseTrackingDisplayText);
        }

        /// <summary>
        /// The days an accepted DIP decision can be used, from the DIP_ACCEPT_DECISION_TIMEOUT
        /// system parameter; the default when it is missing or not a positive number.
        /// </summary>
        public static double GetDipAcceptDecisionExpiryDays()
        {
            double days;
            string value;
            try
            {
                value = ReferenceDataManager.ObsoleteGetSystemParameter(ReferenceDataManager.DIP_ACCEPT_DECISION_TIMEOUT);
            }
            catch (Exception)
            {
                value = null;
            }
            if (double.TryParse(value, NumberStyles.AllowDecimalPoint, NumberFormatInfo.CurrentInfo, out days) && days > 0)
            {
                return days;
            }
            return DefaultDipAcceptDecisionExpiryDays;
        }
        /// <summary>
        /// Copies the affordability figures of a downloaded illustration (stored under the key its
        /// t2KFI field names) into a full application's affordability: the monthly repayment, the
        /// repayment at the standard variable rate and at the increased rate, and the increase
        /// (T2_affordabilityData). Figures missing from the illustration are left as they are.
        /// </summary>
        public static void UpdateFafWithAffordabilityData(string t2KfiKey, IAffordability affordability)
        {
            XmlDocument kfiData = new StorageManager().GetDataWithoutConfig(t2KfiKey) as XmlDocument;
            XmlNode affordabilityData = kfiData == null ? null : kfiData.SelectSingleNode(".//T2_affordabilityData");
            if (affordabilityData == null)
            {
                return;
            }

            int value;
            if (TryGetInt(affordabilityData, "T2_mthlyRpyt", out value))
            {
                affordability.MonthlyRepayment = value;
            }
            if (TryGetInt(affordabilityData, "T2_mthlyRpytAtSvr", out value))
            {
                affordability.MonthlyRepaymentAtSvr = value;
            }
            if (TryGetInt(affordabilityData, "T2_mthlyRpytAtIncreasedSvr", out value))
            {
                affordability.MonthlyRepaymentAtIncreasedSvr = value;
            }
            if (TryGetInt(affordabilityData, "T2_mthlyRpytSvrIncreasePct", out value) && value >= byte.MinValue && value <= byte.MaxValue)
            {
                affordability.PercentIncreasedSvr = (byte)value;
            }
        }

        private static bool TryGetInt(XmlNode node, string name, out int value)
        {
            decimal number;
            bool parsed = decimal.TryParse(XmlUtils.GetInnerText(node, name), NumberStyles.Number, CultureInfo.InvariantCulture, out number);
            value = parsed ? (int)Math.Round(number) : 0;
            return parsed;
        }
    }
}
