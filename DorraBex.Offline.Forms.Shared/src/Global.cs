using DorraBex.RemoteServices;

namespace DorraBex.Offline.Forms.Shared
{
    public static class Global
    {
        /// <summary>
        /// Maps a web service address written against "localhost/..." onto the lender's configured
        /// base address (BaseRaldaroWebServiceUri, else the built-in localhost one): the service's
        /// file name is kept, the scheme, host and folder come from the base.
        /// </summary>
        public static string MapWSAUrl(string localUrl)
        {
            string baseUri = WebServiceUriConfiguration.BaseRaldaroWebServiceUri ?? "http://localhost:7001/";
            if (!baseUri.EndsWith("/")) baseUri += "/";
            return baseUri + localUrl.Substring(localUrl.LastIndexOf('/') + 1);
        }
    }
}
