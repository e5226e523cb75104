/*
 * With UnreachableServer installed, each test writes OfflineUser's stored credentials and drives a
 * LoginSession directly. SignIn turns a password into a ticket-granting ticket, AskedQuestion
 * reads the chosen question from that ticket's P2_CRED moniker, and Answer exchanges the ticket
 * plus an answer for a session ticket, so the answer step needs a ticket from a successful
 * password step. The tests cover success, wrong passwords and wrong answers, and the failure
 * counts after which the offline credentials are cleared.
 */
using DorraBex.Security.Authentication;
using DorraBex.Security.Credentials;
using DorraBex.Security.Login;
using Xunit;
using static Enterprise.Tests.Security.CredentialsProtectionTests;

namespace Enterprise.Tests.Security
{
    /// <summary>
    /// Sign-in while the server cannot be reached falls back to the credentials stored offline.
    /// </summary>
    [Collection("Security")]
    public class OfflineLoginTests
    {
        private static SecurityTicket SignIn(LoginSession session, string password)
        {
            return session.GetTicketGrantingTicket(new PasswordCredentials(password, CredentialsFormat.PlainText));
        }

        private static string AskedQuestion(SecurityTicket tgt)
        {
            // The P2_CRED property names the next credential required. It must be a personal-info
            // credential, and its first parameter is the question text.
            CredentialsMoniker moniker = new CredentialsMoniker(tgt.ClientData.Properties["P2_CRED"]);
            Assert.Equal(PersonalInfoCredentials.MonikerName, moniker.Name);
            return moniker.Parameters[0];
        }

        private static SecurityTicket Answer(LoginSession session, SecurityTicket tgt, string answer)
        {
            return session.GetSessionTicket(tgt, new PersonalInfoCredentials(new PersonalInfo(AskedQuestion(tgt), answer), CredentialsFormat.PlainText));
        }

        [Fact]
        public void PasswordThenAnswer_SignInOffline_AndWrongOnesAreRejected()
        {
            UnreachableServer.Use();
            using (new OfflineUser())
            using (LoginSession session = new LoginSession { User = OfflineUser.User })
            {
                // A wrong password is refused before any correct one has been given.
                AssertStatus(AuthenticationExceptionStatus.InvalidCredentials, () => SignIn(session, "Secret124"));

                SecurityTicket tgt = SignIn(session, OfflineUser.Password);
                // Issued offline, the initial ticket carries the Initial flag and an empty
                // ServerTicket.
                Assert.Equal(TicketFlags.Initial, tgt.Flags);
                Assert.Empty(tgt.ServerTicket);

                AssertStatus(AuthenticationExceptionStatus.InvalidCredentials, () => Answer(session, tgt, "wrong answer"));
                // Whichever default question the session chose is mapped back to its stored
                // answer.
                SecurityTicket sessionTicket = Answer(session, tgt, OfflineUser.AnswerTo(AskedQuestion(tgt)));
                Assert.Equal(TicketFlags.Session, sessionTicket.Flags);
                // Once the session ticket is issued, the user data stored by OfflineUser becomes
                // readable.
                Assert.Equal(OfflineUser.SecretValue, session.GetUserData()["Secret"]);
            }
        }

        [Fact]
        public void RepeatedWrongPasswords_ClearTheOfflineCredentials_ButASuccessResetsTheCount()
        {
            UnreachableServer.Use();
            using (new OfflineUser())
            using (LoginSession session = new LoginSession { User = OfflineUser.User })
            {
                AssertStatus(AuthenticationExceptionStatus.InvalidCredentials, () => SignIn(session, "Secret124"));
                SignIn(session, OfflineUser.Password);

                // Each offline failure is counted once, so the third one clears the store.
                AssertStatus(AuthenticationExceptionStatus.InvalidCredentials, () => SignIn(session, "Secret124"));
                AssertStatus(AuthenticationExceptionStatus.InvalidCredentials, () => SignIn(session, "Secret125"));
                AssertStatus(AuthenticationExceptionStatus.InvalidCredentials, () => SignIn(session, "Secret126"));

                // After the third failure the store is gone, and even the correct password now
                // fails, with CommunicationError.
                AssertStatus(AuthenticationExceptionStatus.CommunicationError, () => SignIn(session, OfflineUser.Password));
            }
        }

        [Fact]
        public void ThreeWrongAnswers_LockTheAccount_AndClearTheOfflineCredentials()
        {
            UnreachableServer.Use();
            using (new OfflineUser())
            using (LoginSession session = new LoginSession { User = OfflineUser.User })
            {
                SecurityTicket tgt = SignIn(session, OfflineUser.Password);
                // The same initial ticket is reused for all three wrong answers.
                for (int i = 0; i < 3; i++)
                    AssertStatus(AuthenticationExceptionStatus.InvalidCredentials, () => Answer(session, tgt, "wrong answer"));

                Assert.True(session.HasExceededMaximumPersonalInfoAttempts);
                Assert.Equal(LockState.OtpRequired, session.LockType);
                // Once the store has been cleared, even the right answer fails with
                // NoOfflineCredentials.
                AssertStatus(AuthenticationExceptionStatus.NoOfflineCredentials,
                    () => Answer(session, tgt, OfflineUser.AnswerTo(AskedQuestion(tgt))));
            }
        }
    }
}
