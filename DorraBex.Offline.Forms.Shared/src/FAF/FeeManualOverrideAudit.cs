/*
 * Builds an audit event for a manual fee override from fixed string constants, the current user
 * and the illustration type, then hands it to AuditWriter. Each enum-backed field of the event is
 * resolved by pairing a value name with its category name through AuditEnumBuilder.GetEnumValue.
 */
using DorraBex.Offline.Auditing;
using DorraBex.Offline.Registration;
using DorraBex.DataModel.Enums;

namespace DorraBex.Offline.Forms.Shared.FAF
{
    /// <summary>
    /// Writes one audit record per manual fee override; the class only holds static members and
    /// cannot be created.
    /// </summary>
    public class FeeManualOverrideAudit
    {
        private FeeManualOverrideAudit()
        {}

        /// <summary>
        /// Category names; each is passed as the second argument to AuditEnumBuilder.GetEnumValue,
        /// paired with one of the value names below.
        /// </summary>
        public static readonly string AELOCATION_ENUM = "AuditEventLocations";
        public static readonly string AETYPES_ENUM = "AuditEventTypes";
        public static readonly string AEOWNER_ENUM = "AuditEventOwners";
        public static readonly string AETARGET_ENUM = "AuditEventTargets";
        public static readonly string AESTATUS_ENUM = "AuditEventStatus";

        /// <summary>
        /// Value names looked up within the categories above; AETARGET_FAF and AETARGET_BTLFAF are
        /// chosen between by illustration type.
        /// </summary>
        public static readonly string AETYPES_FEEMANUALOVERRIDE = "FeeManualOverride";
        public static readonly string AELOCATION_CLIENT = "IntermediaryClient";
        public static readonly string AETARGET_FAF = "FAF";
        public static readonly string AETARGET_BTLFAF = "BTLFAF";

        public static readonly string AESTATUS_SUCCESS = "Success";

        /// <summary>
        /// The event always records success. It takes the current user's ID, and the text of the
        /// user's role as the owner name. applicationNumber is used as given, and the override code
        /// is stored after an "Override code: " prefix, so a null code becomes an empty suffix.
        /// </summary>
        public static void WriteEntry(string applicationNumber, string manualOverrideCode, IllustrationType illustrationType)
        {
            string aetarget;
            // Any illustration other than BuyToLet is audited against the plain FAF target.
            if(illustrationType == IllustrationType.BuyToLet)
            {
                aetarget = AETARGET_BTLFAF;
            }
            else
            {
                aetarget = AETARGET_FAF;
            }

            // Instantiate a new Audit Event.
            var auditEvent = new AuditEvent(UserManager.ObsoleteCurrentUser.RALDAROUserID,
                           AuditEnumBuilder.GetEnumValue(AETYPES_FEEMANUALOVERRIDE, AETYPES_ENUM),
                           AuditEnumBuilder.GetEnumValue(AELOCATION_CLIENT, AELOCATION_ENUM),
                           AuditEnumBuilder.GetEnumValue(UserManager.ObsoleteCurrentUser.usrRole.ToString(), AEOWNER_ENUM),
                           AuditEnumBuilder.GetEnumValue(aetarget, AETARGET_ENUM),
                           AuditEnumBuilder.GetEnumValue(AESTATUS_SUCCESS, AESTATUS_ENUM),
                           false, applicationNumber, "Override code: " + manualOverrideCode);

            // Write it to the Audit Log
            AuditWriter.WriteEntry(auditEvent);
        }
    }
}
