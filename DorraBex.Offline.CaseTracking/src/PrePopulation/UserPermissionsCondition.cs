/*
 * Decides whether a user may create a given form, checking in this order: a missing user fails,
 * then a user below the form's minimum FSA level fails, then any non-administrator passes, and an
 * administrator must finally hold each permission the form requires.
 */
using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.Offline.UserData;
using DorraBex.Registration.Core;

namespace DorraBex.Offline.CaseTracking.PrePopulation
{
    /// <summary>
    /// The user may create the target form: an administrator needs each permission the form
    /// requires (other users have them all), and every user needs at least the form's minimum FSA
    /// permission level.
    /// </summary>
    public class UserPermissionsCondition : IPrePopCondition
    {
        private readonly User _user;
        private readonly IFormIllustration _formIllustration;

        public UserPermissionsCondition(User user, IFormIllustration formIllustration)
        {
            _user = user;
            _formIllustration = formIllustration;
        }

        public bool IsValid()
        {
            // Without a user no level or permission can be checked, so the condition fails instead
            // of throwing.
            if (_user == null)
            {
                return false;
            }
            // The FSA level is checked before the administrator test, so it also applies to
            // administrators.
            if (_user.MaximumFsaPermissionLevel < _formIllustration.MinimumFsaPermissionLevel)
            {
                return false;
            }

            Administrator admin = _user as Administrator;
            if (admin == null)
            {
                return true;
            }
            // Stops at the first required permission the administrator lacks. A form with no
            // required permissions passes.
            foreach (UserPermission permission in _formIllustration.RequiredPermissions)
            {
                if (!HasPermission(admin, permission))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Maps each known permission to the matching administrator flag. A permission not listed
        /// here counts as held.
        /// </summary>
        private static bool HasPermission(Administrator admin, UserPermission permission)
        {
            switch (permission)
            {
                case UserPermission.SubmitKeyFeaturesIllustration:
                    return admin.AllowKFIFunctionality;
                case UserPermission.SubmitDecisionInPrinciple:
                    return admin.AllowAIPFunctionality;
                case UserPermission.SubmitFullApplicationForm:
                    return admin.AllowFAFFunctionality;
                case UserPermission.SubmitBuyToLet:
                    return admin.AllowBuyToLet;
                case UserPermission.PerformCasetrack:
                    return admin.AllowCaseTracking;
                default:
                    return true;
            }
        }

        public string Description
        {
            // Description and ErrorMessage name the form by its case tracking display text.
            get { return string.Format("The user may create a {0}", _formIllustration.CaseTrackingDisplayText); }
        }

        public string ErrorMessage
        {
            get { return string.Format("You do not have permission to create a {0}.", _formIllustration.CaseTrackingDisplayText); }
        }
    }
}
