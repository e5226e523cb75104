using System;
using com.ixveLor.ServiceModel;
using com.ixveLor.ServiceModel.Configuration;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.ServiceLocation;

namespace DorraBex.RemoteServices
{
    /// <summary>
    /// Exposes the communication methods (based on generated web service proxies)
    /// </summary>
    public static class RemoteServices
    {
        #region Fields
        /// <summary>
        /// The logical system context for the mock services
        /// </summary>
        public static string MockServiceContext = "MockServices";

        /// <summary>
        /// Defines the key for the system options setting for default timeouts
        /// </summary>
        private const string TimeoutKey = "RemoteServices.DefaultTimeout";

        /// <summary>
        /// The default timeout for all web service calls in milliseconds
        /// </summary>
        private static int _defaultTimeout = 30000;
        #endregion

        #region Methods

        /// <summary>
        /// Initialises all generic web service configuration
        /// </summary>
        public static void Initialise()
        {
            // Read system configuration
            _defaultTimeout = SystemOptions.TryGet<int>(TimeoutKey, _defaultTimeout);

            // Each registration maps an interface to its WSE proxy type and the endpoint address
            // from configuration; the address is validated here, so a bad or non-https setting
            // throws during Initialise, not on first call.
            var serviceType = typeof(DorraBex.RemoteServices.IntermediaryPlatform.IIMEDSAPService);
            var serviceImplType = typeof(DorraBex.RemoteServices.IntermediaryPlatform.IMEDSAPServiceWse);
            // The base and override URIs are re-read from app settings on every property access,
            // so the value used is whatever configuration holds when Initialise runs.
            var serviceUri = WebServiceUriConfiguration.IntermediaryPlatform;
            RegisterService(serviceType, serviceImplType, serviceUri);

            serviceType = typeof(DorraBex.RemoteServices.Numbers.INumbersService);
            serviceImplType = typeof(DorraBex.RemoteServices.Numbers.NumbersServiceWse);
            serviceUri = WebServiceUriConfiguration.NumbersService;
            RegisterService(serviceType, serviceImplType, serviceUri);

            serviceType = typeof(DorraBex.RemoteServices.FormSubmission.IFormSubmission);
            serviceImplType = typeof(DorraBex.RemoteServices.FormSubmission.FormSubmissionWse);
            serviceUri = WebServiceUriConfiguration.ServiceUriFormSubmission;
            RegisterService(serviceType, serviceImplType, serviceUri);

            serviceType = typeof (DorraBex.RemoteServices.VersionFilter.IFiltersService);
            serviceImplType = typeof (DorraBex.RemoteServices.VersionFilter.FiltersServiceWse);
            serviceUri = WebServiceUriConfiguration.VersionFilterURL;
            RegisterService(serviceType, serviceImplType, serviceUri);
        }

        /// <summary>
        /// Call this method to initialise mock services registration
        /// </summary>
        public static void InitialiseMockServices()
        {
            // Each mock is registered only if its "Mock.<interface name>" option is true, e.g.
            // "Mock.INumbersService"; the interfaces not listed here always use the real proxy.
            RegisterMockService<IntermediaryPlatform.IIMEDSAPService>(
                new Mocks.MockImedsapService());
            RegisterMockService<Numbers.INumbersService>(
                new Mocks.MockNumbersService());
        }

        /// <summary>
        /// Given the web service interface type it returns the actual typed instance for the
        /// service proxy.
        /// Instead of hard-wiring the instantiation, this method bases its decision for the actual
        /// concrete class based on instruction registered with the system.
        /// </summary>
        /// <typeparam name="T">the web service interface type</typeparam>
        /// <returns>the actual proxy instance</returns>
        public static T GetService<T>()
        {
            // Mocks live in the separate MockServiceContext, so a registered mock takes precedence
            // over the configured proxy for the same interface.
            T service = ServiceLocator.Instance.Resolve<T>(MockServiceContext);

            // A null result means no mock was registered for T, and a real proxy is built from the
            // registration made in Initialise.
            if (service != null)
                return service;
            else
                return (T) ServiceClientFactory.Factory.CreateServiceClient(string.Empty, typeof(T));
        }

        /// <summary>
        /// Checks that the specified uri has the correct format and scheme and protocol.
        /// <para>For security concerns, all web service endpoints must be over https.</para>
        /// </summary>
        /// <param name="serviceUri">a web service uri (or partial)</param>
        /// <returns>the validated uri as a string</returns>
        /// <exception cref="System.Configuration.ConfigurationException">uri is invalid or doesn't use https</exception>
        /// <exception cref="ArgumentNullException"><c>null</c> passed as a uri</exception>
        public static string ValidateServiceUri(string serviceUri)
        {
            Uri uriTarget;

            // RelativeOrAbsolute lets a string without a scheme pass parsing; the scheme check
            // below is what rejects it.
            if (Uri.TryCreate(serviceUri, UriKind.RelativeOrAbsolute, out uriTarget) == false)
            {
                throw new System.Configuration.ConfigurationException(string.Format("\"{0}\" is not a valid uri", serviceUri));
            }

            // Only https is accepted, so the http default in WebServiceUriConfiguration.GetUri
            // passes only when configuration supplies an https base or an absolute https override.
            if (uriTarget.Scheme != Uri.UriSchemeHttps)
            {
                throw new System.Configuration.ConfigurationException(string.Format("\"{0:s}\" must use the https protocol", serviceUri));
            }

            // Returns the parsed form, which may differ in text from the input, e.g. a host-only
            // URI gains a trailing "/".
            return uriTarget.ToString();
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// This method configure the service for use in the .NET infrastructure.
        /// </summary>
        /// <param name="webIfaceType">The type for the service web iface type.</param>
        /// <param name="webImplType">The type from the service web impl type, example WSE.</param>
        /// <param name="webUri">The web uri for the web service.</param>
        private static void RegisterService(Type webIfaceType, Type webImplType, string webUri)
        {
            // The empty-string identifier matches the one GetService passes to
            // CreateServiceClient; both must agree or resolution finds no registration.
            ServiceConfiguration.AddService(new ServiceIdentifier(string.Empty, webIfaceType), webImplType);

            // Settings start from the shared default configuration and override only Url and
            // Timeout, with the timeout in milliseconds.
            ServiceConfiguration.Web.Add(webImplType,
                new WebConfiguration(ServiceConfiguration.Web.Default)
                    {Url = ValidateServiceUri(webUri), Timeout = _defaultTimeout});
        }

        /// <summary>
        /// Registers the given mock service with the service locator when it is enabled in the system options
        /// </summary>
        /// <param name="mockService">Mocks service object for testing</param>
        /// <typeparam name="T">The variable type that this object will be stored under</typeparam>
        private static void RegisterMockService<T>(T mockService)
        {
	        // A missing option reads as false, so mocks stay off unless explicitly enabled.
            if (SystemOptions.TryGet("Mock." + typeof(T).Name, false))
            {
                // A second registration under the same interface and context replaces or adds
                // according to the locator's rules, so call InitialiseMockServices once.
                ServiceLocator.Instance.Register<T>(MockServiceContext, mockService);
            }
        }
        #endregion
    }
}
