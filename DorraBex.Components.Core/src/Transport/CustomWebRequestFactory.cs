/*
 * Builds web requests for the chunked scheme through one lazily created shared instance. A URI
 * must be non-null, use that scheme and hold valid chunked query data before a ChunkedWebRequest
 * is returned.
 */
using System;
using System.Net;

namespace DorraBex.Components.Core.Transport
{
    internal class CustomWebRequestFactory : IWebRequestCreate
    {
        private static CustomWebRequestFactory instance;
        private static readonly object token = new object();

        private CustomWebRequestFactory()
        {
        }

        public static CustomWebRequestFactory GetInstance()
        {
            // The lock ensures that concurrent first callers all receive the same single instance.
            lock (token)
            {
                if (instance == null)
                {
                    instance = new CustomWebRequestFactory();
                }
            }
            return instance;
        }

        public WebRequest Create(Uri uri)
        {
            if (uri == null)
            {
                throw new ArgumentException("URI for the request must not be null", "uri");
            }

            var scheme = uri.Scheme;

            if (scheme != ChunkedUriParser.Chunked)
            {
                throw new ArgumentException(
                    string.Format(
                        "URI contains an unrecognised scheme: {0}",
                        uri.Scheme),
                    "uri");
            }

            // Parsing here makes bad query data fail when the request is created, not later when
            // the response stream is read.
            var parser = new ChunkedUriParser(uri);
            if (!parser.IsValid)
            {
                throw parser.Error;
            }
            return new ChunkedWebRequest(uri);
        }
    }
}
