/*
 * Drives sign-in and sign-out through LenderServices.LogIn and then reads UserContext to see the
 * outcome. Each test switches on LenderServices and an offline folder in using blocks that undo
 * them at the end, and calls UserContext.Clear first so nothing from an earlier test remains. The
 * tests cover a refused password and a missing answer, a later offline login that must give the
 * same encryption key as the online one, and that a second user logging in after a logout does not
 * see the first user's details.
 */
using System.Linq;
using DorraBex.Offline.Registration;
using DorraBex.Registration.Core;
using DorraBex.Security;
using DorraBex.Security.Authentication;
using DorraBex.Security.Login.Workflow;
using DorraBex.Security.Principal;
using Xunit;

namespace Enterprise.Tests.Security
{
    /// <summary>
    /// The Login and Logout jobs through the program's login workflow (LoginSession, AuthenticationHandler)
    /// against the lender's services stand-in.
    /// </summary>
    [Collection("Security")]
    public class LoginTests
    {
        [Fact]
        public void Login_WithPasswordAndTheAnswerAsked_SignsInOnline_AndAWrongPasswordIsRefused()
        {
            using (LenderServices.Use())
            using (LenderServices.OfflineFolder())
            {
                UserContext.Clear();
                // A wrong password leaves the login unfinished, asks for the password again,
                // records one InvalidCredentials failure and sets no user.
                LenderServices.LoginResult refused = LenderServices.LogIn(LenderServices.User, "Wrong2026", LenderServices.Answers);
                Assert.False(refused.Completed);
                Assert.IsType<RequestUserPassword>(refused.AskedAgain);
                Assert.Equal(AuthenticationExceptionStatus.InvalidCredentials, Assert.IsType<AuthenticationException>(Assert.Single(refused.Failures)).Status);
                Assert.Null(UserContext.CurrentUsername);

                LenderServices.LoginResult login = LenderServices.LogIn(LenderServices.User, LenderServices.Password, LenderServices.Answers);
                Assert.True(login.Completed);
                Assert.Empty(login.Failures);
                // The server picks the question, so the test only requires that it is one the
                // answer dictionary covers.
                Assert.Contains(login.Question, LenderServices.Answers.Keys);
                Assert.Equal(LenderServices.User, UserContext.CurrentUsername);
                Assert.True(UserContext.IsAuthenticatedOnline);
                // A completed online login must supply a non-empty key for the user's local data.
                Assert.False(string.IsNullOrEmpty(UserContext.CurrentIdentity.UserEncryptionKey));
            }
        }

        [Fact]
        public void WrongAnswer_IsRefused_AndTheSameQuestionIsAskedAgain()
        {
            using (LenderServices.Use())
            using (LenderServices.OfflineFolder())
            {
                UserContext.Clear();
                // An empty dictionary leaves the asked question unanswered, and the workflow must
                // repeat that same question rather than pick another.
                LenderServices.LoginResult refused = LenderServices.LogIn(LenderServices.User, LenderServices.Password, new System.Collections.Generic.Dictionary<string, string>());
                Assert.False(refused.Completed);
                Assert.Equal(refused.Question, Assert.IsType<PersonalInfoRequest>(refused.AskedAgain).Question);
                Assert.Equal(AuthenticationExceptionStatus.InvalidCredentials, Assert.IsType<AuthenticationException>(Assert.Single(refused.Failures)).Status);
                // The password step alone, passed before the answer failed, does not authenticate
                // the identity.
                Assert.False(UserContext.CurrentIdentity.IsAuthenticated);
            }
        }

        [Fact]
        public void AfterAnOnlineLogin_TheSameUserLogsInOffline_WithTheSameKeyForLocalData()
        {
            using (LenderServices.Use())
            using (LenderServices.OfflineFolder())
            {
                UserContext.Clear();
                Assert.True(LenderServices.LogIn(LenderServices.User, LenderServices.Password, LenderServices.Answers).Completed);
                // Kept so it can be compared with the key the offline login produces.
                string key = UserContext.CurrentIdentity.UserEncryptionKey;
                UserContext.Clear();

                // From here every authentication call fails as unreachable, so the logins below
                // can only use what the online login stored.
                UnreachableServer.Use();
                // Offline, a wrong password is still refused.
                Assert.False(LenderServices.LogIn(LenderServices.User, "Wrong2026", LenderServices.Answers).Completed);
                LenderServices.LoginResult offline = LenderServices.LogIn(LenderServices.User, LenderServices.Password, LenderServices.Answers);
                Assert.True(offline.Completed);
                Assert.Equal(NrIdentity.AuthenticationTypeOffline, UserContext.CurrentIdentity.AuthenticationType);
                Assert.True(UserContext.CurrentIdentity.IsAuthenticated);
                // The same key offline as online means data saved during the online session stays
                // readable.
                Assert.Equal(key, UserContext.CurrentIdentity.UserEncryptionKey);
            }
        }

        [Fact]
        public void Logout_ClearsTheUser_AndTheNextUserDoesNotSeeTheFormerUsersDetails()
        {
            using (LenderServices.Use())
            using (LenderServices.OfflineFolder())
            {
                UserContext.Clear();
                Assert.True(LenderServices.LogIn(LenderServices.User, LenderServices.Password, LenderServices.Answers).Completed);
                // The first user's details are loaded here so the later checks can show they do
                // not reach the next user.
                UserInfo broker = new RegistrationService().GetUserInformation(true);
                Assert.Equal("James", broker.Forename);

                UserContext.Clear();
                Assert.Null(UserContext.CurrentUsername);
                Assert.False(UserContext.CurrentIdentity.IsAuthenticated);

                Assert.True(LenderServices.LogIn(LenderServices.Principal, LenderServices.PrincipalPassword, LenderServices.PrincipalAnswers).Completed);
                // The null-conditional lets a null result pass, since the only requirement is that
                // the first user's forename is not returned.
                Assert.NotEqual("James", new RegistrationService().GetUserInformation(false)?.Forename);
                UserInfo principal = new RegistrationService().GetUserInformation(true);
                Assert.Equal("Fiona", principal.Forename);
                // The principal's own subordinates (the register test may have added more).
                var subordinates = Assert.IsType<SupervisorInfo>(principal).Subordinates.Select(s => s.Username).ToList();
                Assert.Contains("cadmin", subordinates);
                Assert.Contains("jbroker", subordinates);
            }
        }
    }
}
