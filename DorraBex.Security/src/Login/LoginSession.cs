/*
 * Tracks one user's login attempts across two credential layers: a password that yields a
 * ticket-granting ticket, then personal info answers that turn it into a session ticket. Each
 * layer is checked online through AuthenticationHandler or offline against locally stored
 * credentials. Setting User swaps in per-user offline credential and account-state stores, and the
 * ticket-granting calls require User to be set. Wrong answers raise strike counts, kept in memory
 * for the online path and in the persisted account state. At the limits they clear the offline
 * credentials and escalate LockType. The offline stores are committed after each outcome, and the
 * key from an offline password login feeds the offline personal info step.
 */
using com.ixveLor.ServiceModel.Protocols;
using System;
using System.Collections.Generic;
using DorraBex.Security.Authentication;
using DorraBex.Security.Authentication.Offline;
using DorraBex.Security.Credentials;
using DorraBex.Security.Principal;

namespace DorraBex.Security.Login
{
    /// <summary>
    /// This class represents a login session.
    /// </summary>
    public class LoginSession : IDisposable
    {
        /// <summary>
        /// Attempt limits: three wrong passwords, three wrong personal info answers counted in the
        /// offline account state, and two wrong personal info answers on the ticket-granting path
        /// before the lock escalates.
        /// </summary>
        private int maxPasswordAttempts = 3;
        private int maxPersonalInfoAttempts = 3;
        private int maxPersonalInfoSetAttempts = 2;

        private string user;
        private OfflineCredentials offlineCredentials;
        private OfflineAccountState offlineAccountState;
        /// <summary>
        /// The online strike counts live only in memory and are zeroed whenever User changes; the
        /// offline counts are held in offlineAccountState and survive through its Commit.
        /// </summary>
        private int onlinePasswordStrikeCount;
        private int onlinePersonalInfoSetStrikeCount;
        /// <summary>
        /// Lock moves from None to PiReset, OtpReset or OtpRequired; going through ChangeLockState
        /// to any state other than None also clears the offline credentials.
        /// </summary>
        private LockState lockType = LockState.None;
        /// <summary>
        /// Key returned by a successful offline password login; it is passed into the offline
        /// personal info check, so an offline session ticket needs an offline password login
        /// earlier in this session.
        /// </summary>
        private byte[] passwordLayerKey;
        /// <summary>
        /// Set only by a successful offline session ticket request and read by GetUserData.
        /// </summary>
        private byte[] personalInfoLayerKey;

        #region object life cycle

        /// <summary>
        /// Finalizes an instance of the <see cref="LoginSession"/> class.
        /// </summary>
        ~LoginSession()
        {
            // Passing false releases nothing, so the stores are disposed only through an explicit
            // Dispose call.
            Dispose(false);
        }

        #endregion

        #region public

        public LockState LockType
        {
            get
            {
                return lockType;
            }
        }

        /// <summary>
        /// Gets or sets the user.
        /// </summary>
        /// <value>The user.</value>
        public string User
        {
            get { return user; }
            set
            {
                // Assigning the current value does nothing; otherwise the old user's stores are
                // disposed before the name changes and new ones are created after it.
                if (user != value)
                {
                    OnUserChange(value);
                    user = value;
                    OnUserChangeComplete();
                }
            }
        }

        protected void OnUserChange(string newUser)
        {
            if (offlineCredentials != null)
            {
                offlineCredentials.Dispose();
            }
            if (offlineAccountState != null)
            {
                offlineAccountState.Dispose();
            }
            onlinePersonalInfoSetStrikeCount = 0;
            onlinePasswordStrikeCount = 0;
        }

        protected void OnUserChangeComplete()
        {
            // No stores are created for a null or empty name.
            if (!String.IsNullOrEmpty(user))
            {
                offlineCredentials = new OfflineCredentials(user);
                offlineAccountState = new OfflineAccountState(user);
            }
        }

        private void ValidateUser()
        {
            if (user == null)
            {
                throw new InvalidOperationException("User property has not been set.");
            }
        }

        /// <summary>
        /// Gets the ticket-granting-ticket (TGT) from the login session.
        /// </summary>
        /// <param name="credentials">The credentials.</param>
        /// <returns></returns>
        public Authentication.SecurityTicket GetTicketGrantingTicket(PasswordCredentials credentials)
        {
            if (credentials == null)
            {
                throw new ArgumentNullException();
            }
            // ValidateUser rejects only a null User.
            ValidateUser();

            // Cleared first so a key from an earlier password login does not survive a failed
            // attempt.
            passwordLayerKey = null;

            // IsOnline returns true, so this always takes the online path; the offline check runs
            // only as the fallback inside GetTicketGrantingTicketOnline.
            if (IsOnline)
            {
                return GetTicketGrantingTicketOnline(credentials);
            }
            else
            {
                return GetTicketGrantingTicketOffline(credentials);
            }
        }

        /// <summary>
        /// Gets a ticket-granting ticket from personal info answers, always through the online
        /// handler; a failure updates the strike count and lock before the exception is rethrown.
        /// </summary>
        public Authentication.SecurityTicket GetTicketGrantingTicket(PersonalInfoCredentials credentials)
        {
            if (credentials == null)
            {
                throw new ArgumentNullException("credentials");
            }
            ValidateUser();

            SecurityTicket ticket = null;

            try
            {
                AuthenticationHandler handler = new AuthenticationHandler();
                ticket = handler.GetTicketGrantingTicket(User, credentials);
            }
            catch (AuthenticationException e)
            {
                GetTgtPersonalInfoFailure(e);
                throw;
            }

            GetTgtPersonalInfoSuccess();

            return ticket;
        }

        private void GetTgtPersonalInfoSuccess()
        {
            // Once the count has reached the limit, a success no longer zeroes it; only a password
            // success, Reset, a credential change or a new User does.
            if (onlinePersonalInfoSetStrikeCount < maxPersonalInfoSetAttempts)
            {
                onlinePersonalInfoSetStrikeCount = 0;
            }
        }

        private void GetTgtPersonalInfoFailure(AuthenticationException e)
        {
            try
            {
                // Example with a limit of two: the first wrong answer makes the count 1, the
                // second makes it 2, which clears the offline credentials and sets OtpRequired.
                // Other statuses are mapped through the server's lock flags instead.
                if (e.Status == AuthenticationExceptionStatus.InvalidCredentials)
                {
                    if (onlinePersonalInfoSetStrikeCount < int.MaxValue)
                    {
                        onlinePersonalInfoSetStrikeCount++;
                    }
                    if (onlinePersonalInfoSetStrikeCount >= maxPersonalInfoSetAttempts)
                    {
                        offlineCredentials.Clear();

                        ChangeLockState(LockState.OtpRequired);
                    }
                }
                else
                {
                    UpdateStateFromException(e);
                }
            }
            finally
            {
                // Runs in finally so the updated counts are persisted even if the lock update
                // throws.
                CommitAll();
            }
        }

        /// <summary>
        /// Gets a session ticket, using the specified ticket-granting-ticket (TGT) and personal info credentials.
        /// </summary>
        /// <param name="tgt">The tgt.</param>
        /// <param name="credentials">The credentials.</param>
        /// <returns></returns>
        public SecurityTicket GetSessionTicket(SecurityTicket tgt, PersonalInfoCredentials credentials)
        {
            // Cleared first, so GetUserData returns an empty dictionary unless this call succeeds
            // on the offline path.
            personalInfoLayerKey = null;

            // A server-issued ticket-granting ticket carries a server ticket; the one built
            // offline has an empty one, so its session ticket is also resolved offline.
            if (tgt.ServerTicket.Length > 0)
            {
                return GetSessionTicketOnline(tgt, credentials);
            }
            else
            {
                return GetSessionTicketOffline(tgt, credentials);
            }
        }

        public IDictionary<string, object> GetUserData()
        {
            // Without a personal info key from an offline session, an empty dictionary is returned
            // instead of reading the store.
            if (personalInfoLayerKey == null || personalInfoLayerKey.Length == 0)
            {
                return new Dictionary<string, object>();
            }

            return offlineCredentials.GetUserData(personalInfoLayerKey);
        }

        private SecurityTicket GetSessionTicketOffline(SecurityTicket tgt, PersonalInfoCredentials credentials)
        {
            // Answers are converted to the Sha format before being compared with the stored
            // credentials.
            ICredential piCredentials = ((IConvertibleCredential)credentials).ConvertTo(CredentialsFormat.Sha);

            // A store that cannot check these answers is reported as NoOfflineCredentials, which
            // is not counted as a strike.
            if (!offlineCredentials.CanAuthenticate(piCredentials))
            {
                throw new AuthenticationException(AuthenticationExceptionStatus.NoOfflineCredentials);
            }

            try
            {
                // The password layer key is passed in, so the personal info layer is unlocked with
                // the key from the earlier password step.
                personalInfoLayerKey = offlineCredentials.Authenticate(
                    piCredentials,
                    passwordLayerKey);
            }
            catch (AuthenticationException f)
            {
                // Only wrong answers raise the strike count; other failures are rethrown
                // unchanged.
                if (f.Status == AuthenticationExceptionStatus.InvalidCredentials)
                {
                    PersonalInfoAuthenticationFailure(false);
                }
                throw;
            }

            PersonalInfoAuthenticationSuccess(
                credentials,
                false /* offline */);

            // The offline session ticket has no expiry, an empty IV and an empty session key.
            return new SecurityTicket(
                tgt.Server,
                TicketFlags.Session,
                DateTime.MaxValue,
                new ClientTicketData(new byte[] { }, null), // IV
                new byte[] { }); // session key
        }

        private SecurityTicket GetSessionTicketOnline(SecurityTicket tgt, PersonalInfoCredentials credentials)
        {
            SecurityTicket ticket = null;

            AuthenticationHandler handler = new AuthenticationHandler();

            try
            {
                // UnlockTicket checks the answers against the server; its result is replaced by
                // the session ticket requested below.
                ticket = handler.UnlockTicket(
                    User,
                    tgt,
                    credentials);
            }
            catch (AuthenticationException e)
            {
                if (e.Status == AuthenticationExceptionStatus.InvalidCredentials)
                {
                    PersonalInfoAuthenticationFailure(true);
                }
                throw;
            }
            PersonalInfoAuthenticationSuccess(
                credentials,
                true /* online */);

            try
            {
                // The session ticket is requested with the ticket-granting ticket's session key
                // and server ticket.
                ticket = handler.GetSessionTicket(
                    User,
                    tgt.ClientData.SessionKey,
                    tgt.ServerTicket);
                if (ticket.ClientData.SessionKey != null)
                {
                    Console.WriteLine("");
                }
            }
            catch (ClientProtocolException)
            {
                // If the session request fails at protocol level after the answers were accepted,
                // an empty, non-expiring session ticket for the same server is returned instead of
                // an error.
                ticket = new SecurityTicket(
                    tgt.Server,
                    TicketFlags.Session,
                    DateTime.MaxValue,
                    new ClientTicketData(new byte[] { }, null), // IV
                    new byte[] { }); // session key
            }

            return ticket;
        }

        private SecurityTicket GetTicketGrantingTicketOnline(PasswordCredentials credentials)
        {
            AuthenticationHandler handler = new AuthenticationHandler();

            SecurityTicket ticket = null;

            try
            {
                ticket = handler.GetTicketGrantingTicket(User, credentials);
            }
            catch (AuthenticationException e)
            {
                // Records whether the offline fallback ran, so the handler below can tell whose
                // failure it is counting.
                bool fallbackAttempted = false;
                try
                {
                    if (e.Status == AuthenticationExceptionStatus.CommunicationError)
                    {
                        try
                        {
                            fallbackAttempted = true;
                            ticket = GetTicketGrantingTicketOffline(credentials);
                        }
                        catch (AuthenticationException f)
                        {
                            // A missing offline store is reported as the original communication
                            // error rather than as NoOfflineCredentials.
                            if (f.Status == AuthenticationExceptionStatus.NoOfflineCredentials)
                            {
                                throw new AuthenticationException(AuthenticationExceptionStatus.CommunicationError);
                            }
                            throw;
                        }
                    }
                    else
                    {
                        throw;
                    }
                }
                catch (AuthenticationException f)
                {
                    // Every failure from the online call or the fallback is recorded as an online
                    // password failure before it is rethrown, except a wrong password in the
                    // fallback, which the offline path has already recorded.
                    if (!(fallbackAttempted && f.Status == AuthenticationExceptionStatus.InvalidCredentials))
                    {
                        PasswordAuthenticationFailure(true, f);
                    }
                    throw;
                }
            }

            // Reached by both a direct online ticket and a successful fallback; for the fallback,
            // the offline method has already recorded success once.
            PasswordAuthenticationSuccess(credentials, ticket);

            return ticket;
        }

        private SecurityTicket GetTicketGrantingTicketOffline(PasswordCredentials credentials)
        {
            ICredential pwCredentials = ((IConvertibleCredential)credentials).ConvertTo(CredentialsFormat.Sha);

            if (!offlineCredentials.CanAuthenticate(pwCredentials))
            {
                throw new AuthenticationException(AuthenticationExceptionStatus.NoOfflineCredentials);
            }

            try
            {
                // Null is passed as the previous layer key because the password is the first
                // layer.
                passwordLayerKey = offlineCredentials.Authenticate(
                    pwCredentials,
                    null);
            }
            catch (AuthenticationException e)
            {
                if (e.Status == AuthenticationExceptionStatus.InvalidCredentials)
                {
                    PasswordAuthenticationFailure(false, e);
                }
                throw;
            }

            // A question is drawn at random from the default list; if the offline store has no
            // credentials under that question's moniker, the login fails as NoOfflineCredentials
            // even though the password matched, and no strike is counted.
            Random r = new Random();
            string question = PersonalInfoQuestions.DefaultQuestions[r.Next(0, PersonalInfoQuestions.DefaultQuestions.Count - 1)];
            string moniker = new CredentialsMoniker(PersonalInfoCredentials.MonikerName,
                                                     pwCredentials.Format,
                                                     new string[] { question }).ToString();
            if (!offlineCredentials.CanAuthenticate(moniker))
            {
                throw new AuthenticationException(AuthenticationExceptionStatus.NoOfflineCredentials);
            }

            Authentication.ClientTicketData ctd = new ClientTicketData(new byte[0], null);
            // The chosen personal info moniker travels in the ticket properties under P2_CRED.
            ctd.Properties["P2_CRED"] = moniker;

            // The offline ticket has an empty server ticket, which sends GetSessionTicket down the
            // offline path and keeps PasswordAuthenticationSuccess from changing the lock.
            SecurityTicket ticket = new SecurityTicket(
                new Principal.NrIdentity(Principal.NrIdentityType.Server, "BRITERIO", "BRITERIO"),
                Authentication.TicketFlags.Initial,
                DateTime.MaxValue,
                ctd,
                new byte[0]);

            PasswordAuthenticationSuccess(credentials, ticket);

            return ticket;
        }

        private void PersonalInfoAuthenticationSuccess(
            ICredential credentials,
            bool online)
        {
            // Zeroes only the offline personal info strikes and commits them at once.
            offlineAccountState.PersonalInfoStrikeCount = 0;
            offlineAccountState.Commit();
        }

        private void PersonalInfoAuthenticationFailure(bool online)
        {
            // The count is committed after each increment. Example with a limit of three: the
            // third wrong answer clears and commits the offline credentials and moves None or
            // PiReset to OtpRequired, while OtpReset and OtpRequired are left as they are.
            if (offlineAccountState.PersonalInfoStrikeCount < Int32.MaxValue)
            {
                offlineAccountState.PersonalInfoStrikeCount++;
                offlineAccountState.Commit();
            }
            if (offlineAccountState.PersonalInfoStrikeCount >= maxPersonalInfoAttempts)
            {
                offlineCredentials.Clear();
                offlineCredentials.Commit();

                if (lockType == LockState.None || lockType == LockState.PiReset)
                {
                    lockType = LockState.OtpRequired;
                }
            }
        }

        private void PasswordAuthenticationSuccess(PasswordCredentials credentials, SecurityTicket ticket)
        {
            try
            {
                offlineAccountState.PasswordStrikeCount = 0;
                offlineAccountState.PersonalInfoStrikeCount = 0;

                // The lock changes only for a server-issued ticket; after an offline login it
                // stays as it was.
                if (ticket.ServerTicket != null && ticket.ServerTicket.Length > 0)
                {
                    // A server ticket flagged ChangeCredentials moves the lock to OtpReset, which
                    // also clears the offline credentials.
                    if ((ticket.Flags & TicketFlags.ChangeCredentials) == TicketFlags.ChangeCredentials)
                    {
                        ChangeLockState(LockState.OtpReset);
                    }
                    else
                    {
                        ChangeLockState(LockState.None);
                    }
                }

                onlinePasswordStrikeCount = 0;
                onlinePersonalInfoSetStrikeCount = 0;
            }
            finally
            {
                CommitAll();
            }
        }

        private void PasswordAuthenticationFailure(bool online, AuthenticationException e)
        {
            try
            {
                // Example with a limit of three online: the third wrong password makes the offline
                // count 3, clearing the offline credentials, and the online count 3, moving None
                // to PiReset or OtpReset to OtpRequired. An offline failure raises only the
                // persisted count.
                if (e.Status == AuthenticationExceptionStatus.InvalidCredentials)
                {
                    if (offlineAccountState.PasswordStrikeCount < Int32.MaxValue)
                    {
                        offlineAccountState.PasswordStrikeCount++;
                    }
                    if (offlineAccountState.PasswordStrikeCount >= maxPasswordAttempts)
                    {
                        offlineCredentials.Clear();
                    }
                    if (online && onlinePasswordStrikeCount < Int32.MaxValue)
                    {
                        onlinePasswordStrikeCount++;
                    }
                    if (onlinePasswordStrikeCount >= maxPasswordAttempts)
                    {
                        if (lockType == LockState.None)
                        {
                            ChangeLockState(LockState.PiReset);
                        }
                        else if (lockType == LockState.OtpReset)
                        {
                            ChangeLockState(LockState.OtpRequired);
                        }
                    }
                }
                else
                {
                    UpdateStateFromException(e);
                }
            }
            finally
            {
                CommitAll();
            }
        }

        private void CommitAll()
        {
            try
            {
                // Each commit swallows its own exception, so one failing store does not stop the
                // other, and an error thrown from the callers' finally blocks does not replace the
                // authentication exception being rethrown.
                offlineCredentials.Commit();
            }
            catch
            {
            }
            try
            {
                offlineAccountState.Commit();
            }
            catch
            {
            }
        }

        private void UpdateStateFromException(AuthenticationException e)
        {
            // The status is a flag set checked in order, so OtpRequired wins over OtpReset, and
            // OtpReset over PiReset.
            if ((e.Status & AuthenticationExceptionStatus.AccountLockedOtpRequired) == AuthenticationExceptionStatus.AccountLockedOtpRequired)
            {
                ChangeLockState(LockState.OtpRequired);
            }
            else if ((e.Status & AuthenticationExceptionStatus.AccountLockedOtpReset) == AuthenticationExceptionStatus.AccountLockedOtpReset)
            {
                ChangeLockState(LockState.OtpReset);
            }
            else if ((e.Status & AuthenticationExceptionStatus.AccountLockedPiReset) == AuthenticationExceptionStatus.AccountLockedPiReset)
            {
                ChangeLockState(LockState.PiReset);
            }
            // Clears the offline credentials whenever any lock is held, including one set before
            // this exception.
            if (lockType != LockState.None)
            {
                offlineCredentials.Clear();
            }
        }

        private void ChangeLockState(LockState value)
        {
            lockType = value;
            if (lockType != LockState.None)
            {
                offlineCredentials.Clear();
            }
        }

        public bool IsOnline
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// PiReset counts as exceeding only the password limit; OtpReset and OtpRequired also count
        /// for personal info, and only OtpRequired for one-time passwords.
        /// </summary>
        public bool HasExceededMaximumPasswordAttempts
        {
            get
            {
                return lockType != LockState.None;
            }
        }

        public bool HasExceededMaximumPersonalInfoAttempts
        {
            get
            {
                return lockType == LockState.OtpReset || lockType == LockState.OtpRequired;
            }
        }

        public bool HasExceedMaximumOneTimePasswordAttempts
        {
            get
            {
                return lockType == LockState.OtpRequired;
            }
        }

        public bool HasExceededMaximumPersonalInfoSetAttempts
        {
            get { return lockType == LockState.OtpReset || lockType == LockState.OtpRequired; }
        }

        #endregion

        #region IDisposable Members
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Setting User to null runs OnUserChange, which disposes both stores and zeroes
                // the online counts.
                User = null;
                GC.SuppressFinalize(this);
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

        #region other methods

        /// <summary>
        /// Reset the pw pi strike count
        /// </summary>
        public void Reset()
        {
            // Only the in-memory counts and the lock are reset; the persisted strike counts are
            // kept and nothing is committed.
            onlinePasswordStrikeCount = 0;
            onlinePersonalInfoSetStrikeCount = 0;
            ChangeLockState(LockState.None);
        }

        public void ChangePassword(string password)
        {
            UserService handler = new UserService();
            // The account state is reset only after the service call returns; if it throws, the
            // strikes and lock stay as they were.
            handler.ChangePassword(password);

            ResetAccountState();
        }

        public void ChangePasswordAndPersonalInfo(string password, PersonalInfo[] personalInfo)
        {
            UserService handler = new UserService();
            handler.ChangePasswordAndPersonalInfo(password, personalInfo);

            ResetAccountState();
        }

        /// <summary>
        /// Zeroes both the online and the persisted strike counts, clears the lock and commits,
        /// even if a step throws.
        /// </summary>
        private void ResetAccountState()
        {
            try
            {
                offlineAccountState.PasswordStrikeCount = 0;
                offlineAccountState.PersonalInfoStrikeCount = 0;
                onlinePasswordStrikeCount = 0;
                onlinePersonalInfoSetStrikeCount = 0;
                ChangeLockState(LockState.None);
            }
            finally
            {
                CommitAll();
            }
        }

        public void UpdateOfflineCredentials(string credentialsFormat)
        {
            // Only an identity authenticated online is used; for any other identity the method
            // does nothing.
            if (UserContext.CurrentIdentity.IsAuthenticated &&
                UserContext.CurrentIdentity.AuthenticationType.Equals(Principal.NrIdentity.AuthenticationTypeOnline))
            {
                IDictionary<string, string> properties = UserContext.CurrentIdentity.Ticket.ClientData.Properties;
                if (properties == null)
                {
                    throw new AuthenticationException("Unable to update offline credentials");
                }

                // check we have all the relevant data in the security ticket
                CredentialsMoniker pwMoniker = new CredentialsMoniker("RALDARO.PasswordCredentials", credentialsFormat);
                // All monikers are checked before Clear, so missing data throws and leaves the old
                // offline store untouched.
                if (!properties.ContainsKey(pwMoniker.ToString()))
                {
                    throw new AuthenticationException("Unable to update offline credentials");
                }
                foreach (string q in PersonalInfoQuestions.DefaultQuestions)
                {
                    CredentialsMoniker piMoniker = new CredentialsMoniker(PersonalInfoCredentials.MonikerName, credentialsFormat, q);
                    if (!properties.ContainsKey(piMoniker.ToString()))
                    {
                        throw new AuthenticationException("Unable to update offline credentials");
                    }
                }

                // remove the offline credentials as they might be invalid
                offlineCredentials.Clear();

                // add the new credentials chain into the offline store.
                CredentialsChain chain = new CredentialsChain();
                // The first layer holds only the password, in the requested format.
                CredentialsLayer layer = new CredentialsLayer();
                layer.Add(new PasswordCredentials(properties[pwMoniker.ToString()], credentialsFormat));
                chain.Add(layer);
                // Each value is removed from the ticket properties once copied into the chain.
                properties.Remove(pwMoniker.ToString());
                // The second layer holds one answer for each default question, in list order.
                layer = new CredentialsLayer();
                foreach (string q in PersonalInfoQuestions.DefaultQuestions)
                {
                    CredentialsMoniker piMoniker = new CredentialsMoniker(PersonalInfoCredentials.MonikerName, credentialsFormat, q);
                    layer.Add(new PersonalInfoCredentials(new PersonalInfo(q, properties[piMoniker.ToString()]), credentialsFormat));
                    properties.Remove(piMoniker.ToString());
                }
                chain.Add(layer);
                // The new chain is stored with the identity's user data and committed.
                offlineCredentials.Update(chain, UserContext.CurrentIdentity.UserData);
                offlineCredentials.Commit();
            }
        }

        #endregion
    }
}
