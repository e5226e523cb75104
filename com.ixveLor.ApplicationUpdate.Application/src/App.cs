/*
 * Runs as a separate updater process. Main checks four arguments: the client assembly path, the
 * application domain, a Base64 serialised principal and the base web service URL. It stores the
 * URL so every service address is built from it, puts the principal on the current thread, and
 * then chooses an updater, either the server's latest or a local one. UpdaterSerivceManager
 * registers three web services and hooks per-call handlers that add a legacy auth header or a WSE
 * security policy and that decide on retries. WebServiceUriConfiguration builds each address from
 * the base URL plus an optional app setting. The process then waits in a message loop until an
 * updater event ends it through Environment.Exit with code 0 (done), 1 (restart needed) or 3
 * (failed).
 */
using com.ixveLor.ApplicationUpdate.Common;
using com.ixveLor.ApplicationUpdate.Common.WebServices;
using com.ixveLor.Net;
using com.ixveLor.ServiceModel;
using com.ixveLor.ServiceModel.Configuration;
using com.ixveLor.ServiceModel.Protocols;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Principal;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared.UpdateService;
using DorraBex.Security;
using DorraBex.Security.Authentication;
using DorraBex.Security.Authentication.WebServices;
using DorraBex.Security.Principal;
using DorraBex.Security.WebServices;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.Logging;

namespace com.ixveLor.ApplicationUpdate.Application
{
    public class CysaLix
    {
        [STAThread]
        public static int Main(string[] args)
        {
            try
            {
                Logging.Log.Info("Application Updater Application started");

                // Any count other than four throws ArgumentException, so the user sees the message
                // box and Main returns the initial -1.
                if (args.Length != 4)
                {
                    throw new ArgumentException(args.Length.ToString() + " arguments entered, 4 expected");
                }

                ValidateArg(args[0], "Client assembly path");
                ValidateArg(args[1], "Client application domain");
                ValidateArg(args[2], "Client principal");
                ValidateArg(args[3], "Base WS Url");

                // This is set before Update calls UpdaterSerivceManager.Initialize because
                // Initialize reads the derived service URIs. Set afterwards, they would already
                // have come from the app setting or the localhost default.
                WebServiceUriConfiguration.BaseRaldaroWebServiceUri = args[3];
                // The instance is held in a static field. The constructor decodes the principal,
                // so bad Base64 throws FormatException here, and the general catch below only logs
                // it.
                raldaroAppUpdater = new CysaLix(args[0], args[1], args[2]);
                raldaroAppUpdater.Update();
            }
            catch (ArgumentException ex)
            {
                // Any ArgumentException that reaches here, including those from the count check
                // and ValidateArg, gives a generic message box, with the details going to the log
                // and stderr.
                System.Windows.Forms.MessageBox.Show("Invalid arguments. Please ensure the DorraBex Online client is running", "", MessageBoxButtons.OK, MessageBoxIcon.None);
                Logging.Log.Error(ex.Message, ex);
                Console.Error.WriteLine(ex.ToString());
            }
            catch (Exception ex)
            {
                // Other failures are only logged, and Main returns whatever returnCode holds,
                // normally still -1.
                Logging.Log.Error(ex);
            }

            // UpdateComplete and UpdateFailed end the process with Environment.Exit, so on those
            // paths this return is never reached and the exit code comes from the handler.
            return returnCode;
        }

        public CysaLix(string assemblyFilePath, string appDomain, string base64Principal)
        {
            assemblyPath = assemblyFilePath;
            applicationDomain = appDomain;
            // The principal is placed on the thread before Update runs, so the code that builds
            // usernames and tokens for later web calls on this thread can use it.
            System.Threading.Thread.CurrentPrincipal = DeserializePrincipal(base64Principal);
        }

        private IPrincipal DeserializePrincipal(string base64Principal)
        {
            // The argument is a Base64 encoded serialised stream, and decoding errors surface here
            // as FormatException before any deserialisation starts.
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(Convert.FromBase64String(base64Principal)))
            {
                BinaryFormatter bf = new BinaryFormatter(null, new System.Runtime.Serialization.StreamingContext(System.Runtime.Serialization.StreamingContextStates.CrossProcess));
                // Only the types of the principal the application passes (ApplicationUpdateHelper.SerializePrincipal).
                bf.Binder = new AllowedTypesBinder(typeof(NrPrincipal), typeof(NrIdentity), typeof(NrIdentityType), typeof(SecurityTicket),
                    typeof(TicketFlags), typeof(ClientTicketData), typeof(TimeStampAuthenticator),
                    typeof(List<object>), typeof(Dictionary<string, object>), typeof(Dictionary<string, string>),
                    typeof(KeyValuePair<string, object>), typeof(KeyValuePair<string, string>), EqualityComparer<string>.Default.GetType());
                // The cast throws InvalidCastException if the root object of the stream is not an
                // IPrincipal.
                return (IPrincipal)bf.Deserialize(ms);
            }
        }

        public void Update()
        {
            Logging.Log.Info("Entered application updater exe");

            // This must run before any web call, because it registers the service types, their
            // URLs and the call handlers.
            UpdaterSerivceManager.Initialize();
           
            // The client assembly is loaded only to read its name, which is later passed to the
            // facade's Update.
            AssemblyName assemblyName = Assembly.LoadFrom(assemblyPath).GetName();
            AssemblyDescriptionCollection assemblyCollection = AssemblyDescriptionFactory.CreateCollection(applicationDomain);

            // The server is asked only when IsOnline holds; && short-circuits, so offline runs
            // make no web call. Both an offline run and a "no update required" reply fall through
            // to the local updater.
            if (IsOnline() == true && ApplicationUpdaterWebServiceAdapter.Instance.UpdateRequired(AssemblyDescriptionCollection.ToArray(assemblyCollection)) == true)
            {
                Logging.Log.Info("Getting latest updater");
                _updaterFacade = GetLatestUpdater(assemblyCollection);
                
            }
            else
            {
                Logging.Log.Info("Getting local updater");
                _updaterFacade = GetLocalUpdater(assemblyCollection);
            }

            Logging.Log.Info("Updating client");

            // The handlers are attached before Update starts, so events raised during that call
            // are not missed.
            _updaterFacade.UpdateStarted += new EventHandler(UpdateStarted);
            _updaterFacade.UpdateComplete += new EventHandler(UpdateComplete);
            _updaterFacade.UpdateFailed += new EventHandler(UpdateFailed);
            _updaterFacade.Update(assemblyName);

            // Run with no form keeps the main thread pumping messages; the update handlers end the
            // process, so "Finished" is logged only if the loop ends some other way.
            System.Windows.Forms.Application.Run();
            Logging.Log.Info("Finished");
        }

        /// <summary>
        /// The two builders differ only in the flag passed to Create: true asks for the latest
        /// updater, false for the local one.
        /// </summary>
        private IUpdaterFacade GetLatestUpdater(AssemblyDescriptionCollection assemblyCollection)
        {
            _facadeBuilder = new UpdaterFacadeBuilder();
            return _facadeBuilder.Create(true, assemblyCollection);
        }

        private IUpdaterFacade GetLocalUpdater(AssemblyDescriptionCollection assemblyCollection) 
        {
            _facadeBuilder = new UpdaterFacadeBuilder();
            return _facadeBuilder.Create(false, assemblyCollection);
        }

        private void UpdateStarted(object sender, EventArgs e)
        {
            Logging.Log.Info("Application Updated Started");
        }

        private void UpdateComplete(object sender, EventArgs e)
        {
            Logging.Log.Info("Application Updater Completed");
            // The facade's RestartRequired picks code 1, meaning the client must restart, over 0.
            if (_updaterFacade.RestartRequired)
            {
                returnCode = 1;
            }
            else
            {
                returnCode = 0;
            }
            
			// Under Mono, Application.Exit from the update thread (or before the message loop
			// starts) does not end the main thread's message loop: the process ends with the code.
			Environment.Exit(returnCode);
        }

        private void UpdateFailed(object sender, EventArgs e)
        {
            Logging.Log.Info("Application Updated Failed");
            // Code 3 marks an update that failed; -1 is left for failures that happen before any
            // updater runs.
            returnCode = 3;
			Environment.Exit(returnCode);
        }

        private void Restart(object sender, EventArgs e)
        {
            Logging.Log.Info("Application Updater Restart");
        }

        private bool IsOnline()
        {
            // Online requires both that the network is available and that the manager is not in
            // offline mode; if either fails, the result is false.
            if (NetworkApplicationManager.IsNetworkAvailable == true && NetworkApplicationManager.IsOffline == false)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private IUpdaterFacade _updaterFacade;
        private UpdaterFacadeBuilder _facadeBuilder;
        /// <summary>
        /// returnCode is static because the static Main returns it while the instance event
        /// handlers set it; -1 means no outcome has been reached.
        /// </summary>
        private static int returnCode = -1;
        private static CysaLix raldaroAppUpdater;
        private string assemblyPath;
        private string applicationDomain;   

        private static void ValidateArg(string value, string key)
        {
            // Null and empty values fail the check, but whitespace-only values pass.
            if (value == null || value.Length == 0)
            {
                throw new ArgumentException(String.Format(
                    "{0} was null or empty", key));
            }

            Logging.Log.Info("Validated " + key);
        }
    }

    public class UpdaterSerivceManager
    {
        public static void Initialize()
        {
            // These defaults go into every WebConfiguration below, since each one is built from
            // ServiceConfiguration.Web.Default, so they must be set first.
            ServiceConfiguration.Web.Default.AutomaticDecompression = ContentEncodings.GzipOrDeflate;
            ServiceConfiguration.Web.Default.PreAuthenticate = true;
            // The user agent is the fixed application name, a slash and the executable version.
            ServiceConfiguration.Web.Default.UserAgent = String.Format("{0}/{1}", "BRITERIOApplication", AssemblyUtils.GetExecutableVersion());

            // Setup web service configuration for UpdateManager
            ServiceConfiguration.AddService(
                new ServiceIdentifier(String.Empty, typeof(IUpdateService)),
                typeof(UpdateService));

            // Setup web service configuration for UpdateManager
            WebConfiguration webConfiguration = new WebConfiguration(ServiceConfiguration.Web.Default);
            webConfiguration.Url = WebServiceUriConfiguration.ServiceUriUpdateManager;
            ServiceConfiguration.Web.Add(typeof(UpdateService), webConfiguration);

            // Setup web service configuration for ApplicationUpdater
            ServiceConfiguration.AddService(
                new ServiceIdentifier(String.Empty, typeof(com.ixveLor.ApplicationUpdate.Common.WebServices.IApplicationUpdater)),
                typeof(ApplicationUpdaterWse));

            webConfiguration = new WebConfiguration(ServiceConfiguration.Web.Default);
            webConfiguration.Url = WebServiceUriConfiguration.ServiceUriApplicationUpdater;
            // Only the application-updater service gets a timeout of 300000 ms (five minutes); the
            // other two keep the default's value.
            webConfiguration.Timeout = 300000;
            ServiceConfiguration.Web.Add(typeof(ApplicationUpdaterWse), webConfiguration);

            // Setup web service configuration for TimeStampService
            ServiceConfiguration.AddService(
                new ServiceIdentifier(String.Empty, typeof(ITimeStampService)),
                typeof(TimeStampServiceWse));

            webConfiguration = new WebConfiguration(ServiceConfiguration.Web.Default);
            webConfiguration.Url = WebServiceUriConfiguration.ServiceUriTimeStamp;
            ServiceConfiguration.Web.Add(typeof(TimeStampServiceWse), webConfiguration);
            // Wire up the web client protocol event handlers.
            WebClientProtocolHandler.Default.Initialize +=
                new WebClientProtocolEventHandler(InitializeWebServiceCall);

            // Initialize runs before each call to attach authentication, and Failed decides
            // whether a failed call is rethrown.
            WebClientProtocolHandler.Default.Failed +=
                new WebClientProtocolEventHandler(WebServiceCallFailed);
        }

        private static void InitializeWebServiceCall(object sender, WebClientProtocolEventArgs args)
        {
            // The cast assumes every call context is a SoapCallContext; any other type throws
            // InvalidCastException.
            SoapCallContext soapCallContext = (SoapCallContext)args.CallContext;
            if (IsSecuredCall(soapCallContext) == true)
            {
                // If a legacy AuthHeader could be filled in, no WSE policy is applied; if not, the
                // call falls back to the policy route.
                if (SetAuthHeader(soapCallContext) == true)
                {
                    return;
                }
                else
                {
                    IntializeWseServiceCall(soapCallContext);
                }
            }
        }

        private static void IntializeWseServiceCall(SoapCallContext soapCallContext)
        {
            // Only WSE client protocols can take a policy, so other protocols are left as they
            // are.
            WebServicesClientProtocol clientProtocol = soapCallContext.ClientProtocol as WebServicesClientProtocol;

            if (clientProtocol == null)
            {
                return;
            }

            // do not apply the security tokens to the timestamp Service. This is applied via a SOAP Header
            if (soapCallContext.ServiceClient is TimeStampServiceWse ||
                soapCallContext.ServiceClient is TimeStampService)
            {
                return;
            }

            // Create raldaro specific security token and add into the SoapHeaders
            Policy policy = new Policy();
            // The policy holds a single assertion, which adds the security token to the outgoing
            // SOAP headers.
            policy.Assertions.Add(new NrSecurityTokenAssertion());
            clientProtocol.SetPolicy(policy);
        }

        private static bool IsSecuredCall(CallContext callContext)
        {
            return true;
        }

        private static bool SetAuthHeader(SoapCallContext callContext)
        {
            bool requiresAuth = false;

            // Search for an AuthHeaderValue in the callContext headers (these are the headers that will be
            // sent to the webservice). If one is present we will have to build up an legacy AuthHeader object
            // to satisfy the web server.
            foreach (object headerKey in callContext.Headers.Keys)
            {
                // Keys are compared exactly and case-sensitively, and a key that is not a string
                // throws InvalidCastException.
                if ((string)headerKey == "AuthHeaderValue")
                {
                    requiresAuth = true;
                    break;
                }
            }

            if (requiresAuth == false)
            {
                return false;
            }

            // The AuthHeader type is looked up in the proxy's own namespace and assembly.
            Type serviceType = callContext.ClientProtocol.GetType();

            // create an instance of AuthHeader class for the current server
            Type t = Type.GetType(String.Format("{0:s}.{1:s}, {2:s}",
                serviceType.Namespace, "AuthHeader", serviceType.Assembly.GetName().Name), false);

            // For example, a proxy X.Svc in assembly A looks up "X.AuthHeader, A". Because
            // throwOnError is false, a missing type gives null and the legacy route is abandoned.
            if (t == null)
            {
                return false;
            }

            object header = Activator.CreateInstance(t);

            // populate the Properties or Fields of the object, whichever are present
            PropertyInfo userNameProperty = t.GetProperty("UserName");
            PropertyInfo passwordProperty = t.GetProperty("Password");

            // Properties are tried first and then public fields. Both members must exist in the
            // same form, or the method returns false so the caller uses the policy instead.
            if (userNameProperty != null && passwordProperty != null)
            {
                userNameProperty.SetValue(header, UserContext.CurrentUsername, null);
                // A new token is created for each call, paired with the current username.
                passwordProperty.SetValue(header, NrSecurityToken.CreateSecurityToken(), null);
            }
            else
            {
                FieldInfo userNameField = t.GetField("UserName");
                FieldInfo passwordField = t.GetField("Password");
                if (userNameField != null && passwordField != null)
                {
                    userNameField.SetValue(header, UserContext.CurrentUsername);
                    passwordField.SetValue(header, NrSecurityToken.CreateSecurityToken());
                }
                else
                {
                    // unable to find the object member - this is legacy auth header anyhow so go to other messaging
                    return false;
                }
            }

            // The filled object replaces the value under the existing key, so it is the header
            // that goes out with the call.
            callContext.Headers["AuthHeaderValue"] = header;

            return true;
        }

        private static void WebServiceCallFailed(object sender, WebClientProtocolEventArgs args)
        {
            bool allowRetryOnce = false;
            WebExceptionStatus status = (args.CallContext.FailureException as WebException).Status;
            switch (status)
            {
                case WebExceptionStatus.ReceiveFailure:
                case WebExceptionStatus.SendFailure:
                case WebExceptionStatus.ConnectionClosed:
                case WebExceptionStatus.Timeout:
                    // For the four transient statuses, a FailureCount of 0 to 2 makes the handler
                    // return without throwing. At 3, or for any other status, the failure is
                    // rethrown.
                    if (args.CallContext.FailureCount < 3)
                    {
                        allowRetryOnce = true;
                    }
                    break;
            }

            if (!allowRetryOnce)
            {
                // Throwing the stored exception object again resets its stack trace to this
                // handler.
                throw args.CallContext.FailureException;
            }
        }

        /// <summary>
        /// Walks the chain of inner exceptions and returns the first WebException with
        /// ProtocolError status, or null if there is none.
        /// </summary>
        private static System.Net.WebException FindProtocolException(Exception exception)
        {
            Exception ex = exception;
            for (; ex != null; ex = ex.InnerException)
            {
                System.Net.WebException webException = ex as System.Net.WebException;
                if (webException != null && webException.Status == System.Net.WebExceptionStatus.ProtocolError)
                {
                    return webException;
                }
            }

            return null;
        }
    }

    public sealed class WebServiceUriConfiguration
    {
        private WebServiceUriConfiguration()
        {
        }

        public static string BaseRaldaroWebServiceUri
        {
            get
            {
                // The location of the Base WebService URL is stored in the 
                // .config file by default and can be propagated to all 
                // processes and all subsequent child processes.
                // If required this value can be overridden using this property.
                if (baseRaldaroWebServiceUri != null)
                    return baseRaldaroWebServiceUri;

                // Double-checked: the first test skips the lock once a value is known. If the app
                // setting is absent, the field stays null, so every read locks and reads the
                // config again.
                lock (lockObject)
                {
                    if (baseRaldaroWebServiceUri != null)
                        return baseRaldaroWebServiceUri;

                    baseRaldaroWebServiceUri = ConfigurationManager.AppSettings["BaseRaldaroWebServiceUri"];

                    return baseRaldaroWebServiceUri;
                }
            }
            set
            {
                // The setter takes no lock. Setting null makes the next read fall back to the app
                // setting.
                baseRaldaroWebServiceUri = value;
            }
        }

        public static string ServiceUriComponentUpdate
        {
            get
            {
                return GetUri(
                    BaseRaldaroWebServiceUri,
                    "ComponentUpdateService.asmx",
                    ConfigurationManager.AppSettings["ComponentUpdateWebServiceURL"]);
            }
        }

        public static string ServiceUriApplicationUpdater
        {
            get
            {
                return GetUri(
                    BaseRaldaroWebServiceUri,
                    "ApplicationUpdater.asmx",
                    ConfigurationManager.AppSettings["ApplicationUpdaterWebServiceURL"]);
            }
        }

        public static string ServiceUriUpdateManager
        {
            get
            {
                return GetUri(
                    BaseRaldaroWebServiceUri,
                    "UpdateService.asmx",
                    ConfigurationManager.AppSettings["UpdateManagerWebServiceURL"]);
            }
        }

        public static string ServiceUriAuthentication
        {
            get
            {
                return GetUri(
                    BaseRaldaroWebServiceUri,
                    "Authentication.asmx",
                    ConfigurationManager.AppSettings["AuthenticationWebServiceURL"]);
            }
        }

        public static string ServiceUriTimeStamp
        {
            get
            {
                return GetUri(
                    BaseRaldaroWebServiceUri,
                    "TimeStamp.asmx",
                    ConfigurationManager.AppSettings["TimeStampWebServiceURL"]);
            }
        }

        public static string ServiceUriUser
        {
            get
            {
                return GetUri(
                    BaseRaldaroWebServiceUri,
                    "User.asmx",
                    ConfigurationManager.AppSettings["UserWebServiceURL"]);
            }
        }

        private static string GetUri(string baseUri, string serviceName, string overrideUri)
        {
            // With neither an explicit base nor a configured one, addresses point at a local
            // server on port 7001.
            if (baseUri == null)
            {
                // If none of the above are present, default the value to the standard localhost.
                baseUri = "http://localhost:7001/";
            }

            if (baseUri.EndsWith("/") == false)
            {
                baseUri += "/";
            }

            if (overrideUri != null && overrideUri.Length > 0)
            {
                // The using defined URI contains the no extra processing, return it as is
                if (overrideUri.IndexOf("://") != -1)
                {
                    // An override that contains a scheme separator is an absolute URL and ignores
                    // the base.
                    return overrideUri;
                }

                if (overrideUri[0] == '/' && overrideUri.Length > 1)
                {
                    overrideUri = overrideUri.Substring(1, overrideUri.Length - 1);
                }

                return baseUri + overrideUri;
            }

            return baseUri + serviceName;
        }

        /// <summary>
        /// This stays null until Main sets it or a read finds a value in config.
        /// </summary>
        private static string baseRaldaroWebServiceUri;
        private static object lockObject = new object();
    }
}
