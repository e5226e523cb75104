using System;
using System.IO;
using System.Net;
using com.ixveLor.ServiceModel;

namespace DorraBex.Components.Core.Transport
{

    /// <summary>
    /// The Web Response implementation for 'chunked://' scheme web requests.
    /// </summary>
    internal class ChunkedWebResponse : WebResponse
    {

        /// <summary>
        /// Constructs a <c>ChunkedWebResponse</c> for the supplied <paramref name="uri"/>,
        /// which must be a valid chunked-response reference.
        /// </summary>
        /// <param name="uri">the definition of the data to retrieve</param>
        /// <exception cref="ArgumentNullException">if the supplied <paramref name="uri"/> is null</exception>
        /// <exception cref="ArgumentException">if the given <paramref name="uri"/> does not specify the 'chunked' scheme</exception>
        internal ChunkedWebResponse(Uri uri)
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

            this.requestUri = uri;

        }

        /// <summary>
        /// Retrieves the data associated with the Web Request, as a Stream to read
        /// chunks from managed by the data source implementation for that data.
        /// </summary>
        /// <returns>the data chunk stream</returns>
        /// <exception cref="Exception">if the data definition is malformed or a data source cannot be created</exception>
        /// <remarks>overridden method from WebResponse</remarks>
        public override Stream GetResponseStream()
        {

            // The URI is parsed again here, so a malformed URI surfaces as its captured validation
            // error.
            var parser = new ChunkedUriParser(this.requestUri);

            if (!parser.IsValid)
            {
                throw parser.Error;
            }

            var serviceLocator = ServiceClientFactory.Factory;
            // The data type from the query selects which data source client is created. If the
            // result is not a BaseChunkedDataSource, source is null.
            var source = serviceLocator.CreateServiceClient(parser.DataType, typeof(BaseChunkedDataSource)) as BaseChunkedDataSource;
            // Init must run before the stream is built, because ChunkedStream sizes its buffer
            // from the source's ChunkSize.
            source?.Init(this.requestUri, parser.ChunkSize, parser.DataSize);

            // A null source throws ArgumentNullException here.
            return new ChunkedStream(source);

        }

        private readonly Uri requestUri;

    }
}
