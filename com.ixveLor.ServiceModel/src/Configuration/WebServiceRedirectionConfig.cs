/*
 * Maps application-relative request paths to redirect URIs and carries an optional timeout
 * override; a child instance can start as a copy of a parent's settings. Keys are normalized to
 * lower case with a leading slash both when stored and when a request URI is looked up, so the two
 * sides compare equal.
 */
using System;
using System.Collections;
using System.Web;

namespace com.ixveLor.ServiceModel.Configuration
{
    public class WebServiceRedirectionConfig
    {
        private Hashtable redirections = System.Collections.Hashtable.Synchronized(new Hashtable());

        private int? _timeoutOverride = new int?();

        /// <summary>
        /// The child gets its own table filled with the parent's entries, so later additions or
        /// removals on either side do not show up on the other.
        /// </summary>
        public WebServiceRedirectionConfig(WebServiceRedirectionConfig parent)
        {
            if (parent != null)
            {
                foreach (DictionaryEntry redirection in parent.redirections)
                {
                    redirections.Add(redirection.Key, redirection.Value);
                }
                _timeoutOverride = parent._timeoutOverride;
            }
        }

        /// <summary>
        /// For example "Svc/Quote.asmx" becomes "/svc/quote.asmx".
        /// </summary>
        private string GetPathKey(string absolutePath)
        {
            absolutePath = absolutePath.ToLower();
            if (!absolutePath.StartsWith("/"))
            {
                absolutePath = "/" + absolutePath;
            }
            return absolutePath;
        }

        public void AddRedirection(string absolutePath, Uri redirectUri)
        {
            if (absolutePath == null)
            {
                throw new ArgumentNullException("absolutePath");
            }
            if (redirectUri == null)
            {
                throw new ArgumentNullException("redirectUri");
            }
            redirections[GetPathKey(absolutePath)] = redirectUri;
        }

        public void RemoveRedirection(string absolutePath)
        {
            redirections.Remove(GetPathKey(absolutePath));
        }

        public Uri GetRedirection(Uri uri)
        {
            HttpContext current = HttpContext.Current;
            if (current == null)
            {
                throw new InvalidOperationException("No current HttpContext.");
            }
            // Both paths are mapped to physical paths, and a request outside the application root,
            // or the root itself, has no redirection. E.g. with root c:\site and a request mapping
            // to c:\site\Svc\Quote.asmx, the key becomes /svc/quote.asmx.
            string rootPath = current.Server.MapPath("~").ToLower();
            string pathKey = current.Server.MapPath(uri.AbsolutePath).ToLower();
            if ((!pathKey.StartsWith(rootPath) || (pathKey.Length == rootPath.Length)))
            {
                return null;
            }
            pathKey = pathKey.Substring(rootPath.Length).Replace('\\', '/');
            if (!pathKey.StartsWith("/"))
            {
                pathKey = "/" + pathKey;
            }
            Uri redirection =
                (Uri)redirections[pathKey];
            if (redirection == null)
            {
                return null;
            }
            UriBuilder builder = new UriBuilder(redirection);
            // Uri.Query includes the leading '?', which is removed because the UriBuilder.Query
            // setter adds its own. The request's query then replaces any query on the redirect
            // target.
            string query = uri.Query;
            if (query.StartsWith("?"))
            {
                if (query.Length > 1)
                {
                    query = query.Substring(1);
                }
                else
                {
                    query = string.Empty;
                }
            }
            builder.Query = query;
            return builder.Uri;
        }

        public void SetTimeoutOverride(int milliseconds)
        {
            this._timeoutOverride = new int?(milliseconds);

        }

        /// <summary>
        /// A null result means no value was set on this instance or copied from its parent.
        /// </summary>
        public int? GetTimeoutOverride()
        {
            return this._timeoutOverride;
        }
    }
}
