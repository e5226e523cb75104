using DorraBex.Utilities.ServiceLocation;
using com.ixveLor.ServiceModel;
using DorraBex.Registration.Core.WsUserService;

namespace DorraBex.Offline.Registration
{
	/// <summary>
	/// Provides access to registration services.
	/// </summary>
    public class RegistrationManager
    {
        /// <summary>
        /// Prevents instances of this class from being created.
        /// </summary>
        private RegistrationManager()
        {
        }

        /// <summary>
        /// Provides access to registration services.
        /// </summary>
        public static IRegistrationService RegistrationService
        {
            get
            {
                // Resolved from the locator on every access, so registration in the locator
                // decides whether instances are shared.
                return ServiceLocator.Instance.Resolve<IRegistrationService>();
            }
        }

		/// <summary>
		/// Gets an instance of the online user service for downloading
		/// user records.
		/// </summary>
		internal static IWsUserService UserWebService
		{
			get
			{
				// A new client is requested on every access, and the "as" cast yields null if the
				// factory returns another type.
				ServiceClientFactory factory = ServiceClientFactory.Factory;
				IWsUserService service = factory.CreateServiceClient(
					"DorraBex.Offline.Registration", typeof(IWsUserService)) as IWsUserService;

				return service;
			}
		}
	}
}
