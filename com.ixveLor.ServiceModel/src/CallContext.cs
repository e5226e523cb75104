/*
 * Tracks the state of one remote call: the client object, the protocol carrying it, the method
 * name, and a running record of failures until the call is completed. Failure is called after each
 * failed attempt and reports whether another attempt is allowed, while Success and Abort end the
 * call directly. Once the call is complete, any further Success, Abort or Failure throws
 * InvalidOperationException.
 */
using System;
using com.ixveLor.ServiceModel.Protocols;

namespace com.ixveLor.ServiceModel {
	public class CallContext {
		public CallContext(object serviceClient, IClientProtocol clientProtocol, string methodName) {
			if( serviceClient == null ) {
				throw new ArgumentNullException( "serviceClient" );
			}

			if( clientProtocol == null ) {
				throw new ArgumentNullException( "clientProtocol" );
			}

			if( methodName == null ) {
				throw new ArgumentNullException( "methodName" );
			}

			mServiceClient = serviceClient;
			mClientProtocol = clientProtocol;
			mMethodName = methodName;
		}

		public object ServiceClient {
			get {
				return( mServiceClient );
			}
		}

		public IClientProtocol ClientProtocol {
			get {
				return( mClientProtocol );
			}
		}

		public string MethodName {
			get {
				return( mMethodName );
			}
		}

		private void CheckIsNotComplete() {
			if( mIsComplete ) {
				throw new InvalidOperationException( "The call has already been completed" );
			}
		}

		/// <summary>
		/// On success the last recorded failure is cleared, so FailureException is null afterwards;
		/// Abort leaves it in place so the reason the call stopped can still be read.
		/// </summary>
		private void SetComplete( bool success ) {
			CheckIsNotComplete();

			if( success ) {
				mFailureException = null;
			}

			mIsComplete = true;
		}

		public void Success() {
			SetComplete( true );
		}

		public void Abort() {
			SetComplete( false );
		}

		public bool Failure( Exception exception ) {
			if( exception == null ) {
				throw new ArgumentNullException( "exception" );
			}

			CheckIsNotComplete();

			mFailureException = exception;
			mFailureCount++;

			// The limit completes the call by itself: on the 32nd failure mIsComplete becomes true
			// and the method returns false, while failures 1 to 31 return true to allow another
			// attempt.
			if( mFailureCount >= MaximumFailureCount ) {
				mIsComplete = true;
			}

			return( mIsComplete == false );
		}

		public bool IsComplete {
			get {
				return( mIsComplete );
			}
		}

		public int FailureCount {
			get {
				return( mFailureCount );
			}
		}

		public Exception FailureException {
			get {
				return( mFailureException );
			}
		}

		private IClientProtocol mClientProtocol;

		private object mServiceClient;

		private string mMethodName;

		private Exception mFailureException;

		private int mFailureCount;

		private bool mIsComplete;

		private const int MaximumFailureCount = 32;
	}
}
