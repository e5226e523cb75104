/*
 * Checks a broker email against a regular expression read from system parameters on every call.
 */
using System.Text.RegularExpressions;
using DorraBex.Offline.Storage;

namespace DorraBex.Offline.Validation.Generic
{
    public class EmailValidationHelper
    {
        public static bool IsValidBrokerEmail(string emailAddress)
        {
            string validationTemplate = ReferenceDataManager.ObsoleteGetSystemParameter(ReferenceDataManager.BROKER_EMAIL_VALIDATION_TEMPLATE);

            // The pattern is built before the empty check, so a template the Regex constructor
            // rejects throws even for an empty address. IsMatch succeeds on a match anywhere in
            // the address unless the template anchors itself.
            Regex r = new Regex(validationTemplate);

            return (!string.IsNullOrEmpty(emailAddress) && r.IsMatch(emailAddress));
        }
    }
}
