/*
 * Holds the enumerations the registration code shares: result codes, user and route permissions,
 * roles, FSA permission levels, direct valuation permissions, titles and valuation types. The
 * mappers turn several of them into and out of the user service's strings by member name, through
 * ToString and Enum.Parse, so renaming a member changes what is sent or accepted.
 */
namespace DorraBex.Registration.Core
{
    public enum RegistrationResult
    {
        Success,
        MalformedRequest,
        InsufficientPrivileges,
        IMPIMismatch,
        UserAlreadyExists,
        UserNotFound,
        UnexpectedFailure,

        /// <summary>
        /// The names the registration services and forms use for the codes above, and the failed
        /// database operation.
        /// </summary>
        OK = Success,
        /// <summary>
        /// Each alias shares its partner's number, so the two compare equal and ToString may return
        /// either name.
        /// </summary>
        InvalidInputs = MalformedRequest,
        PermissionDenied = InsufficientPrivileges,
        Registered = UserAlreadyExists,
        CannotFind = UserNotFound,
        SystemError = UnexpectedFailure,
        /// <summary>
        /// Takes the value after SystemError: UnexpectedFailure is 6 and SystemError shares it, so
        /// DBOperationFailed is 7.
        /// </summary>
        DBOperationFailed
    }

    /// <summary>
    /// Defines the permissions for a user.
    /// The numbers are not contiguous.
    /// </summary>
    public enum UserPermission
    {
        /// <summary>
        /// Requests send these by name through ToString; the values 4 and 6 have no member.
        /// </summary>
        EnableAdministrators = 0,
        SubmitKeyFeaturesIllustration = 1,
        SubmitDecisionInPrinciple = 2,
        SubmitFullApplicationForm = 3,
        SubmitBuyToLet = 5,
        PerformCasetrack = 7,
        ReceiveParentCaseEmails = 8,
        ReceiveSubordinateCaseEmails = 9,
        ViewCompanySubmittedCases = 10,
        ViewCompanyDraftCases = 11,
        CreateCompanyParentCases = 12,
        EditCompanyParentCases = 13,
    }

    public enum RoutePermission
    {
        SelfCertification = 1,
    }

    public enum Role
    {
        BDM,
        Supervisor,
        Intermediary,
        Administrator
    }

    public enum FsaPermissionLevel
    {
        /// <summary>
        /// Unknown sits at -1 so that Level0 to Level2 keep the numbers 0 to 2.
        /// </summary>
        Unknown = -1,
        Level0,
        Level1,
        Level2
    }

    public enum DirectValPermission
    {
        None,
        XIT2,
        ESURV,
        DedicatedProcessing,
        KeyAccount1,
        KeyAccount2
    }

    public enum Title
    {
        Mr,
        Mrs,
        Miss,
        Ms,
        Bish,
        Brig,
        Capt,
        Cllr,
        Col,
        Comm,
        Dr,
        Flt,
        Gen,
        Jdge,
        Lady,
        Lord,
        Mstr,
        Prof,
        Rev,
        Sgt,
        Sir,
        Vis
    }

    public enum ValuationType
    {
        MORTRPT = 1,
        VALCOT = 4,
        CUSTOMBUILD = 5
    }
}
