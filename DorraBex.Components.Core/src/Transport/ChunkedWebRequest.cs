using System;
using System.Net;

namespace DorraBex.Components.Core.Transport
{

    /// <summary>
    /// A Chunked WebRequest implementation which understands how to serve a Web Request
    /// for data encoded with the "chunked://" protocol.
    /// </summary>
    internal class ChunkedWebRequest : WebRequest
    {

        /// <summary>
        /// Constructs a <c>ChunkedWebRequest</c> for the given
        /// <paramref name="uri"/>.
        /// </summary>
        /// <param name="uri">the definition of the chunked request</param>
        /// <exception cref="ArgumentNullException">if the <paramref name="uri"/> is null</exception>
        /// <exception cref="ArgumentException">if the given <paramref name="uri"/> does not specify the 'chunked' scheme</exception>
        public ChunkedWebRequest(Uri uri)
        {

            if (uri == null)
            {
                throw new ArgumentNullException("uri");
            }

            if (!ChunkedUriParser.Chunked.Equals(uri.Scheme))
            {
                throw new ArgumentException(
                    string.Format("The supplied uri must have a scheme of '{0}' not '{1}'", ChunkedUriParser.Chunked,
                                  uri.Scheme));
            }

            // The query is not parsed here. Parsing happens when the response stream is requested.
            this.requestUri = uri;

        }

        /// <summary>
        /// Creates a <c>ChunkedWebResponse</c> object which will delivery the encoded data in a series of chunks.
        /// </summary>
        /// <returns>the response for the Web Request instruction</returns>
        /// <remarks>overridden from the WebRequest specified in the super method</remarks>
        public override WebResponse GetResponse()
        {
            // Each call returns a new response, and no data is fetched until GetResponseStream is
            // called.
            return new ChunkedWebResponse(this.requestUri);
        }

        /// <summary>
        /// The full web 'request URI' received by this Web Request implementation.
        /// </summary>
        /// <remarks>overridden from the WebRequest specification</remarks>
        public override Uri RequestUri
        {
            get { return this.requestUri; }
        }

        private readonly Uri requestUri;

    }
}
