/*
 * Holds string constants for audit enumeration names and for target, status and description
 * values, with two WriteAuditEntry helpers. The helpers fill in the current user's id and role and
 * pass everything else through to CaseManager.WriteAuditEntry. One helper also passes an
 * application number.
 */
using DorraBex.Offline.Registration;
using DorraBex.Offline.UserData;

namespace DorraBex.Offline.CaseTracking
{
    /// <summary>
    /// The audit enumeration names and values used by case management, and audit entries written
    /// for the current user. The enumerations themselves are the ones downloaded from the server
    /// (see AuditEnumBuilder); these names must match their members.
    /// </summary>
    public static class Audit
    {
        /// <summary>
        /// Names of the enumerations themselves, with AELOCATION_CLIENT grouped among them.
        /// </summary>
        public const string AETYPES_ENUM = "AuditEventTypes";
        public const string AELOCATION_ENUM = "AuditEventLocations";
        public const string AELOCATION_CLIENT = "IntermediaryClient";
        public const string AEOWNER_ENUM = "AuditEventOwners";
        public const string AETARGET_ENUM = "AuditEventTargets";
        public const string AESTATUS_ENUM = "AuditEventStatus";

        public const string AETARGET_AIP = "AIP";
        public const string AETARGET_FAF = "FAF";
        public const string AETARGET_KFI = "KFI";
        public const string AETARGET_KFIT2 = "KFIT2";
        public const string AETARGET_KFIT4 = "KFIT4";
        public const string AETARGET_KFIT5 = "KFIT5";

        /// <summary>
        /// Status strings; the separate success flag of WriteAuditEntry is given by the caller as
        /// well.
        /// </summary>
        public const string AESTATUS_FAILED = "Failed";
        public const string AESTATUS_RECEIVED = "Received";
        public const string AESTATUS_REQUESTED = "Requested";
        public const string AESTATUS_SUBMITTED = "Submitted";
        public const string AESTATUS_SUCCESS = "Success";

        /// <summary>
        /// Human-readable description texts.
        /// </summary>
        public const string AEDESC_FORM_SUBMITTED = "Form submitted";
        public const string AEDESC_FORM_SUBMIT_FAILED = "Form submission failed";
        public const string AEDESC_FORM_DELETED = "Form deleted";
        public const string AEDESC_FORM_ARCHIVED = "Form archived";
        public const string AEDESC_FORM_RESTORED = "Form restored";
        public const string AEDESC_DECISION_MESSAGE_RECEIVED = "Decision message received";
        public const string AEDESC_DECISION_ERROR_MESSAGE_RECEIVED = "Decision error message received";
        public const string AEDESC_CASE_TRACK_UNDERWRITER_REQUEST_FAILED = "Case track underwriter request failed";
        public const string AEDESC_KFI_T2_REQUESTED = "Illustration data requested";
        public const string AEDESC_KFI_T2_REQUEST_FAILED = "Illustration data request failed";
        public const string AEDESC_KFI_T2_REQUEST_SUCCESS = "Illustration data received";
        public const string AEDESC_KFI_PDF_REQUESTED = "Illustration PDF requested";
        public const string AEDESC_KFI_PDF_REQUEST_FAILED = "Illustration PDF request failed";
        public const string AEDESC_KFI_PDF_REQUEST_SUCCESS = "Illustration PDF received";
        public const string AEDESC_ONLINE_KFI_SEARCH_REQUESTED = "Online illustration search requested";
        public const string AEDESC_ONLINE_KFI_SEARCH_FAILED = "Online illustration search failed";
        public const string AEDESC_ONLINE_KFI_SEARCH_COMPLETE = "Online illustration search complete";

        /// <summary>
        /// Writes an entry owned by the current user's role, without an application number.
        /// </summary>
        public static void WriteAuditEntry(string eventType, string target, string status, string description, bool success)
        {
            // The current user is read on each call. RALDAROUserID is passed as the user and
            // usrRole, converted with ToString, as the owner.
            User user = UserManager.ObsoleteCurrentUser;
            CaseManager.WriteAuditEntry(user.RALDAROUserID, eventType, user.usrRole.ToString(), target, status, description, success);
        }

        /// <summary>
        /// Writes an entry owned by the current user's role for the given application number.
        /// </summary>
        public static void WriteAuditEntry(string eventType, string target, string status, string description, string applicationNumber, bool success)
        {
            // Same as the overload above, with the application number passed between description
            // and success.
            User user = UserManager.ObsoleteCurrentUser;
            CaseManager.WriteAuditEntry(user.RALDAROUserID, eventType, user.usrRole.ToString(), target, status, description, applicationNumber, success);
        }
    }
}
