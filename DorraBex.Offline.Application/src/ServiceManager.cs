/*
 * Wires up the client's SOAP web services and adjusts every outgoing call. Initialize maps each
 * service interface to a client type and builds a web configuration for it. Each configuration
 * starts from a shared default and gets a validated URL and a timeout. It then hooks two handlers
 * into the protocol handler. InitializeSoapCall runs before each call: on the first call only it
 * probes the time-stamp service and may switch on the failover host; it then rewrites the URL and
 * attaches either an auth header or a security-token policy. SoapCallFailed decides whether a
 * failed call is retried or its exception rethrown.
 */
using System;
using System.Configuration;
using System.Security.Authentication;
using System.Web.Services.Protocols;

using ConfigurationManager = System.Configuration.ConfigurationManager;

using com.ixveLor.Net;
using com.ixveLor.ServiceModel;
using com.ixveLor.ServiceModel.Configuration;
using com.ixveLor.ServiceModel.Protocols;
using com.ixveLor.Windows.Forms;

using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;

using DorraBex.Components;
using DorraBex.Components.Core;
using DorraBex.Offline.Auditing.AuditService;
using DorraBex.Offline.CaseTracking.MessageService;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.AddressService;
using DorraBex.Offline.Forms.Shared.UpdateService;
using DorraBex.Offline.Registration.RegistrationWebService;
using DorraBex.Offline.SystemProfiling.SystemProfilingService;
using DorraBex.Products.ProductService;
using DorraBex.RemoteServices;
using DorraBex.SecureMessaging.MessageBrokerService;
using DorraBex.Security;
using DorraBex.Security.Authentication.WebServices;
using DorraBex.Security.WebServices;
using DorraBex.Registration.Core.WsUserService;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.Logging;

namespace DorraBex.Offline.Application
{
	/// <summary>
	/// Static only; its state is shared by every service call in the process.
	/// </summary>
	public class ServiceManager
	{
		/// <summary>
		/// Set by the first InitializeSoapCall so that the time-stamp probe runs at most once per
		/// process.
		/// </summary>
		static bool m_firstSoapCallMade;

		/// <summary>
		/// App-settings key under which the host override is read in Initialize and written by
		/// SaveServerHostOverride.
		/// </summary>
		static readonly string ServerHostOverrideKey = "BRITERIOServerHostOverride";
		/// <summary>
		/// Raw override value as stored; the property getter trims it, but SaveServerHostOverride
		/// writes this untrimmed value.
		/// </summary>
		static string m_ServerHost = String.Empty;
		/// <summary>
		/// App-settings key for the failover host, read once in Initialize.
		/// </summary>
		static readonly string FailoverHostKey = "FailoverWebServiceHost";

		/// <summary>
		/// Getter strips trailing slashes, so a value of "server/" yields "server"; the setter maps
		/// null to an empty string.
		/// </summary>
		internal static string ServerHostOverride
		{
			get
			{
				return m_ServerHost == null ? string.Empty : m_ServerHost.TrimEnd('/');
			}
			set
			{
				m_ServerHost = value == null ? string.Empty : value;
			}
		}

		/// <summary>
		/// Writes the override to each of two config files, but only to the ones that exist; both
		/// paths are relative to the current working directory.
		/// </summary>
		internal static void SaveServerHostOverride()
		{
			// The file is made writable before the update so a read-only config file does not
			// block the write.
			string localConfigFile = "DalvaLor.exe.config";
			if (System.IO.File.Exists(localConfigFile))
			{
				FileUtils.SetWritable(localConfigFile);
				SystemOptions.UpdateConfigKey(localConfigFile, ServerHostOverrideKey, m_ServerHost);
			}

			// Same update for a config file two directories above the working directory.
			string globalConfigFile = "..\\..\\App.config";
			if (System.IO.File.Exists(globalConfigFile))
			{
				FileUtils.SetWritable(globalConfigFile);
				SystemOptions.UpdateConfigKey(globalConfigFile, ServerHostOverrideKey, m_ServerHost);
			}
		}

		/// <summary>
		/// Returns false, so ApplyHostOverrideOption hands every URI back unchanged and
		/// ServerHostOverride has no effect on call URLs.
		/// </summary>
		static bool IsHostOverrideOptionEnabled
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// When the option is on, an empty override or any exception while rebuilding the URI falls
		/// back to the original URI.
		/// </summary>
		static string ApplyHostOverrideOption(string uri)
		{
			if ( IsHostOverrideOptionEnabled )
			{
				try
				{
					string host = ServerHostOverride;
					if (host == null || host.Length == 0)
						return uri;
					return ChangeUriHost(uri, host);
				}
				catch
				{
					return uri;
				}
			}
			else
				return uri;
		}

		/// <summary>
		/// Reset to false in Initialize; only TestWebServicesAndSetFailoverEnable sets it to true,
		/// after a certificate failure.
		/// </summary>
		static bool FailoverOverrideEnabled { get; set; }

		static string FailoverHost { get; set; }

		/// <summary>
		/// Swaps the host only when failover is enabled and a failover host is configured; a host
		/// that cannot be parsed leaves the URI as it was.
		/// </summary>
		static string ApplyFailoverHostOverride(string uri)
		{
			if (FailoverOverrideEnabled)
			{
				try
				{
					if (string.IsNullOrEmpty(FailoverHost))
						return uri;
					return ChangeUriHost(uri, FailoverHost);
				}
				catch
				{
					return uri;
				}
			}
			else
				return uri;
		}

		/// <summary>
		/// Makes one time-stamp call and enables failover if that call fails with a certificate
		/// error; any other exception propagates to the caller.
		/// </summary>
		public static void TestWebServicesAndSetFailoverEnable()
		{
			try
			{
				AttemptTestWebServiceCall();
			}
			catch ( Exception ex )
			{
				// Only the exact three-level chain tested by IsCertificateError counts; other
				// failures are rethrown with their stack intact.
				if ( IsCertificateError(ex) )
				{
					FailoverOverrideEnabled = true;
				}
				else
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Matches a ClientProtocolException whose inner exception is a WebException, which in turn
		/// wraps an AuthenticationException; a chain nested in any other way does not match.
		/// </summary>
		static bool IsCertificateError(Exception ex)
		{
			return ex is ClientProtocolException
			       && ex.InnerException is System.Net.WebException
			       && ex.InnerException.InnerException is AuthenticationException;
		}

		/// <summary>
		/// The service client comes from the factory with an empty context, so the time-stamp
		/// configuration from Initialize must already be registered.
		/// </summary>
		static void AttemptTestWebServiceCall()
		{
			ITimeStampService timeStampService = (ITimeStampService)ServiceClientFactory.Factory.CreateServiceClient(string.Empty, typeof(ITimeStampService));
			Logging.Log.InfoFormat("Current Server Time is: {0}", timeStampService.getUTCTime());
		}

		/// <summary>
		/// Keeps the original path and query; only scheme, host and port come from the new host.
		/// Example: an https URI on port 8443 with new host "backup" keeps https and port 8443 and
		/// takes "backup" as its host.
		/// </summary>
		static string ChangeUriHost(string uri, string newHost)
		{
            UriBuilder b = new UriBuilder(uri);
			Uri result;
			// A value containing the scheme delimiter is parsed as a full URI, so its scheme and
			// port replace the original ones and its path is ignored.
			if ( newHost.Contains(Uri.SchemeDelimiter) )
			{
				// Full URI specified.
				result = new Uri(newHost);
			}
			else
			{
				// Just the host specified - keep the original scheme and port.
				result = new Uri(String.Format("{0:s}{1:s}{2:s}:{3:d}", b.Scheme, Uri.SchemeDelimiter, newHost, b.Port));
			}

			// These three assignments on the builder are the only parts taken from the parsed
			// result.
			b.Scheme = result.Scheme;
			b.Host = result.Host;
			b.Port = result.Port;
			return b.Uri.ToString();
		}

		/// <summary>
		/// Failover is applied first, and that URL is validated before the host override is applied
		/// on top of it.
		/// </summary>
		public static string ApplyUrlHostOverrides(string clientUrl)
		{
			string resultUrl = ApplyFailoverHostOverride(clientUrl);
			// The return value of the validation is discarded, so this step can only fail; it
			// cannot change the URL.
			ValidateServiceUri(resultUrl);

			resultUrl = ApplyHostOverrideOption(resultUrl);

			return resultUrl;
		}

		/// <summary>
		/// Rewrites the client URL in place on every call; applying the same host again gives the
		/// same URL, so repeated calls do not change it further.
		/// </summary>
		static void ApplyUrlHostOverrides(SoapHttpClientProtocol client)
		{
			client.Url = ApplyUrlHostOverrides(client.Url);
		}

		/// <summary>
		/// Must run before any service client is created; it registers the services, sets up their
		/// web configurations, hooks the call events and loads the host settings.
		/// </summary>
		public static void Initialize()
		{
			ServiceConfiguration.AddService(new ServiceIdentifier(string.Empty, typeof(IRegistrationWebService)), typeof(RegistrationWebService));
			ServiceConfiguration.AddService(new ServiceIdentifier(string.Empty, typeof(IUpdateService)), typeof(UpdateService));
			ServiceConfiguration.AddService(new ServiceIdentifier(string.Empty, typeof(IAddressService)), typeof(AddressService));
			ServiceConfiguration.AddService(new ServiceIdentifier(string.Empty, typeof(IMessageService)), typeof(MessageService));
			ServiceConfiguration.AddService(new ServiceIdentifier(string.Empty, typeof(IAuditInfo)), typeof(AuditInfo));
			ServiceConfiguration.AddService(new ServiceIdentifier(string.Empty, typeof(ISystemProfiling)), typeof(SystemProfilingWse));

			// The shared defaults are set before any per-service configuration is built from
			// Default.
			ServiceConfiguration.Web.Default.AutomaticDecompression = ContentEncodings.GZip;
		    ServiceConfiguration.Web.Default.PreAuthenticate = true;
            ServiceConfiguration.Web.Default.UserAgent = String.Format("{0}/{1}", "DalvaLor", AssemblyUtils.GetExecutableVersion());
			
			// The registration and message services get 180000 as their timeout; the other four
			// here keep the default's timeout.
			WebConfiguration WebConfigurationRegistration = CreateWebConfiguration(ServiceConfiguration.Web.Default, WebServiceUriConfiguration.ServiceUriRegistration);
			WebConfigurationRegistration.Timeout = 180000;
			ServiceConfiguration.Web.Add(typeof(RegistrationWebService), WebConfigurationRegistration);
			
			WebConfiguration WebConfigurationUpdateManager = CreateWebConfiguration(ServiceConfiguration.Web.Default, WebServiceUriConfiguration.ServiceUriUpdateManager);
			ServiceConfiguration.Web.Add(typeof(UpdateService), WebConfigurationUpdateManager);

			WebConfiguration WebConfigurationAddress = CreateWebConfiguration(ServiceConfiguration.Web.Default, WebServiceUriConfiguration.ServiceUriAddress);
			ServiceConfiguration.Web.Add(typeof(AddressService), WebConfigurationAddress);
			
			WebConfiguration WebConfigurationMessage = CreateWebConfiguration(ServiceConfiguration.Web.Default, WebServiceUriConfiguration.ServiceUriMessage);
			WebConfigurationMessage.Timeout = 180000;
			ServiceConfiguration.Web.Add(typeof(MessageService), WebConfigurationMessage);

			WebConfiguration WebConfigurationAudit = CreateWebConfiguration(ServiceConfiguration.Web.Default, WebServiceUriConfiguration.ServiceUriAuditInfo);
			ServiceConfiguration.Web.Add(typeof(AuditInfo), WebConfigurationAudit);
			
			WebConfiguration WebConfigurationProfiling = CreateWebConfiguration(ServiceConfiguration.Web.Default, WebServiceUriConfiguration.ServiceUriSystemProfiling);
			ServiceConfiguration.Web.Add(typeof(SystemProfilingWse), WebConfigurationProfiling);

			// Each helper registers one or more services with its own URL and timeout; the
			// time-stamp service must be among them because the first-call probe depends on it.
			AddComponentUpdateServiceConfiguration();
			AddNewComponentUpdateServiceConfiguration();
			AddApplicationUpdateComponentServiceConfiguration();
			AddTimestampServiceConfiguration();
			AddUserServiceConfiguration();
			AddAuthenticationServiceConfiguration();
			AddMessageBrokerServiceConfiguration();
			AddRegistrationUserServiceConfiguration();
			AddProductServiceConfiguration();

			// Called only after every service URL has gone through ValidateServiceUri.
			RemoteServices.RemoteServices.Initialise();

            // From here on, every SOAP call through the default handler passes through
            // InitializeSoapCall and, on failure, through SoapCallFailed.
            WebClientProtocolHandler.Default.Initialize += InitializeSoapCall;
            WebClientProtocolHandler.Default.Failed += SoapCallFailed;

			// A missing setting yields null, which the ServerHostOverride setter stores as an
			// empty string.
			ServerHostOverride = ConfigurationManager.AppSettings.Get(ServerHostOverrideKey);
			FailoverHost = ConfigurationManager.AppSettings.Get(FailoverHostKey);
			// Failover always starts off; only the first-call probe can enable it.
			FailoverOverrideEnabled = false;
		}

		/// <summary>
		/// Timeout 300000, the same as most other services; time-stamp calls use a shorter 30000.
		/// </summary>
		static void AddMessageBrokerServiceConfiguration()
		{
			ServiceConfiguration.AddService(new ServiceIdentifier(string.Empty, typeof(IMessageBrokerService)), typeof(MessageBrokerServiceWse));

			WebConfiguration Configuration = new WebConfiguration(ServiceConfiguration.Web.Default);
			Configuration.Url = ValidateServiceUri(WebServiceUriConfiguration.ServiceUriMessageBroker);
			Configuration.Timeout = 300000;

			ServiceConfiguration.Web.Add(typeof(MessageBrokerServiceWse), Configuration);
		}

		/// <summary>
		/// The short timeout keeps the first-call probe from holding up the first real call for
		/// long.
		/// </summary>
		static void AddTimestampServiceConfiguration()
		{
			ServiceConfiguration.AddService(new ServiceIdentifier(string.Empty, typeof(ITimeStampService)), typeof(TimeStampServiceWse));

			WebConfiguration webConfiguration = new WebConfiguration(ServiceConfiguration.Web.Default);
			webConfiguration.Url = ValidateServiceUri(WebServiceUriConfiguration.ServiceUriTimeStamp);
			webConfiguration.Timeout = 30000;

			ServiceConfiguration.Web.Add(typeof(TimeStampServiceWse), webConfiguration);
		}

		static void AddAuthenticationServiceConfiguration()
		{
			ServiceConfiguration.AddService(new ServiceIdentifier(string.Empty, typeof(IAuthenticationService)), typeof(AuthenticationServiceWse));

			WebConfiguration webConfiguration = new WebConfiguration(ServiceConfiguration.Web.Default);
			webConfiguration.Url = ValidateServiceUri(WebServiceUriConfiguration.ServiceUriAuthentication);
			webConfiguration.Timeout = 300000;

			ServiceConfiguration.Web.Add(typeof(AuthenticationServiceWse), webConfiguration);
		}

		static void AddUserServiceConfiguration()
		{
			ServiceConfiguration.AddService(new ServiceIdentifier(string.Empty, typeof(IWsUserService)), typeof(WsUserServiceWse));

			WebConfiguration webConfiguration = new WebConfiguration(ServiceConfiguration.Web.Default);
			webConfiguration.Url = ValidateServiceUri(WebServiceUriConfiguration.ServiceUriUser);
			webConfiguration.Timeout = 300000;

			ServiceConfiguration.Web.Add(typeof(WsUserServiceWse), webConfiguration);
		}

		/// <summary>
		/// Uses the IComponentUpdateService from the Forms.Shared namespace; a type of the same
		/// name in Components.Core is registered separately below.
		/// </summary>
		static void AddComponentUpdateServiceConfiguration()
		{
			Type serviceType = typeof(DorraBex.Offline.Forms.Shared.IComponentUpdateService);
			Type providerType = typeof(DorraBex.Offline.Forms.Shared.ComponentUpdateServiceWse);

			ServiceConfiguration.AddService(new ServiceIdentifier(string.Empty, serviceType), providerType);

			WebConfiguration webConfiguration = new WebConfiguration(ServiceConfiguration.Web.Default);
			webConfiguration.Url = ValidateServiceUri(WebServiceUriConfiguration.ServiceUriComponentUpdate);
			webConfiguration.Timeout = 300000;

			ServiceConfiguration.Web.Add(providerType, webConfiguration);
		}

		/// <summary>
		/// Registers a manager service and a core component update service; the core one is keyed
		/// by CoreServiceContext rather than an empty context.
		/// </summary>
		static void AddNewComponentUpdateServiceConfiguration()
		{
			ServiceConfiguration.AddService(new ServiceIdentifier(string.Empty, typeof(IComponentUpdateManager)), typeof(ComponentUpdateManager));
			// Only this service gets a web configuration here; ComponentUpdateManager is
			// registered without one.
			ServiceConfiguration.AddService(new ServiceIdentifier(Components.Core.ComponentUpdateService.CoreServiceContext, typeof(Components.Core.Service.IComponentUpdateService)), typeof(Components.Core.Service.ComponentUpdateServiceWse));

			WebConfiguration webConfiguration = new WebConfiguration(ServiceConfiguration.Web.Default);
			webConfiguration.Url = ValidateServiceUri(WebServiceUriConfiguration.ComponentUpdateServiceURL);
			webConfiguration.Timeout = 300000;

			ServiceConfiguration.Web.Add(typeof(Components.Core.Service.ComponentUpdateServiceWse), webConfiguration);

			// Runs after its web configuration has been added.
			Components.Core.ComponentUpdateService.Initialise();
		}

		static void AddApplicationUpdateComponentServiceConfiguration()
		{
			Type serviceType = typeof(com.ixveLor.ApplicationUpdate.Common.WebServices.IApplicationUpdater);
			Type providerType = typeof(com.ixveLor.ApplicationUpdate.Common.WebServices.ApplicationUpdaterWse);

			ServiceConfiguration.AddService(new ServiceIdentifier(string.Empty, serviceType), providerType);

			WebConfiguration webConfiguration = new WebConfiguration(ServiceConfiguration.Web.Default);
			webConfiguration.Url = ValidateServiceUri(WebServiceUriConfiguration.ServiceUriApplicationUpdater);
			webConfiguration.Timeout = 300000;

			ServiceConfiguration.Web.Add(providerType, webConfiguration);
		}

		static void AddRegistrationUserServiceConfiguration()
		{
			Type serviceType = typeof(DorraBex.Registration.Core.WsUserService.IWsUserService);
			Type providerType = typeof(DorraBex.Registration.Core.WsUserService.WsUserServiceWse);

			// This is registered under the "DorraBex.Offline.Registration" context. It shares the
			// user-service URL with the context-free IWsUserService registration, so the two do
			// not collide.
			ServiceConfiguration.AddService(new ServiceIdentifier("DorraBex.Offline.Registration", serviceType), providerType);

			WebConfiguration webConfiguration = new WebConfiguration(ServiceConfiguration.Web.Default);
			webConfiguration.Url = ValidateServiceUri(WebServiceUriConfiguration.ServiceUriUser);
			webConfiguration.Timeout = 300000;

			ServiceConfiguration.Web.Add(providerType, webConfiguration);
		}

		static void AddProductServiceConfiguration()
		{
			Type serviceType = typeof(DorraBex.Products.ProductService.IProductService);
			Type providerType = typeof(DorraBex.Products.ProductService.ProductServiceWse);

			ServiceConfiguration.AddService(new ServiceIdentifier(string.Empty, serviceType), providerType);

			WebConfiguration webConfiguration = new WebConfiguration(ServiceConfiguration.Web.Default);
			webConfiguration.Url = ValidateServiceUri(WebServiceUriConfiguration.ServiceUriProduct);
			webConfiguration.Timeout = 300000;

			ServiceConfiguration.Web.Add(providerType, webConfiguration);
		}

		/// <summary>
		/// Builds a child of the given parent configuration with a validated URL; callers set
		/// timeouts on the result afterwards.
		/// </summary>
		private static WebConfiguration CreateWebConfiguration(WebConfiguration parent, string serviceUrl)
		{
			WebConfiguration WebConfigurationRegistration = new WebConfiguration(parent);
			WebConfigurationRegistration.Url = ValidateServiceUri(serviceUrl);
			return WebConfigurationRegistration;
		}

		/// <summary>
		/// All service URLs go through this one call into RemoteServices.
		/// </summary>
		static string ValidateServiceUri(string serviceUri)
		{
			return RemoteServices.RemoteServices.ValidateServiceUri(serviceUri);
		}

		#region Service Call Events

        /// <summary>
        /// Order per call: the one-time failover probe, then the URL rewrite, then either the
        /// reflected auth header or the WSE policy, never both.
        /// </summary>
        static void InitializeSoapCall(object sender, EventArgs args)
		{
			if (m_firstSoapCallMade == false)
			{
				// The flag is set before the probe, so if the probe call passes through this
				// handler itself, it does not start another probe.
				m_firstSoapCallMade = true;
				TestWebServicesAndSetFailoverEnable();
			}

        	// Casts without checks: the handler assumes WebClientProtocolEventArgs carrying a
        	// SoapCallContext and throws InvalidCastException otherwise.
        	WebClientProtocolEventArgs webArgs = ((WebClientProtocolEventArgs)args);
            SoapCallContext callContext = (SoapCallContext)webArgs.CallContext;
            SoapHttpClientProtocol soapHttpClientProtocol = callContext.ClientProtocol as SoapHttpClientProtocol;
			if (soapHttpClientProtocol != null)
			{
				ApplyUrlHostOverrides(soapHttpClientProtocol);
			}
			// A successful auth header ends setup here, so such calls get no security-token
			// policy.
			if (SetAuthHeader(callContext))
			{
				return;
			}
			// Reached when there is no AuthHeaderValue slot or when the header could not be built.
			InitializeWseSoapCall(callContext);
		}

		/// <summary>
		/// Only WSE client protocols get a policy; other protocol types are left unchanged.
		/// </summary>
		static void InitializeWseSoapCall(SoapCallContext callContext)
		{
			if (callContext.ClientProtocol is WebServicesClientProtocol)
			{
				//The Authentication and timestamp service don't need passport attached to the soap envelope
				if (callContext.ServiceClient is AuthenticationServiceWse || callContext.ServiceClient is AuthenticationService) 
					return;
				// The time-stamp service is also exempt, so the first-call probe never needs a
				// security token.
				if (callContext.ServiceClient is TimeStampServiceWse || callContext.ServiceClient is TimeStampService)
					return;

				WebServicesClientProtocol client = (WebServicesClientProtocol)callContext.ClientProtocol;
				// A new policy with one token assertion is built and set on every call, replacing
				// whatever policy the client had.
				Policy policy = new Policy();
				policy.Assertions.Add(new NrSecurityTokenAssertion());

				client.SetPolicy(policy);
			}
		}

        /// <summary>
        /// Shows the proxy credential dialog; on OK the credentials go onto the global proxy so
        /// that later requests use them too, and true signals a retry.
        /// </summary>
        static bool HandleProxyAuthenticationRequired()
        {
            string username = string.Empty;
            string password = string.Empty;

            // Any result other than OK returns false and leaves the proxy credentials unchanged.
            if (ProxyAuthInput.Show(string.Empty, ref username, ref password) == System.Windows.Forms.DialogResult.OK )
            {
                System.Net.GlobalProxySelection.Select.Credentials = new System.Net.NetworkCredential(username, password);
                return true;
            }

            return false;
        }

		/// <summary>
		/// Fills an AuthHeader type found by naming convention with the current user and a fresh
		/// security token; returns false when it cannot, so the caller falls back to the WSE
		/// policy.
		/// </summary>
		static bool SetAuthHeader(SoapCallContext callContext)
		{
			bool result = false;

			// A linear scan of the header keys for an exact, case-sensitive match on the slot
			// name.
			foreach (string key in callContext.Headers.Keys)
			{
				if ( key == "AuthHeaderValue" )
				{
					result = true;
					break;
				}
			}

			// If there's no header present, there's nothing to do.
			if (!result)
				return false;

			//get type from class that is declaring the header. 
			Type clientProtocolType = callContext.ClientProtocol.GetType();
			// Looks for a type named AuthHeader in the same namespace and assembly as the client
			// protocol; throwOnError false makes a missing type return null.
			Type authHeaderType = Type.GetType(string.Format("{0:s}.{1:s}, {2:s}", clientProtocolType.Namespace, "AuthHeader", clientProtocolType.Assembly.GetName().Name), false);
			
			if (authHeaderType == null)
				return false;

			//Create instance of the header
			object hdr = Activator.CreateInstance(authHeaderType);

			//Apply our credentials to the header.
			System.Reflection.PropertyInfo userNameProp = authHeaderType.GetProperty("UserName");
			// Properties are tried first; both UserName and Password must exist, otherwise the
			// public fields of the same names are tried.
			System.Reflection.PropertyInfo passwordProp = authHeaderType.GetProperty("Password");

			if (userNameProp != null && passwordProp != null)
			{
				userNameProp.SetValue(hdr, UserContext.CurrentUsername, null);
				passwordProp.SetValue(hdr, NrSecurityToken.CreateSecurityToken(), null);
			}
			else
			{
				//Check for headers that expose fields instead of properties
				System.Reflection.FieldInfo userName = authHeaderType.GetField("UserName");
				System.Reflection.FieldInfo password = authHeaderType.GetField("Password");

				// Again both fields must exist; a header with only one of them is left for later
				// code to set.
				if (userName != null && password != null)
				{
					userName.SetValue(hdr, DorraBex.Security.UserContext.CurrentUsername);
					password.SetValue(hdr, NrSecurityToken.CreateSecurityToken());
				}
				//no match was found for the header - let it be set later.
				else
				{
					return false;
				}
			}

			//finally, add the header
			callContext.Headers["AuthHeaderValue"] = hdr;
			// The header object is stored under the same key that was searched for, so the
			// caller's existing slot is filled.
			return true;
		}

		/// <summary>
		/// Walks the inner-exception chain from the outside in and returns the first WebException
		/// with ProtocolError status; a null argument returns null.
		/// </summary>
		static System.Net.WebException FindProtocolException(Exception exception)
		{
			for (Exception e = exception; e != null; e = e.InnerException)
			{
				System.Net.WebException result = e as System.Net.WebException;
				if (result != null && result.Status == System.Net.WebExceptionStatus.ProtocolError)
				{
					return result;
				}
			}

			// Not found.
			return null;
		}

        /// <summary>
        /// Rethrows the failure unless the call qualifies for a retry; the retry cases are a proxy
        /// credential prompt that ends with OK, and certain connection errors.
        /// </summary>
        static void SoapCallFailed(object sender, EventArgs args)
		{
			bool retryCall = false;

            WebClientProtocolEventArgs webArgs = (WebClientProtocolEventArgs)args;
			// If the failure is not a WebException this is null, no retry case applies, and the
			// original exception is rethrown.
			System.Net.WebException webException = webArgs.CallContext.FailureException as System.Net.WebException;

			// A protocol error anywhere in the chain takes priority over the connection-status
			// checks below.
			System.Net.WebException protocolException = FindProtocolException(webException);
			if ( protocolException != null )
			{
				System.Net.HttpWebResponse httpResponse = protocolException.Response as System.Net.HttpWebResponse;

				// Only HTTP 407 leads to the credential prompt; cancelling it, or any other status
				// code, ends in a rethrow.
				if ( httpResponse != null && httpResponse.StatusCode == System.Net.HttpStatusCode.ProxyAuthenticationRequired
				     && HandleProxyAuthenticationRequired() )
				{
					retryCall = true;
				}
			}
			else if ( webException != null )
			{
                // Only the outer exception's status is checked here; other statuses, such as
                // timeouts or name resolution failures, are not retried.
                switch (webException.Status)
				{
					case System.Net.WebExceptionStatus.ConnectionClosed:
                    case System.Net.WebExceptionStatus.SendFailure:
                    case System.Net.WebExceptionStatus.ReceiveFailure:
                        // SubmitAIP is never retried; other methods are retried while FailureCount
                        // is 0 to 3, so a call whose count has reached 4 is rethrown.
                        if (webArgs.CallContext.MethodName != "SubmitAIP" && webArgs.CallContext.FailureCount < 4)
                        {
                            retryCall = true;
                        }
                        break;
				}
			}

            // Throwing from the handler is how the failure reaches the caller; returning normally
            // happens only when retryCall is true.
            if (!retryCall)
            {
                throw webArgs.CallContext.FailureException;
            }
        }

		#endregion
	}
}
