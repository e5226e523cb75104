using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using com.ixveLor.ServiceModel.Configuration;
using DorraBex.Offline.Application;
using DorraBex.Security;
using DorraBex.Security.Configuration;
using DorraBex.Security.Login.Workflow;

namespace Enterprise.Tests
{
    /// <summary>
    /// The lender's services stand-in (stubs/LenderServices) for the tests that need it: at the address in the
    /// environment variable LENDER_SERVICES_URI, else https://localhost:7001/, where .ci/run starts it. Use() points
    /// the program at it and registers the service clients as the program's start does (ServiceManager.Initialize);
    /// LogIn signs a user of its directory in through the program's login workflow.
    /// </summary>
    public static class LenderServices
    {
        /// <summary>An ordinary user of the stand-in's directory (Data/Users/users.xml).</summary>
        public const string User = "jbroker";
        public const string Password = "broker2026";
        public static readonly IDictionary<string, string> Answers = new Dictionary<string, string> { { "Q001", "oakwood" }, { "Q002", "york" }, { "Q003", "turner" } };

        /// <summary>The firm's principal: a managerial user with subordinates (jbroker, cadmin).</summary>
        public const string Principal = "fprincipal";
        public const string PrincipalPassword = "principal2026";
        public static readonly IDictionary<string, string> PrincipalAnswers = new Dictionary<string, string> { { "Q001", "greenfield" }, { "Q002", "leeds" }, { "Q003", "hartley" } };

        public static readonly string Uri = Environment.GetEnvironmentVariable("LENDER_SERVICES_URI") is string uri && uri.Length > 0 ? uri : "https://localhost:7001/";

        private static readonly object Sync = new object();
        private static bool initialised;
        private static bool principalSet;

        /// <summary>Points the program at the stand-in, once a test run, and drops any stand-in factory a test left.</summary>
        public static void Use()
        {
            lock (Sync)
            {
                if (!initialised)
                {
                    if (ConfigurationManager.AppSettings["BaseRaldaroWebServiceUri"] != Uri)
                    {
                        // Mono builds AppSettings afresh from its loaded configuration at each read: the setting is
                        // changed there (the tests' App.config holds the address CI uses).
                        object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                        var configuration = (Configuration)system.GetType().GetField("cfg", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(system);
                        configuration.AppSettings.Settings.Remove("BaseRaldaroWebServiceUri");
                        configuration.AppSettings.Settings.Add("BaseRaldaroWebServiceUri", Uri);
                    }
                    if (!principalSet)
                        UserContext.Initialise();
                    principalSet = true;
                    ServiceManager.Initialize();
                    initialised = true;
                }
            }
            ServiceConfiguration.ActiveFactory = null;
        }

        /// <summary>A fresh folder for the offline credentials, as the program keeps them under the user folder.</summary>
        public static string UseOfflineFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "lender-" + Guid.NewGuid().ToString("N"));
            SecurityConfiguration.BaseOfflineDataPath = folder;
            return folder;
        }

        /// <summary>
        /// Signs in through the program's login workflow as its logon page does: user name and password, then the
        /// memorable answer asked. Each prompt is answered once; a second prompt of the same kind (the program's
        /// refusal, asking again) ends the attempt. The result holds whether the login completed and the failures the
        /// workflow reported. Call Use() first (a test may then put a factory of its own in place, as for offline).
        /// </summary>
        public static LoginResult LogIn(string user, string password, IDictionary<string, string> answers)
        {
            var prompts = new Prompts();
            var result = new LoginResult();
            using (var workflow = new LoginWorkflow(prompts))
            {
                workflow.LoginComplete += (sender, e) => result.Completed = true;
                workflow.Start();
                bool passwordGiven = false, answerGiven = false;
                while (!result.Completed && prompts.Pending.Count > 0)
                {
                    IWorkflowActivity prompt = prompts.Pending.Dequeue();
                    if (prompt is RequestUserPassword login && !passwordGiven)
                    {
                        passwordGiven = true;
                        login.RespondWithUserPassword(user, password);
                    }
                    else if (prompt is PersonalInfoRequest question && !answerGiven)
                    {
                        answerGiven = true;
                        result.Question = question.Question;
                        question.RespondWithAnswer(answers.TryGetValue(question.Question, out string answer) ? answer : "not my answer");
                    }
                    else
                    {
                        result.AskedAgain = prompt;
                        break;
                    }
                }
                result.Failures.AddRange(prompts.Failures);
            }
            return result;
        }

        public sealed class LoginResult
        {
            public bool Completed;
            public string Question;
            public IWorkflowActivity AskedAgain;
            public readonly List<Exception> Failures = new List<Exception>();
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
