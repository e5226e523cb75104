namespace DorraBex.Security.Login.Workflow
{
    /// <summary>
    /// The step of the sign-in at which an operation failed or succeeded. The second set of names
    /// are the ones the login screen uses for the same steps.
    /// </summary>
    public enum AuthenticationStage
    {
        AuthenticatePassword,
        AuthenticatePersonalInfo,
        AuthenticatePersonalInfoSet,
        AuthenticateOneTimePassword,
        ChangePassword,

        UserAndPassword = AuthenticatePassword,
        PersonalInfo = AuthenticatePersonalInfo,
        SetPersonalInfo = AuthenticatePersonalInfoSet,
        OneTimePassword = AuthenticateOneTimePassword
    }
}
