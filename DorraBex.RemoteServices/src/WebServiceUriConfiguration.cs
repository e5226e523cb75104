/*
 * Builds endpoint addresses for the remote web services from application settings. Each property
 * reads one optional per-service setting and passes it to GetUri, along with the shared base
 * address and a fixed default file name. GetUri then picks an absolute override, a relative
 * override joined to the base, or the base plus the default name. Settings are read again on every
 * property access; nothing is cached.
 */
using System.Configuration;

namespace DorraBex.RemoteServices
{
    public static class WebServiceUriConfiguration
    {
        /// <summary>
        /// Returns null both when the setting is absent and when it holds only whitespace, so
        /// GetUri falls back to its built-in host in either case; otherwise the trimmed value is
        /// returned.
        /// </summary>
        public static string BaseRaldaroWebServiceUri
        {
            get
            {
                string baseUri = ConfigurationManager.AppSettings.Get("BaseRaldaroWebServiceUri");
                if (baseUri != null)
                {
                    baseUri = baseUri.Trim();
                    if (baseUri.Length == 0) baseUri = null; // use default
                }
                return baseUri;
            }
        }

        public static string ServiceUriComponentUpdate
        {
            get
            {
                // Distinct from ComponentUpdateServiceURL below: this property uses
                // ComponentUpdateService.asmx and the key ComponentUpdateWebServiceURL, while the
                // later one uses ComponentUpdates.asmx and ComponentUpdateServiceURL.
                return GetUri(BaseRaldaroWebServiceUri, "ComponentUpdateService.asmx",
                              ConfigurationManager.AppSettings["ComponentUpdateWebServiceURL"]);
            }
        }

         public static string ServiceUriApplicationUpdater
        {
            get
            {
                return GetUri(BaseRaldaroWebServiceUri, "ApplicationUpdater.asmx",
                              ConfigurationManager.AppSettings["ApplicationUpdaterWebServiceURL"]);
            }
        }

        public static string ServiceUriUpdateManager
        {
            get
            {
                return GetUri(BaseRaldaroWebServiceUri, "UpdateService.asmx", ConfigurationManager.AppSettings["UpdateManagerWebServiceURL"]);
            }
        }

        public static string ServiceUriAuthentication
        {
            get
            {
                return GetUri(BaseRaldaroWebServiceUri, "Authentication.asmx", ConfigurationManager.AppSettings["AuthenticationWebServiceURL"]);
            }
        }

        public static string ServiceUriTimeStamp
        {
            get
            {
                return GetUri(BaseRaldaroWebServiceUri, "TimeStamp.asmx", ConfigurationManager.AppSettings["TimeStampWebServiceURL"]);
            }
        }

        public static string ServiceUriUser
        {
            get
            {
                return GetUri(BaseRaldaroWebServiceUri, "User.asmx", ConfigurationManager.AppSettings["UserWebServiceURL"]);
            }
        }
        public static string ServiceUriMessageBroker
        {
            get{return GetUri(BaseRaldaroWebServiceUri, "MessageBroker.asmx", ConfigurationManager.AppSettings.Get("MessageBrokerServiceURL"));}
        }


        public static string ComponentUpdateServiceURL
        {
            get{return GetUri(BaseRaldaroWebServiceUri, "ComponentUpdates.asmx", ConfigurationManager.AppSettings.Get("ComponentUpdateServiceURL"));}
        }

        public static string ServiceUriProduct
        {
            get
            {
                return GetUri(BaseRaldaroWebServiceUri, "ProductService.asmx", ConfigurationManager.AppSettings["ProductWebServiceURL"]);
            }
        }

        /// <summary>
        /// RemoteServices.Initialise passes this, IntermediaryPlatform, NumbersService and
        /// ServiceUriFormSubmission through ValidateServiceUri, which throws ConfigurationException
        /// unless the result uses https, so the http default fails unless a setting supplies an
        /// https base or override.
        /// </summary>
        public static string VersionFilterURL
        {
	        get { return GetUri(BaseRaldaroWebServiceUri, "FiltersService.asmx", ConfigurationManager.AppSettings.Get("VersionFilterURL"));}
        }

        public static string ServiceUriAddress
        {
            get
            {
                return GetUri(BaseRaldaroWebServiceUri, "AddressService.asmx",
                              ConfigurationManager.AppSettings.Get("AddressServiceWebServiceURL")); 
            }
        }

        public static string ServiceUriAuditInfo
        {
            get
            {
                return GetUri(BaseRaldaroWebServiceUri, "AuditInfo.asmx",
                               ConfigurationManager.AppSettings.Get("AuditWebServiceURL"));
            }
        }

        public static string ServiceUriFormSubmission
        {
            get
            {
                return GetUri(BaseRaldaroWebServiceUri, "FormSubmission.asmx",
                              ConfigurationManager.AppSettings.Get("FormSubmissionWebServiceURL")); 
            }
        }

        public static string ServiceUriMessage
        {
            get
            {
                return GetUri(BaseRaldaroWebServiceUri, "MessageService.asmx",
                              ConfigurationManager.AppSettings.Get("MessageServiceWebServiceURL")); 
            }
        }

        public static string ServiceUriRegistration
        {
            get
            {
                return GetUri(BaseRaldaroWebServiceUri, "RegistrationService.asmx",
                              ConfigurationManager.AppSettings.Get("RegistrationWebServiceURL")); 
            }
        }

        public static string IntermediaryPlatform
        {
            get
            {
                return GetUri(BaseRaldaroWebServiceUri, "IntermediaryPlatform.asmx",
                              ConfigurationManager.AppSettings.Get("IntermediaryPlatformURL"));
            }
        }

        public static string NumbersService
        {
            get
            {
                return GetUri(BaseRaldaroWebServiceUri, "NumbersService.asmx",
                              ConfigurationManager.AppSettings.Get("NumbersServiceURL"));
            }
        }

        public static string ServiceUriSystemProfiling
        {
            get
            {
                return GetUri(BaseRaldaroWebServiceUri, "SystemProfiling.asmx",
                              ConfigurationManager.AppSettings.Get("SystemProfilingWebServiceURL"));
            }
        }

        /// <summary>
        /// A non-empty override replaces serviceName, and the default name is used only when the
        /// override is null or empty. Example: with base "A", override "/x.asmx" gives "A/x.asmx",
        /// because the slash added to the base and the one stripped from the override leave one
        /// separator.
        /// </summary>
        private static string GetUri(string baseUri, string serviceName, string overrideUri)
        {
            // A null base means the setting was missing or blank; the property never returns an
            // empty string, so only null needs handling here.
            if (baseUri == null) baseUri = "http://localhost:7001/";
            // Ensures one trailing slash so a relative path joins cleanly; a base already ending
            // in "/" is left unchanged.
            if (!baseUri.EndsWith("/")) baseUri += "/";

            if (overrideUri != null && overrideUri.Length > 0)
            {
                // Any override containing a scheme separator is returned untouched and ignores the
                // base entirely.
                if (overrideUri.IndexOf("://") != -1) return overrideUri; // absolute uri, return it
                // Only the first leading slash is removed, since the base already ends with one.
                if (overrideUri[0] == '/' && overrideUri.Length > 1)
                {
                    // ensure no "//" in path
                    overrideUri = overrideUri.Substring(1, overrideUri.Length - 1);
                }
                // overide uri is relative, translate it with baseUri
                return baseUri + overrideUri;
            }

            // generate standard raldaro path for this service
            return baseUri + serviceName;
        }
    }
}
