using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Threading;
using com.ixveLor.ServiceModel;
using com.ixveLor.ServiceModel.Configuration;
using com.ixveLor.ServiceModel.Protocols;
using DorraBex.Offline.Application;
using DorraBex.Security;
using DorraBex.Security.Configuration;
using DorraBex.Security.Login.Workflow;
using DorraBex.Security.Principal;

namespace Enterprise.Tests
{
    /// <summary>
    /// The lender's services stand-in (stubs/LenderServices) for the tests that need it: at the address in the
    /// environment variable LENDER_SERVICES_URI, else https://localhost:7001/, where .ci/run starts it. Use() points
    /// the program at it and registers the service clients as the program's start does (ServiceManager.Initialize),
    /// for a using block; LogIn signs a user of its directory in through the program's login workflow.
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
        private static Hashtable programServices;

        /// <summary>
        /// Points the program at the stand-in with the service clients its start registers (ServiceManager.Initialize,
        /// run once a test run), in place of whatever other tests registered, until the returned scope is disposed.
        /// A stand-in factory a test left is dropped.
        /// </summary>
        public static IDisposable Use()
        {
            lock (Sync)
            {
                Hashtable before = Registrations();
                foreach (ServiceIdentifier id in before.Keys)
                    ServiceConfiguration.RemoveService(id);
                if (programServices == null)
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
                    try
                    {
                        UserContext.Initialise();
                    }
                    catch (System.Security.Policy.PolicyException)
                    {
                        // Mono fixes the domain's principal at the first read of a thread's principal, which an
                        // earlier test may have made: each test thread then gets its own below.
                    }
                    ServiceManager.Initialize();
                    programServices = Registrations();
                }
                else
                {
                    Register(programServices);
                    Handlers(true);
                }
                if (UserContext.Principal == null)
                    Thread.CurrentPrincipal = new NrPrincipal();
                ServiceConfiguration.ActiveFactory = null;
                return new Scope(before);
            }
        }

        /// <summary>ServiceManager's handlers of every SOAP call (the security header, the failure handling), which the
        /// tests' own protocol stand-ins must not meet: added while a scope lasts.</summary>
        private static void Handlers(bool add)
        {
            foreach (string name in new[] { "Initialize", "Failed" })
            {
                EventInfo handlerEvent = typeof(WebClientProtocolHandler).GetEvent(name);
                Delegate handler = Delegate.CreateDelegate(handlerEvent.EventHandlerType,
                    typeof(ServiceManager).GetMethod(name == "Initialize" ? "InitializeSoapCall" : "SoapCallFailed", BindingFlags.Static | BindingFlags.NonPublic));
                handlerEvent.RemoveEventHandler(WebClientProtocolHandler.Default, handler);
                if (add)
                    handlerEvent.AddEventHandler(WebClientProtocolHandler.Default, handler);
            }
        }

        private static Hashtable Registrations()
        {
            var services = new Hashtable();
            ServiceConfiguration.GetServices(services);
            return services;
        }

        private static void Register(Hashtable services)
        {
            foreach (ServiceIdentifier id in Registrations().Keys)
                ServiceConfiguration.RemoveService(id);
            foreach (DictionaryEntry service in services)
                ServiceConfiguration.AddService((ServiceIdentifier)service.Key, (Type)service.Value);
        }

        /// <summary>
        /// The "Security" collection's fixture (the tests that use the stand-in are in it): after the collection, the
        /// service registrations are those from before it, and ServiceManager's call handlers are gone, for the tests
        /// that register stand-ins of their own.
        /// </summary>
        public sealed class Restoration : IDisposable
        {
            private readonly Scope scope = new Scope(Registrations());

            public void Dispose()
            {
                scope.Dispose();
            }
        }

        private sealed class Scope : IDisposable
        {
            private readonly Hashtable before;

            public Scope(Hashtable before)
            {
                this.before = before;
            }

            public void Dispose()
            {
                lock (Sync)
                {
                    ServiceConfiguration.ActiveFactory = null;
                    Register(before);
                    Handlers(false);
                }
            }
        }

        /// <summary>A fresh folder for the offline credentials, as the program keeps them under the user folder.</summary>
        public static string UseOfflineFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "lender-" + Guid.NewGuid().ToString("N"));
            SecurityConfiguration.BaseOfflineDataPath = folder;
            return folder;
        }

        /// <summary>
        /// A fresh folder for the offline credentials (the program keeps them under the user folder); when disposed,
        /// the user is logged out (UserContext.Clear, as Logout does) and the folder deleted.
        /// </summary>
        public static IDisposable OfflineFolder()
        {
            return new OfflineFolderScope();
        }

        private sealed class OfflineFolderScope : IDisposable
        {
            private readonly string folder = UseOfflineFolder();

            public void Dispose()
            {
                UserContext.Clear();
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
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
