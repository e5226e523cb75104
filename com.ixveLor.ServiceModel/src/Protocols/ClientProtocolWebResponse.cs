/*
 * Built by ClientProtocolWebRequest around the inner response, together with the decoding flags
 * chosen on the request. Most members pass through to the inner response; GetResponseStream is
 * where decoding is set up, and choosing a decoder also changes what Headers and ContentLength
 * report afterwards. The flags are serialized as an int next to the inner response.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.GZip;
using com.ixveLor.Net;

namespace com.ixveLor.ServiceModel.Protocols
{
    /// <summary>
    /// Wraps a WebResponse and, when allowed, unpacks a gzip or deflate body while the stream is being read.
    /// </summary>
    [Serializable]
    public class ClientProtocolWebResponse : WebResponse, ISerializable
    {
        internal ClientProtocolWebResponse(WebResponse response, ContentEncodings decodeMethods) {
			if( response == null ) {
				throw new ArgumentNullException( "response" );
			}

			mInnerResponse = response;
			mDecodeMethods = decodeMethods;
		}

        protected ClientProtocolWebResponse(SerializationInfo info, StreamingContext context) {
			if( info == null ) {
				throw new ArgumentNullException( "info" );
			}

			mInnerResponse = (WebResponse) info.GetValue( "Response", typeof( WebResponse ) );
            mDecodeMethods = (ContentEncodings) info.GetInt32("DecompressionMethod");
		}
  
        public WebResponse InnerResponse {
			get {
				return( mInnerResponse );
			}
		}

        
        public override void Close() {
            mInnerResponse.Close();
        }

        
        public override long ContentLength {
            get {
				// mContentLength starts at -2, meaning no decompressing stream has been created,
				// so the inner length is reported; once one is created the decoded length is
				// unknown and -1 is returned instead.
				if( mContentLength == -1 ) {
					return( mContentLength );
				}
 
               return( mInnerResponse.ContentLength );
            }

            set {
                base.ContentLength = value;
            }
        }

        
        public override string ContentType {
            get {
                return( mInnerResponse.ContentType );
            }

            set {
                base.ContentType = value;
            }
        }

		private Stream WrapResponseStream( Stream responseStream ) {
			// Decompression happens only when gzip (deflate) decoding is enabled and the
			// Content-Encoding header mentions gzip (deflate).
			if( mDecodeMethods != 0 ) {
				string contentEncoding = Headers["Content-Encoding"];
				// gzip is tested first, so when both flags are set and the header names both
				// encodings the body is treated as gzip. IndexOf here is case-sensitive: "gzip"
				// matches but "GZIP" does not.
				if( contentEncoding != null && ( mDecodeMethods & ContentEncodings.GZip ) != 0 && contentEncoding.IndexOf( "gzip" ) != -1 ) {
					// Removing the header from the inner response's collection keeps later readers
					// of Headers from treating the already decoded stream as still compressed.
					Headers.Remove( "Content-Encoding" );

					mContentLength = -1;
					responseStream = new GZipInputStream( responseStream );
				}
				else if( contentEncoding != null && ( mDecodeMethods & ContentEncodings.Deflate ) != 0 && contentEncoding.IndexOf( "deflate" ) != -1 ) {
					Headers.Remove( "Content-Encoding" );
					mContentLength = -1;
					// Deflate bodies go through SharpZipLib's InflaterInputStream; the header and
					// length are cleared the same way as for gzip.
					responseStream = new InflaterInputStream( responseStream );
				}
			}
			
			return( responseStream );
		}

        public override Stream GetResponseStream() {
            return WrapResponseStream(mInnerResponse.GetResponseStream());
        }
        
        public override System.Net.WebHeaderCollection Headers {
            get {
                return( mInnerResponse.Headers );
            }
        }

        
        public override Uri ResponseUri {
            get {
                return( mInnerResponse.ResponseUri );
            }
        }

        [SecurityPermission( SecurityAction.Demand, SerializationFormatter=true )]
        protected override void GetObjectData(SerializationInfo info, StreamingContext context) {
 			info.AddValue( "Response", mInnerResponse );
            info.AddValue("DecompressionMethod", (int)mDecodeMethods);
       }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {
            GetObjectData( info, context );
        }

		private WebResponse mInnerResponse;
		private ContentEncodings mDecodeMethods;

		/// <summary>
		/// -2 is the initial sentinel and -1 is set by WrapResponseStream when it substitutes a
		/// decompressing stream. The field is not serialized, so a deserialized response starts
		/// again at -2.
		/// </summary>
		int mContentLength = -2;
    }
}
