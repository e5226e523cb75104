/*
 * Drives one login attempt as a chain of child activities, run one at a time by a private queue
 * processor. Each child is queued with a status handler. When the child finishes, that handler
 * reads the response, calls the shared LoginSession to get tickets or change credentials, and
 * queues the next step, so control passes from handler to handler. A failed session call queues an
 * OperationFailedNotification, then either a retry or a prompt chosen from the session lock state.
 * The password ticket is kept in Context.Properties for the personal info step, and only that
 * step's success completes the activity.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DorraBex.Security.Authentication;
using DorraBex.Security.Credentials;
using DorraBex.Security.Policy;

namespace DorraBex.Security.Login.Workflow
{
    /// <summary>
    /// Wokflow activity used to authenticate a user.
    /// </summary>
    /// <seealso cref="WorkflowActivity"/>
    public class AuthenticationActivity : WorkflowActivityBase
    {
        /// <summary>
        /// Runs the queued child activities. It is created with a new queue on each start, so
        /// nothing queued by an earlier run carries over.
        /// </summary>
        private WorkflowActivityQueueProcessor processor;
        /// <summary>
        /// Session taken from the LoginWorkflowContext. The password, one time password and
        /// personal info set handlers copy the user from their request into it before
        /// authenticating.
        /// </summary>
        private LoginSession session;
        /// <summary>
        /// Set while Abort runs. Aborting the current child makes its handler call Abort again
        /// through DefaultRequestStatusChanged, and this flag makes that nested call return at
        /// once.
        /// </summary>
        private bool isAborting;

        ///<summary>
        ///Invoked when the activity is started.
        ///</summary>
        protected override void StartActivity()
        {
            // Throws InvalidCastException if the activity is started with any other context type.
            LoginWorkflowContext loginworkflowcontext = (LoginWorkflowContext) Context;
            this.session = loginworkflowcontext.Session;
            // Reset runs before any prompt, so each run starts the session from its reset state.
            this.session.Reset();
            this.processor = new WorkflowActivityQueueProcessor(this.Context, new WorkflowActivityQueue());
            // The processor is started before the first child is queued.
            this.processor.Start();
            // The first prompt carries an empty user name because no user is known yet.
            this.Enqueue(new RequestUserPassword(string.Empty), new EventHandler(RequestUserPasswordStatusChanged));
        }

        private void Enqueue(IWorkflowActivity activity, EventHandler activityStateChangeHandler)
        {
            // Notifications are queued with a null handler because their outcome does not steer
            // the flow.
            if(activityStateChangeHandler != null)
            {
                // The handler is attached before queuing, so it is in place by the time the
                // processor starts the activity.
                activity.StatusChanged += activityStateChangeHandler;
            }
            this.processor.Queue.Enqueue(activity);
        }

        private void InputGoOnlineStatusChanged(object sender, EventArgs e)
        {
            GoOnlineRequest request = (GoOnlineRequest)sender;

            if(!request.IsAborted)
            {

                if(request.RespondedWithConnected)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Shared first step of every child handler. It returns true when there is no response to
        /// read: Started, or Aborted and Failed, which it passes up by aborting this activity or
        /// failing it with the child's cause. It returns false for every other status, and the
        /// caller then reads the child's response.
        /// </summary>
        private bool DefaultRequestStatusChanged(IWorkflowActivity activity)
        {
            if(activity.Status == WorkflowActivityStatus.Started)
            {
                return true;
            }
            if(activity.Status == WorkflowActivityStatus.Aborted)
            {
                this.Abort();
                return true;
            }
            if(activity.Status == WorkflowActivityStatus.Failed)
            {
                this.Fail(activity.FailureCause);
                return true;
            }
            return false;
        }


        private void RequestUserPasswordStatusChanged(object sender, EventArgs e)
        {
            RequestUserPassword request = (RequestUserPassword) sender;

            if (DefaultRequestStatusChanged(request))
            {
                return;
            }

            // The user is copied even on a forgotten password response, so the personal info set
            // request below uses the name the user typed.
            this.session.User = request.User;
            
            if (request.RespondedWithUserPassword)
            {
                this.AuthenticateUserPassword(request.Password);
                return;
            }
            // A forgotten password skips the password ticket. The default personal info questions
            // are asked instead and then checked by AuthenticatePersonalInfoCredentials. If
            // neither flag is set, nothing new is queued.
            if(request.RespondedWithForgottenPassword)
            {
                this.Enqueue(new PersonalInfoSetRequest(this.session.User, DorraBex.Security.Credentials.PersonalInfoQuestions.DefaultQuestions, null), new EventHandler(PersonalInfoSetRequestStatusChanged));
                return;
            }
        }
        
        /// <summary>
        /// Exchanges the plain-text password for a ticket granting ticket. On
        /// AuthenticationException the ticket stays null, so a failure notice and a new credentials
        /// prompt are queued and the success branch is skipped.
        /// </summary>
        private void AuthenticateUserPassword(string password)
        {
            SecurityTicket ticket = null;
            try
            {
                ticket = session.GetTicketGrantingTicket(new PasswordCredentials(password, CredentialsFormat.PlainText));
            }
            catch (AuthenticationException exception)
            {
                Enqueue(new OperationFailedNotification(exception, AuthenticationStage.AuthenticatePassword), null);
                this.EnqueueEnterCredentials();
            }

            if (ticket != null)
            {
                // ProcessUserPasswordTicket throws when the P2_CRED property is absent or
                // malformed. The exception then leaves this handler, and UpdateUser is not
                // reached.
                this.ProcessUserPasswordTicket(ticket);
                UserContext.UpdateUser(session.User, ticket);
            }
        }

        private void ProcessUserPasswordTicket(SecurityTicket ticket)
        {
            // Stored under "TICKET" so AuthenticatePersonalInfo can read it back when it requests
            // the session ticket.
            this.Context.Properties["TICKET"]=ticket;
            // When the ChangeCredentials bit is set, the user must first set a new password and
            // answers, and the flow later returns to the password prompt instead of asking a
            // personal info question.
            if ((ticket.Flags & TicketFlags.ChangeCredentials)==TicketFlags.ChangeCredentials)
            {
                Enqueue(new NewPasswordAndPersonalInfoRequest(this.session.User, string.Empty, PersonalInfoQuestions.DefaultQuestions, null), new EventHandler(NewPasswordAndPersonalInfoRequestStatusChanged));
                return;
            }
            string credentialsMonikerTemplate = ticket.ClientData.Properties["P2_CRED"];
            if (credentialsMonikerTemplate == null)
            {
                throw new AuthenticationPrototolException("P2_CRED property not found in credentials, please report this error to DorraBex.");
            }
            CredentialsMoniker credentialMoniker = new CredentialsMoniker(credentialsMonikerTemplate);
            // Only a personal info moniker with exactly one parameter is accepted. That single
            // parameter becomes the question of the PersonalInfoRequest below.
            if (credentialMoniker.Name != PersonalInfoCredentials.MonikerName || credentialMoniker.Parameters.Count != 1)
            {
                throw new AuthenticationPrototolException("P2_CRED property does not contain a valid personal info credentials moniker, please report this error to DorraBex."); 
            }
            Enqueue(new PersonalInfoRequest(this.session.User, credentialMoniker.Parameters[0]), new EventHandler(PersonalInfoRequestStatusChanged));
        }

        private void EnqueueEnterCredentials()
        {
            // Picks the re-entry prompt after a failure. None gives the password prompt, PiReset
            // the personal info set with default questions, and OtpRequired or OtpReset the one
            // time password prompt. Any other lock state queues nothing.
            switch (this.session.LockType)
            {
                case LockState.None:
                    this.Enqueue(new RequestUserPassword(this.session.User), new EventHandler(RequestUserPasswordStatusChanged));       
                    break;
                case LockState.PiReset:
                    this.Enqueue(new PersonalInfoSetRequest(this.session.User, PersonalInfoQuestions.DefaultQuestions, null), new EventHandler(PersonalInfoSetRequestStatusChanged));
                    break;
                case LockState.OtpRequired:
                case LockState.OtpReset:
                    this.Enqueue(new OneTimePasswordRequest(this.session.User), new EventHandler(EnterUserOneTimePasswordRequestStatusChanged));
                    break;
            }
        }

        /// <summary>
        /// Handles the one time password prompt queued from the lock state. A successful response
        /// takes the same ticket path as a normal password.
        /// </summary>
        private void EnterUserOneTimePasswordRequestStatusChanged(object sender, EventArgs e)
        {
            OneTimePasswordRequest request = (OneTimePasswordRequest) sender;

            if (DefaultRequestStatusChanged(request))
            {
                return;
            }

            session.User = request.User;
            if (request.RespondedWithUserPassword)
            {
                this.AuthenticateUserOneTimePassword(request.Password);
            }
        }

        /// <summary>
        /// Same as AuthenticateUserPassword except for the failure stage it reports.
        /// </summary>
        private void AuthenticateUserOneTimePassword(string password)
        {
            SecurityTicket ticket = null;
            try
            {
                ticket = session.GetTicketGrantingTicket(new PasswordCredentials(password, CredentialsFormat.PlainText));
            }
            catch (AuthenticationException exception)
            {
                Enqueue(new OperationFailedNotification(exception, AuthenticationStage.AuthenticateOneTimePassword), null);
                this.EnqueueEnterCredentials();
            }
            if (ticket != null)
            {
                this.ProcessUserPasswordTicket(ticket);
                UserContext.UpdateUser(session.User, ticket);
            }

        }

        /// <summary>
        /// Handles personal info set requests coming from a forgotten password, a PiReset lock or
        /// PersonalInfoRequestStatusChanged. Answers go to AuthenticatePersonalInfoCredentials. A
        /// one time password request queues a prompt handled by
        /// OneTimePasswordRequestStatusChanged, not by the lock-state handler.
        /// </summary>
        private void PersonalInfoSetRequestStatusChanged(object sender, EventArgs e)
        {
            PersonalInfoSetRequest request = (PersonalInfoSetRequest) sender;

            if (DefaultRequestStatusChanged(request))
            {
                return;
            }

            session.User = request.User;

            if (request.RespondedWithAnswers)
            {
                this.AuthenticatePersonalInfoCredentials(request.Questions, request.Answers);
                return;
            }
            if (request.RespondedWithOneTimePasswordRequest)
            {
                Enqueue(new OneTimePasswordRequest(this.session.User), new EventHandler(OneTimePasswordRequestStatusChanged));
                return;
            }
        }

        /// <inheritdoc />
        public override void Abort()
        {
            if(!this.isAborting)
            {
                this.isAborting=true;
                try
                {
                    // The queue is drained first, so no pending child is started once the current
                    // one stops.
                    while (this.processor.Queue.Count > 0)
                    {
                        this.processor.Queue.Dequeue();
                    }
                    // Only a child that is still Started is aborted.
                    if ((this.processor.Current != null) && (this.processor.Current.Status == WorkflowActivityStatus.Started))
                    {
                        this.processor.Current.Abort();
                    }
                    base.Abort();
                }
                finally
                {
                    // The flag is cleared even if base.Abort throws, so a later Abort is not
                    // ignored.
                    this.isAborting=false;
                }
            }
        }

        /// <summary>
        /// A ticket here does not finish the login. With ChangeCredentials set the user must set
        /// new credentials, otherwise the flow goes back to the password prompt. UpdateUser records
        /// the ticket in both cases.
        /// </summary>
        private void OneTimePasswordRequestStatusChanged(object sender, EventArgs e)
        {
            OneTimePasswordRequest request = (OneTimePasswordRequest) sender;

            if (DefaultRequestStatusChanged(request))
            {
                return;
            }

            session.User = request.User;
            if (request.RespondedWithUserPassword)
            {
                SecurityTicket ticket = null;
                try
                {
                    ticket = this.session.GetTicketGrantingTicket(new PasswordCredentials(request.Password, CredentialsFormat.PlainText));
                }
                catch (AuthenticationException exception)
                {
                    Enqueue(new OperationFailedNotification(exception, AuthenticationStage.AuthenticateOneTimePassword), null);
                    this.EnqueueEnterCredentials();
                }
                if (ticket != null)
                {
                    if ((ticket.Flags & TicketFlags.ChangeCredentials)==TicketFlags.ChangeCredentials)
                    {
                        this.Enqueue(new NewPasswordAndPersonalInfoRequest(this.session.User, string.Empty, PersonalInfoQuestions.DefaultQuestions, null), new EventHandler(NewPasswordAndPersonalInfoRequestStatusChanged));
                    }
                    else
                    {
                        this.Enqueue(new RequestUserPassword(this.session.User), new EventHandler(RequestUserPasswordStatusChanged));
                    }
                    UserContext.UpdateUser(session.User, ticket);
                }
            }

        }

        /// <summary>
        /// Exchanges the stored ticket granting ticket plus the answer to one question for a
        /// session ticket. On failure the same question is asked again until
        /// HasExceededMaximumPersonalInfoAttempts is true, and after that EnqueueEnterCredentials
        /// picks the prompt from the lock state.
        /// </summary>
        private void AuthenticatePersonalInfo(string question, string answer)
        {
            SecurityTicket ticket = null;
            try
            {
                ticket = session.GetSessionTicket((SecurityTicket)Context.Properties["TICKET"], new PersonalInfoCredentials(new PersonalInfo(question, answer), CredentialsFormat.PlainText));
            }
            catch (AuthenticationException exception)
            {
                Enqueue(new OperationFailedNotification(exception, AuthenticationStage.AuthenticatePersonalInfo), null);
                if (!this.session.HasExceededMaximumPersonalInfoAttempts)
                {
                    Enqueue(new PersonalInfoRequest(this.session.User, question), new EventHandler(PersonalInfoRequestStatusChanged));
                }
                else
                {
                    this.EnqueueEnterCredentials();
                }
            }
            if (ticket != null)
            {
                UserContext.UpdateUser(session.User, ticket);
                // User data fetched with the new session ticket is published before Complete,
                // which ends this activity.
                IDictionary<string, object> userData = session.GetUserData();
                UserContext.UpdateUserData(userData);
                Complete();
            }
        }

        /// <summary>
        /// On the forgotten password path, answers to all questions replace the password for
        /// getting a ticket granting ticket. A failure re-asks the same questions until the set
        /// attempt limit is reached. Success leads to a mandatory new password.
        /// </summary>
        private void AuthenticatePersonalInfoCredentials(IList<string> questions, IList<string> answers)
        {
            SecurityTicket ticket = null;
            try
            {
                ticket = session.GetTicketGrantingTicket(new PersonalInfoCredentials(questions, answers, CredentialsFormat.PlainText));
            }
            catch (AuthenticationException exception)
            {
                Enqueue(new OperationFailedNotification(exception, AuthenticationStage.AuthenticatePersonalInfoSet), null);
                if (!session.HasExceededMaximumPersonalInfoSetAttempts)
                {
                    Enqueue(new PersonalInfoSetRequest(session.User, questions, null), new EventHandler(PersonalInfoSetRequestStatusChanged));
                }
                else
                {
                    this.EnqueueEnterCredentials();
                }
            }
            if (ticket != null)
            {
                UserContext.UpdateUser(session.User, ticket);
                Enqueue(new NewPasswordRequest(this.session.User), new EventHandler(NewPasswordRequestsStatusChanged));
            }
        }

        private void NewPasswordAndPersonalInfoRequestStatusChanged(object sender, EventArgs e)
        {
            NewPasswordAndPersonalInfoRequest request = (NewPasswordAndPersonalInfoRequest) sender;

            if (DefaultRequestStatusChanged(request))
            {
                return;
            }

            if (request.RespondedWithPasswordAndPersonalInfo)
            {
                // Pairs each question with the answer at the same index. RequestData keeps both
                // lists the same length, so three questions give three PersonalInfo entries.
                PersonalInfo[] answers = new PersonalInfo[request.Questions.Count];
                for (int idx = 0; idx < request.Questions.Count; idx++)
                {
                    answers[idx]=new PersonalInfo(request.Questions[idx],request.Answers[idx]);
                }

                try
                {
                    this.session.ChangePasswordAndPersonalInfo(request.Password, answers);
                    // After a successful change, the user logs in again with the new password.
                    this.Enqueue(new RequestUserPassword(this.session.User), new EventHandler(RequestUserPasswordStatusChanged));
                }
                catch (Exception ex)
                {
                    this.Enqueue(new OperationFailedNotification(ex, AuthenticationStage.ChangePassword), null);
                    // After a policy failure the prompt is repeated with password and answers
                    // cleared, since null answers become empty strings. After any other failure
                    // the previous password and answers are filled in.
                    if (ex is PolicyCheckException)
                    {
                        this.Enqueue(new NewPasswordAndPersonalInfoRequest(request.User, string.Empty, request.Questions, null), new EventHandler(NewPasswordAndPersonalInfoRequestStatusChanged));
                    }
                    else
                    {
                        this.Enqueue(new NewPasswordAndPersonalInfoRequest(request.User, request.Password, request.Questions, request.Answers), new EventHandler(NewPasswordAndPersonalInfoRequestStatusChanged));
                    }
                }

            }

        }

        /// <summary>
        /// Handles the new password required after a personal info set login. On success the flow
        /// returns to the password prompt.
        /// </summary>
        private void NewPasswordRequestsStatusChanged(object sender, EventArgs e)
        {
            NewPasswordRequest request = (NewPasswordRequest) sender;

            if (DefaultRequestStatusChanged(request))
            {
                return;
            }
            
            if (request.RespondedWithPassword)
            {
                UserService userService = new UserService();
                try
                {
                    this.session.ChangePassword(request.Password);
                    this.Enqueue(new RequestUserPassword(this.session.User), new EventHandler(RequestUserPasswordStatusChanged));
                }
                catch (Exception ex)
                {
                    this.Enqueue(new OperationFailedNotification(ex, AuthenticationStage.ChangePassword), null);
                    // Same split as above: a policy failure clears the password, and any other
                    // failure keeps the rejected one in the new prompt.
                    if (ex is PolicyCheckException)
                    {
                        this.Enqueue(new NewPasswordRequest(this.session.User), new EventHandler(NewPasswordRequestsStatusChanged));
                    }
                    else
                    {
                        this.Enqueue(new NewPasswordRequest(this.session.User, request.Password), new EventHandler(NewPasswordRequestsStatusChanged));
                    }                    
                }
            }

        }

        private void PersonalInfoRequestStatusChanged(object sender, EventArgs e)
        {
            PersonalInfoRequest request = (PersonalInfoRequest) sender;

            if (DefaultRequestStatusChanged(request))
            {
                return;
            }

            // Both response checks depend on whether the request's stored answer is empty.
            if (request.RespondedWithAnswer)
            {
                this.AuthenticatePersonalInfo(request.Question, request.Answer);
                return;
            }
            if (request.RespondedWithOneTimePasswordRequest)
            {
                // Choosing a one time password here leads to the personal info set prompt with
                // default questions, where the user can then request it.
                this.Enqueue(new PersonalInfoSetRequest(this.session.User, PersonalInfoQuestions.DefaultQuestions, null), new EventHandler(PersonalInfoSetRequestStatusChanged));
                return;
            }
            // A completed request with neither response fails the whole activity.
            this.Fail(new InvalidOperationException("Unhandled EnterPersonalInfoRequest response in LoginWorkflow"));
        }

    }

}
