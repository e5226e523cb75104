using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Registration;
using DorraBex.Offline.Registration;
using DorraBex.Offline.UserData;
using DorraBex.Registration.Core;
using DorraBex.Registration.Core.Requests;
using DorraBex.Security;
using DorraBex.Security.Authentication;
using DorraBex.Security.Login.Workflow;
using DorraBex.Security.Policy;
using Xunit;
using UserInfo = DorraBex.Registration.Core.Requests.UserInfo;

namespace Enterprise.Tests.Registration
{
    /// <summary>
    /// Register, Change Details and User Rights through the program's registration service (DorraBex.Offline.Registration) and user service
    /// (DorraBex.Security) against the lender's services stand-in: the firm's principal registers a subordinate, who signs in with
    /// the one-time password and sets new credentials; the subordinate changes its details and password; the
    /// principal disables it. Each test registers a subordinate of its own, so the directory's fixed users stay as
    /// they are.
    /// </summary>
    [Collection("Security")]
    public class UserAdministrationTests : IDisposable
    {
        /// <summary>The principal of the directory's second firm, whose subordinates these tests register.</summary>
        private const string Principal = "hprincipal", PrincipalPassword = "harbour2026";
        private static readonly IDictionary<string, string> PrincipalAnswers = new Dictionary<string, string> { { "Q001", "westgate" }, { "Q002", "hull" }, { "Q003", "fisher" } };
        private const string Questions = "Q001 Q002 Q003";
        private static readonly string[] NewAnswers = { "parkview", "derby", "walker" };
        private readonly IDisposable services;
        private readonly string folder;

        public UserAdministrationTests()
        {
            services = LenderServices.Use();
            folder = LenderServices.UseOfflineFolder();
            UserContext.Clear();
            // As the program's start registers it (the forms and the current user reach it through the locator).
            DorraBex.Utilities.ServiceLocation.ServiceLocator.Instance.Register<IRegistrationService>(new RegistrationService());
        }

        public void Dispose()
        {
            UserContext.Clear();
            DorraBex.Utilities.ServiceLocation.ServiceLocator.Instance.Register<IRegistrationService>(null);
            services.Dispose();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void Register_GivesAUserNameAndOneTimePassword_WithWhichTheSubordinateSetsNewCredentialsAndSignsIn()
        {
            RegistrationResults registered = RegisterSubordinate(out string forename);

            Assert.StartsWith(forename.Substring(0, 1).ToLowerInvariant() + "newman", registered.NewUsername);
            Assert.False(string.IsNullOrEmpty(registered.OneTimePassword));
            Assert.Contains(registered.NewUsername, Assert.IsType<SupervisorInfo>(new RegistrationService().GetUserInformation(true)).Subordinates.Select(s => s.Username));

            UserContext.Clear();
            Assert.True(FirstLogin(registered, "first2027x"));
            Assert.True(LenderServices.LogIn(registered.NewUsername, "first2027x", Answers()).Completed);
            Assert.False(LenderServices.LogIn(registered.NewUsername, registered.OneTimePassword, Answers()).Completed);
        }

        [Fact]
        public void ChangeDetails_UpdatesTheDetailsAndEmailChoice_AndTheNewPasswordIsTheOneThatSignsIn()
        {
            RegistrationResults registered = RegisterSubordinate(out string _);
            UserContext.Clear();
            Assert.True(FirstLogin(registered, "first2027x"));
            Assert.True(LenderServices.LogIn(registered.NewUsername, "first2027x", Answers()).Completed);

            var service = new RegistrationService();
            DorraBex.Registration.Core.UserInfo current = service.GetUserInformation(true);
            Assert.True(current.HasPermission(UserPermission.ReceiveSubordinateCaseEmails));
            UpdateRequest update = UpdateRequest.CreateFrom(current);
            update.Surname = "Newman-Hart";
            update.EmailAddress = "changed@example.org";
            service.UpdatePersonalInfo(update);
            service.UpdateAbilities(UserContext.CurrentUsername, current.Permissions.Where(p => p != UserPermission.ReceiveSubordinateCaseEmails).ToList());
            Assert.Throws<PolicyCheckException>(() => new UserService().ChangePassword("first2027x"));
            new UserService().ChangePassword("second2027x");

            DorraBex.Registration.Core.UserInfo after = service.GetUserInformation(true);
            Assert.Equal("Newman-Hart", after.Surname);
            Assert.Equal("changed@example.org", after.EmailAddress);
            Assert.False(after.HasPermission(UserPermission.ReceiveSubordinateCaseEmails));
            UserContext.Clear();
            Assert.False(LenderServices.LogIn(registered.NewUsername, "first2027x", Answers()).Completed);
            Assert.True(LenderServices.LogIn(registered.NewUsername, "second2027x", Answers()).Completed);
        }

        [Fact]
        public void UserRights_DisablingASubordinate_StopsItSigningIn()
        {
            RegistrationResults registered = RegisterSubordinate(out string _);
            UserContext.Clear();
            Assert.True(FirstLogin(registered, "first2027x"));

            UserContext.Clear();
            Assert.True(LenderServices.LogIn(Principal, PrincipalPassword, PrincipalAnswers).Completed);
            var service = new RegistrationService();
            SubordinateUser subordinate = Assert.IsType<SupervisorInfo>(service.GetUserInformation(true)).GetSubordinate(registered.NewUsername);
            Assert.True(subordinate.IsActive);
            service.ToggleUserActive(registered.NewUsername);
            Assert.False(Assert.IsType<SupervisorInfo>(service.GetUserInformation(true)).GetSubordinate(registered.NewUsername).IsActive);

            UserContext.Clear();
            LenderServices.LoginResult refused = LenderServices.LogIn(registered.NewUsername, "first2027x", Answers());
            Assert.False(refused.Completed);
            Assert.Equal(AuthenticationExceptionStatus.AccountInactive, Assert.IsType<AuthenticationException>(Assert.Single(refused.Failures)).Status);
        }

        /// <summary>
        /// The lender's answers, as RegistrationService reads them: a second registration of the same person is
        /// refused as already registered, a firm registration that is not the principal's as an IMPI mismatch, an
        /// unknown administrator as not found; and what the client refuses before asking (an administrator, a BDM,
        /// an intermediary registering an intermediary) as permission denied.
        /// </summary>
        [Fact]
        public void Register_RefusalsBecomeTheRegistrationResults()
        {
            RegisterSubordinate(out string forename);
            var service = new RegistrationService();
            RegistrationRequest again = Request(Role.Intermediary, forename);
            Assert.Equal(RegistrationResult.Registered, Assert.Throws<RegistrationException>(() => service.AddUser(again)).Result);

            RegistrationRequest otherFirm = Request(Role.Intermediary, forename + "x");
            otherFirm.ImpiInfo.Identifier = 999999;
            Assert.Equal(RegistrationResult.IMPIMismatch, Assert.Throws<RegistrationException>(() => service.AddUser(otherFirm)).Result);

            RegistrationRequest unknownAdmin = Request(Role.Administrator, forename);
            unknownAdmin.ImpiInfo = null;
            unknownAdmin.ExistingUsername = "nosuchadmin";
            unknownAdmin.Permissions = new List<UserPermission> { UserPermission.SubmitDecisionInPrinciple };
            Assert.Equal(RegistrationResult.CannotFind, Assert.Throws<RegistrationException>(() => service.AddUser(unknownAdmin)).Result);

            Assert.Equal(RegistrationResult.PermissionDenied, Assert.Throws<RegistrationException>(() => service.AddUser(Request(Role.BDM, forename))).Result);

            UserContext.Clear();
            Assert.True(LenderServices.LogIn(LenderServices.User, LenderServices.Password, LenderServices.Answers).Completed);
            Assert.IsType<IntermediaryInfo>(service.GetUserInformation(true));
            Assert.Equal(RegistrationResult.PermissionDenied, Assert.Throws<RegistrationException>(() => service.AddUser(Request(Role.Intermediary, forename))).Result);
            Assert.Equal(RegistrationResult.PermissionDenied, Assert.Throws<RegistrationException>(() => service.AddUser(Request(Role.Supervisor, forename))).Result);
        }

        /// <summary>
        /// Change Details checks the current password against the offline store the online login wrote: the third
        /// wrong one logs the user out (the form's LogOutUsr, which the menu task joins to the logout).
        /// </summary>
        [Fact]
        public void ChangeDetails_ThirdWrongCurrentPassword_LogsTheUserOut()
        {
            Assert.True(LenderServices.LogIn(LenderServices.Principal, LenderServices.PrincipalPassword, LenderServices.PrincipalAnswers).Completed);
            new RegistrationService().GetUserInformation(true);
            // The audit's enumerations, as the program's start builds them (the failure is audited).
            lock (typeof(DorraBex.Offline.Auditing.AuditEnumBuilder))
            {
                if (DorraBex.Offline.Auditing.AuditEnumBuilder.Module.GetType("DorraBex.Offline.Auditing.AuditEventTypes") == null)
                    DorraBex.Offline.Auditing.AuditEnumBuilder.BuildEnumerations(new DorraBex.Offline.Storage.StorageManager().GetConfigData(DorraBex.Offline.Storage.StorageManager.AUDITING_ENUMS_KEY));
            }
            using (var frame = new Form { IsMdiContainer = true })
            using (var form = new ChangeDetails(frame))
            using (var closer = new Timer { Interval = 100 })
            {
                int logouts = 0;
                form.LogOutUsr += (sender, e) => logouts++;
                // The failure's message box is modal: closed as soon as it shows.
                closer.Tick += (sender, e) =>
                {
                    foreach (Form open in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                        open.Close();
                };
                closer.Start();
                SetField(form, "tbCurrentPassword", "notmypassword");
                for (int attempt = 1; attempt <= 3; attempt++)
                {
                    Assert.Equal(0, logouts);
                    typeof(ChangeDetails).GetMethod("btnUpdate_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
                }
                Assert.Equal(1, logouts);

                // The right password is accepted (and a try is not lost on it).
                SetField(form, "tbCurrentPassword", LenderServices.PrincipalPassword);
                Assert.True((bool)typeof(ChangeDetails).GetMethod("ValidateCurrentPassword", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { false }));
            }
        }

        private static void SetField(Form form, string name, string text)
        {
            ((Control)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Text = text;
        }

        /// <summary>The lender's Supervisor is the firm's principal, the role the User Rights menu is for.</summary>
        [Fact]
        public void ThePrincipalIsABrokerPrincipal_AndItsSubordinatesAreNot()
        {
            Assert.True(LenderServices.LogIn(LenderServices.Principal, LenderServices.PrincipalPassword, LenderServices.PrincipalAnswers).Completed);
            new RegistrationService().GetUserInformation(true);
            Assert.Equal(UserRole.BrokerPrincipal, UserManager.ObsoleteCurrentUser.usrRole);

            UserContext.Clear();
            Assert.True(LenderServices.LogIn(LenderServices.User, LenderServices.Password, LenderServices.Answers).Completed);
            new RegistrationService().GetUserInformation(true);
            Assert.Equal(UserRole.Intermediary, UserManager.ObsoleteCurrentUser.usrRole);
        }

        /// <summary>Signs the second firm's principal in and registers a new intermediary of the firm (a name of its own).</summary>
        private static RegistrationResults RegisterSubordinate(out string forename)
        {
            Assert.True(LenderServices.LogIn(Principal, PrincipalPassword, PrincipalAnswers).Completed);
            Assert.IsType<SupervisorInfo>(new RegistrationService().GetUserInformation(true));
            forename = "T" + Guid.NewGuid().ToString("N").Where(char.IsLetter).Take(6).Aggregate(string.Empty, (s, c) => s + c);
            return new RegistrationService().AddUser(Request(Role.Intermediary, forename));
        }

        private static RegistrationRequest Request(Role role, string forename)
        {
            return new RegistrationRequest
            {
                UserRole = role,
                UserInfo = new UserInfo { Title = Title.Mr, Forename = forename, Surname = "Newman", DateOfBirth = new DateTime(1985, 6, 15), EmailAddress = "new@example.org" },
                ImpiInfo = new ImpiInfo { Identifier = 407733, PostCode = "HU1-2AA" },
                Permissions = new List<UserPermission> { UserPermission.ReceiveSubordinateCaseEmails, UserPermission.SubmitDecisionInPrinciple, UserPermission.SubmitKeyFeaturesIllustration },
            };
        }

        private static IDictionary<string, string> Answers()
        {
            return Questions.Split(' ').Zip(NewAnswers, (q, a) => new { q, a }).ToDictionary(x => x.q, x => x.a);
        }

        /// <summary>
        /// The first sign-in through the program's login workflow: the one-time password, then the new password and
        /// memorable answers the workflow asks for; true when it asks for the password again (the change was made).
        /// </summary>
        private static bool FirstLogin(RegistrationResults registered, string newPassword)
        {
            var prompts = new Prompts();
            using (var workflow = new LoginWorkflow(prompts))
            {
                workflow.Start();
                bool passwordGiven = false, credentialsGiven = false;
                while (prompts.Pending.Count > 0)
                {
                    IWorkflowActivity prompt = prompts.Pending.Dequeue();
                    if (prompt is RequestUserPassword login && !passwordGiven)
                    {
                        passwordGiven = true;
                        login.RespondWithUserPassword(registered.NewUsername, registered.OneTimePassword);
                    }
                    else if (prompt is NewPasswordAndPersonalInfoRequest credentials && !credentialsGiven)
                    {
                        credentialsGiven = true;
                        IDictionary<string, string> answers = Answers();
                        credentials.RespondWithPasswordAndPersonalInfo(newPassword, credentials.Questions.Select(q => answers[q]).ToList());
                    }
                    else
                    {
                        return credentialsGiven && prompts.Failures.Count == 0 && prompt is RequestUserPassword;
                    }
                }
            }
            return false;
        }

        private sealed class Prompts : IWorkflowActivityHandler
        {
            public readonly Queue<IWorkflowActivity> Pending = new Queue<IWorkflowActivity>();
            public readonly List<Exception> Failures = new List<Exception>();

            public void Handle(IWorkflowActivity activity)
            {
                if (activity is OperationFailedNotification failure)
                    Failures.Add(failure.Exception);
                else
                    Pending.Enqueue(activity);
            }
        }
    }
}
