using System;
using System.Web.Services;
using System.Xml;
using DorraBex.Shared.Utilities;
using DorraBex.Offline.Registration.RegistrationWebService;
using DorraBex.Offline.Auditing;

namespace DorraBex.Offline.Registration
{
    /// <summary>
    /// Class to access the Registration web service
    /// </summary>
    public class ClientRegistration
    {
        #region members
        /// <summary>
        /// The AuditEventType enum name
        /// </summary>
        public const string AETYPES_ENUM = "AuditEventTypes";

        /// <summary>
        /// The enum value Change
        /// </summary>
        public const string AETYPES_CHANGE = "Change";

        /// <summary>
        /// The enum value Create
        /// </summary>
        public const string AETYPES_CREATE = "Create";

        /// <summary>
        /// The enum value Enable
        /// </summary>
        public const string AETYPES_ENABLE = "Enable";

        /// <summary>
        /// The enum value Delete
        /// </summary>
        public const string AETYPES_DELETE = "Delete";

        /// <summary>
        /// The enum value Disable
        /// </summary>
        public const string AETYPES_DISABLE = "Disable";

        /// <summary>
        /// The enum value Login
        /// </summary>
        public const string AETYPES_LOGIN = "Login";

        /// <summary>
        /// The enum value LockOut
        /// </summary>
        public const string AETYPES_LOCKOUT = "LockOut";

        /// <summary>
        /// The enum value LogOut
        /// </summary>
        public const string AETYPES_LOGOUT = "LogOut";

        /// <summary>
        /// The enum value Register
        /// </summary>
        public const string AETYPES_REGISTER = "Register";

        /// <summary>
        /// The enum value Retrieve
        /// </summary>
        public const string AETYPES_RETRIEVE = "Retrieve";

        /// <summary>
        /// The enum value Removed
        /// </summary>
        public const string AETYPES_REMOVED = "Removed";

        /// <summary>
        /// The AuditEventLocation enum name
        /// </summary>
        public const string AELOCATION_ENUM = "AuditEventLocations";

        /// <summary>
        /// The enum value IntermediaryClient
        /// </summary>
        public const string AELOCATION_CLIENT = "IntermediaryClient";


        /// <summary>
        /// The AuditEventOwner enum name
        /// </summary>
        public const string AEOWNER_ENUM = "AuditEventOwners";

        /// <summary>
        /// The enum value Unassigned
        /// </summary>
        public const string AEOWNER_UNASSIGNED = "Unassigned";

        /// <summary>
        /// The enum value Administrator
        /// </summary>
        public const string AEOWNER_ADMINISTRATOR = "Administrator";

        /// <summary>
        /// The enum value Intermediary
        /// </summary>
        public const string AEOWNER_INTERMEDIARY = "Intermediary";

        /// <summary>
        /// The enum value Supervisor
        /// </summary>
        public const string AEOWNER_SUPERVISOR = "Supervisor";

        /// <summary>
        /// The enum value User
        /// </summary>
        public const string AEOWNER_USER = "User";

        /// <summary>
        /// The enum value BDM
        /// </summary>
        public const string AEOWNER_BDM = "BDM";



        /// <summary>
        /// The AuditEventTarget enum name
        /// </summary>
        public const string AETARGET_ENUM = "AuditEventTargets";

        /// <summary>
        /// The enum value Account
        /// </summary>
        public const string AETARGET_ACCOUNT = "Account";

        /// <summary>
        /// The enum value MemorableInfo
        /// </summary>
        public const string AETARGET_MEMORABLEINFO = "MemorableInfo";

        /// <summary>
        /// The enum value Password
        /// </summary>
        public const string AETARGET_PASSWORD = "Password";

        /// <summary>
        /// The enum value PasswordOneHit
        /// </summary>
        public const string AETARGET_PASSWORDONEHIT = "PasswordOneHit";


        /// <summary>
        /// The AuditEventStatus enum name
        /// </summary>
        public const string AESTATUS_ENUM = "AuditEventStatus";

        /// <summary>
        /// The enum value Expired
        /// </summary>
        public const string AESTATUS_EXPIRED = "Expired";

        /// <summary>
        /// The enum value Failed
        /// </summary>
        public const string AESTATUS_FAILED = "Failed";

        /// <summary>
        /// The enum value Received
        /// </summary>
        public const string AESTATUS_RECEIVED = "Received";

        /// <summary>
        /// The enum value Requested
        /// </summary>
        public const string AESTATUS_REQUESTED = "Requested";

        /// <summary>
        /// The enum value Submitted
        /// </summary>
        public const string AESTATUS_SUBMITTED = "Submitted";

        /// <summary>
        /// The enum value Success
        /// </summary>
        public const string AESTATUS_SUCCESS = "Success";

        /// <summary>
        /// The enum value StatusChanged
        /// </summary>
        public const string AESTATUS_STATUSCHANGED = "StatusChanged";


        /// <summary>
        /// The AuditEvent description for a login attempt
        /// </summary>
        public const string AEDESC_LOGIN = "User login attempt";

        /// <summary>
        /// The AuditEvent description for an increment strike count
        /// </summary>
        public const string AEDESC_INCREMENT_STRIKE_COUNT = "Incorrect password entered";

        /// <summary>
        /// The AuditEvent description for an incorrect memorable info entry
        /// </summary>
        public const string AEDESC_INCORRECT_MEMORABLE_INFO = "Incorrect memorable info entered";

        /// <summary>
        /// The AuditEvetn description for a lockout
        /// </summary>
        public const string AEDESC_USER_LOCKOUT = "User Lockout";

        /// <summary>
        /// The AuditEvent description for a one time password use
        /// </summary>
        public const string bAEDESC_ONE_HIT_PASSWORD = "User one-hit password use";

        /// <summary>
        /// The AuditEvent description for a password reset
        /// </summary>
        public const string AEDESC_REQUEST_PASSWD_RST = "User password change";

        /// <summary>
        /// The AuditEvent description for an invalid password reset attempt
        /// </summary>
        public const string AEDESC_REQUEST_PASSWD_RST_NOT_ALLOWED = "User tried to change their password without requesting a one time password";

        /// <summary>
        /// The AuditEvent description for a User registration
        /// </summary>
        public const string AEDESC_REGISTER = "User Registration";

        /// <summary>
        /// The AuditEvent description for a user enabled
        /// </summary>
        public const string AEDESC_ENABLE = "User Enabled";

        /// <summary>
        /// The AuditEvent description for a user disabled
        /// </summary>
        public const string AEDESC_DISABLE = "User Disabled";

        /// <summary>
        /// The AuditEvent description for a user removed
        /// </summary>
        public const string AEDESC_REMOVED = "User Removed";

        #endregion

        /// <summary>
        /// Calls the download system params WS then checks the return XML for errors
        /// </summary>
        /// <param name="lastDownloaded">date stamp of the last update</param>
        /// <returns>XmlDocument containing updated details</returns>
        public XmlDocument DownloadSystemParams(string lastDownloaded)
        {
            // With no previous download, a fixed early timestamp is sent so that all parameters
            // come back.
            if (string.IsNullOrEmpty(lastDownloaded))
            {
                lastDownloaded = "01012001 00:00:00";
            }

            // The response must start with the system_parameters root. Any other text, including
            // an error message, falls through to the exception.
            string xmlAsString = RegistrationWebService.GetSystemParameters(lastDownloaded);

            // Must be this to validate correctly
            if (!string.IsNullOrEmpty(xmlAsString) && xmlAsString.StartsWith("<system_parameters"))
            {
                XmlDocument xmlReturn = new XmlDocument();
                xmlReturn.LoadXml(xmlAsString);

                // A missing Count node is accepted. A Count of zero is treated as failure, so
                // "nothing changed" also throws here.
                XmlNode xnCount = xmlReturn.SelectSingleNode(".//system_parameters/Count");
                if (xnCount == null || Utils.ConvertToInt(xnCount.InnerText) != 0)
                {
                    return xmlReturn;
                }
            }

            // Every path that does not return reaches this throw, so callers never receive null.
            throw new System.Runtime.Remoting.ServerException("An unexpected error occured whilst download system parameter updates.");
        }

        /// <summary>
        /// Removes the *IMPI* link from a given user (i.e. the subordinate). This will
        /// mean that the IMPI user proceeding this operation on the given user will
        /// be unable to perform changes to the user (update details, monitor cases etc.).
        /// </summary>
        /// <param name="adminUserName">The superior user's username.</param>
        /// <param name="bRemovedUser">A flag indicating whether the superior user linkage with the subordinate
        /// was successful.</param>
        /// <returns>True if the web service was called, false if no username was supplied.</returns>
        internal bool ObsoleteRemoveAdministratorFromUser(string adminUserName, ref bool bRemovedUser)
        {
            // This flag is true when the service was called and the ref flag
            // holds the outcome. It is false only for a null or empty name, and then bRemovedUser
            // is left as it was.
            bool bServiceCalled = false;

            if (adminUserName != null && adminUserName != string.Empty)
            {
                bRemovedUser = RegistrationWebService.RemoveExistingAdminFromUser(
                    DorraBex.Security.UserContext.CurrentUsername, adminUserName);

                // all went well
                bServiceCalled = true;
            }

            return bServiceCalled;
        }

        /// <summary>
        /// Write an AuditEvent - It is impossible to direct place your write a response to 
        /// an AuditWriter - so we need to go throug the AuditManager
        /// </summary>
        /// <param name="userId">The user id for the login details (certificate DN)</param>
        /// <param name="strAuditEventType">The AuditEvent Type</param>
        /// <param name="strAuditEventOwner ">The AuditEvent Owner</param>
        /// <param name="strAuditEventTarget ">The AuditEvent Target</param>
        /// <param name="strAuditEventStatus ">The AuditEvent Status</param>
        /// <param name="strDescription ">The AuditEvent Description</param>
        /// <param name="bSuccess ">The AuditEvent Success status</param>
        public static void WriteAuditEntry(string userId
            , string strAuditEventType
            , string strAuditEventOwner
            , string strAuditEventTarget
            , string strAuditEventStatus
            , string strDescription
            , bool bSuccess
            )
        {
            // userId may be empty but not null. The other four values must be non-empty. Otherwise
            // nothing is written, and no error is raised.
            if (userId != null
                && strAuditEventType != null && strAuditEventType != string.Empty
                && strAuditEventOwner != null && strAuditEventOwner != string.Empty
                && strAuditEventTarget != null && strAuditEventTarget != string.Empty
                && strAuditEventStatus != null && strAuditEventStatus != string.Empty)
            {
                // The location is always IntermediaryClient. Each string is resolved against its
                // enum by name, using the *_ENUM constants.
                AuditEvent ae = new AuditEvent(userId
                    , AuditEnumBuilder.GetEnumValue(strAuditEventType, ClientRegistration.AETYPES_ENUM)
                    , AuditEnumBuilder.GetEnumValue(ClientRegistration.AELOCATION_CLIENT, ClientRegistration.AELOCATION_ENUM)
                    , AuditEnumBuilder.GetEnumValue(strAuditEventOwner, ClientRegistration.AEOWNER_ENUM)
                    , AuditEnumBuilder.GetEnumValue(strAuditEventTarget, ClientRegistration.AETARGET_ENUM)
                    , AuditEnumBuilder.GetEnumValue(strAuditEventStatus, ClientRegistration.AESTATUS_ENUM)
                    , bSuccess
                    , "Non-application specific"
                    , strDescription
                    );

                if (ae != null)
                {
                    AuditWriter.WriteEntry(ae);
                }
            }
        }

        /// <summary>
        /// Gets the registration web service client
        /// </summary>
        protected IRegistrationWebService RegistrationWebService
        {
            get
            {
                // Created lazily once per ClientRegistration instance. DissociateUser creates a
                // new instance each time, so no client is shared between those calls.
                if (registrationWS == null)
                {
                    registrationWS = (IRegistrationWebService)com.ixveLor.ServiceModel.ServiceClientFactory.Factory.CreateServiceClient(string.Empty, typeof(IRegistrationWebService));
                }

                return registrationWS;
            }
        }
        #region member declarations
        /// <summary>
        /// The registration web service object to use for communications to the registration web service
        /// </summary>
        private IRegistrationWebService registrationWS;
        #endregion
    }
}
