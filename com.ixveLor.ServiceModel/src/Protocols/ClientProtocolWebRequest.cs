/*
 * Wraps any WebRequest and forwards each overridden member to it unchanged, except that responses
 * come back as ClientProtocolWebResponse objects carrying the AutomaticDecodings flags, so a gzip
 * or deflate body can be unpacked as the caller reads it. GetResponse and EndGetResponse both
 * apply this wrapping, while BeginGetResponse passes straight to the inner request.
 * AutomaticDecodings has to be set before the response is requested, because the flags are copied
 * into the response object at that moment.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Permissions;
using System.Runtime.Serialization;
using com.ixveLor.Net;

namespace com.ixveLor.ServiceModel.Protocols
{
    [Serializable]
    public class ClientProtocolWebRequest : WebRequest, ISerializable
    {
        /// <summary>
        /// WebRequest.Create picks the concrete request for the URI scheme, for example an
        /// HttpWebRequest for an http address, and this wrapper then delegates to that instance.
        /// </summary>
        public ClientProtocolWebRequest( Uri uri ) : this( WebRequest.Create( uri ) ) {
		}

		public ClientProtocolWebRequest(WebRequest request) {
			if( request == null ) {
				throw new ArgumentNullException( "request" );
			}

			mInnerRequest = request;
		}

        /// <summary>
        /// Restores only the inner request stored under "Request"; the decoding flags are not part
        /// of the serialized data, so a deserialized instance starts at value 0, which the response
        /// treats as no decoding.
        /// </summary>
        protected ClientProtocolWebRequest(SerializationInfo info, StreamingContext context) {
			if( info == null ) {
				throw new ArgumentNullException( "info" );
			}
			mInnerRequest = (WebRequest)info.GetValue( "Request", typeof( WebRequest ) );
		}

		public override string Method {
			get { 
				return( mInnerRequest.Method );
			}

			set {
				mInnerRequest.Method = value;
			}
		}

		public override Uri RequestUri {
			get {
				return( mInnerRequest.RequestUri );
			}
		}
		
        public override System.Net.WebHeaderCollection Headers {
            get {
                return( mInnerRequest.Headers );
            }

            set {
                mInnerRequest.Headers = value;
            }
        }

        
        public override long ContentLength {
            get {
                return( mInnerRequest.ContentLength );
            }

            set {
                mInnerRequest.ContentLength = value;
            }
        }

        
        public override string ContentType {
            get {
                return( mInnerRequest.ContentType );
            }

            set {
                mInnerRequest.ContentType = value;
            }
        }

        
        public override ICredentials Credentials {
            get {
                return( mInnerRequest.Credentials );
            }

            set {
                mInnerRequest.Credentials = value;
            }
        }

        
        public override bool PreAuthenticate {
            get {
                return( mInnerRequest.PreAuthenticate );
            }

            set {
                mInnerRequest.PreAuthenticate = value;
            }
        }

		/// <summary>
		/// Copied into each ClientProtocolWebResponse when it is created; changing it afterwards
		/// does not affect a response already returned.
		/// </summary>
		public ContentEncodings AutomaticDecodings {
			get {
				return( mAutomaticDecodings );
			}

			set {
				mAutomaticDecodings = value;
			}
		}

        
        public override Stream GetRequestStream() {
            return( mInnerRequest.GetRequestStream() );
        }

        
        public override IAsyncResult BeginGetRequestStream( AsyncCallback callback, object state ) {
            return( mInnerRequest.BeginGetRequestStream( callback, state ) );
        }

        
        public override string ConnectionGroupName {
            get {
                return( mInnerRequest.ConnectionGroupName );
            }

            set {
                mInnerRequest.ConnectionGroupName = value;
            }
        }

		public WebRequest InnerRequest {
			get {
				return( mInnerRequest );
			}
		}

        
        public override Stream EndGetRequestStream( IAsyncResult asyncResult ) {
            return( mInnerRequest.EndGetRequestStream( asyncResult ) );
        }

        
        public override void Abort() {
            mInnerRequest.Abort();
        }

        
        public override WebResponse GetResponse() {
            return( new ClientProtocolWebResponse( mInnerRequest.GetResponse(), mAutomaticDecodings ) );
        }

        
        /// <summary>
        /// The returned IAsyncResult belongs to the inner request; passing it to this wrapper's
        /// EndGetResponse yields the decoding response, while the inner request's own
        /// EndGetResponse would return the unwrapped one.
        /// </summary>
        public override IAsyncResult BeginGetResponse( AsyncCallback callback, object state ) {
            return( mInnerRequest.BeginGetResponse( callback, state ) );
        }

        
        public override WebResponse EndGetResponse( IAsyncResult asyncResult ) {
            return( new ClientProtocolWebResponse( mInnerRequest.EndGetResponse( asyncResult ), mAutomaticDecodings ) );
        }

        
        public override IWebProxy Proxy {
            get {
                return( mInnerRequest.Proxy );
            }

            set {
                mInnerRequest.Proxy = value;
            }
        }

        
        public override int Timeout {
            get {
                return( mInnerRequest.Timeout );
            }

            set {
                mInnerRequest.Timeout = value;
            }
        }

        /// <summary>
        /// Serializes just the inner request, under the same "Request" key that the serialization
        /// constructor reads back.
        /// </summary>
        [SecurityPermission( SecurityAction.Demand, SerializationFormatter=true )]
        protected override void GetObjectData(SerializationInfo info, StreamingContext context) {
            info.AddValue( "Request", mInnerRequest );
        }

        /// <summary>
        /// The explicit interface member routes ISerializable calls to the protected override, so
        /// both paths write the same data.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {
            GetObjectData( info, context );
        }

        private WebRequest mInnerRequest;

		private ContentEncodings mAutomaticDecodings;
    }
}
