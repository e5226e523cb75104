/*
 * Base class for service clients that sends every call through one retry loop. A subclass supplies
 * the protocol through CreateClientProtocol and calls Invoke, or BeginInvoke and EndInvoke; each
 * call gets a CallContext from the protocol, which the configured IClientProtocolHandler
 * initializes and is handed again after each transport failure. HandleProtocolException decides
 * what an error means: version faults and server-reference SOAP faults become specific exceptions,
 * other non-web errors pass through, and WebExceptions are retried until CallContext marks the
 * call complete.
 */
using System;
using System.Net;
using System.Web.Services.Protocols;
using DorraBex.Utilities.Exceptions;
using com.ixveLor.ServiceModel.Protocols;
using com.ixveLor.ServiceModel.Configuration;

namespace com.ixveLor.ServiceModel {
	public abstract class ServiceClient {
		public ServiceClient() {
			mClientProcotolHandler = CreateClientProtocolHandler();
		}

		private IClientProtocolHandler CreateClientProtocolHandler() {
			// The handler is looked up under an empty context with IClientProtocolHandler as the
			// service type; if none is registered, the shared WebClientProtocolHandler.Default is
			// used.
			Type serviceImplementationType = ServiceConfiguration.GetService( new ServiceIdentifier( string.Empty, typeof( IClientProtocolHandler ) ) );
			if( serviceImplementationType != null ) {
				return( (IClientProtocolHandler)Activator.CreateInstance( serviceImplementationType ) );
			}

			return( WebClientProtocolHandler.Default );
		}

		/// <summary>
		/// Created on first use and then reused by every synchronous Invoke on this client.
		/// </summary>
		protected IClientProtocol SynchronousClientProtocol {
			get {
				if( mSynchronousClientProtocol == null ) {
					mSynchronousClientProtocol = CreateClientProtocol();
				}

				return( mSynchronousClientProtocol );
			}
		}

		private IClientProtocolHandler ClientProcotolHandler {
			get {
				return( mClientProcotolHandler );
			}
		}

		protected abstract IClientProtocol CreateClientProtocol();

		/// <summary>
		/// Returns true to retry and false to have the caller rethrow the original error; every
		/// other outcome is thrown from here. For a WebException, Failure counts the attempt, and
		/// on the 32nd failure it returns false, so a ClientProtocolException ends the call.
		/// Otherwise the handler receives the context, and a WebException it throws also becomes a
		/// ClientProtocolException wrapping the original error.
		/// </summary>
		private bool HandleProtocolException( CallContext callContext, Exception exception ) {
			string minimumVersion=string.Empty;
			if( isInvalidVersionException(exception, out minimumVersion) ) {
				throw( ExceptionBuilder.InvalidValidVersion(minimumVersion) );
			}

			SoapException soapException = exception as SoapException;
			if( soapException != null && ServerReferenceException.CanCreateFrom( soapException  ) ) {
				throw( ServerReferenceException.CreateFrom( soapException ) );
			}

			WebException webException = exception as WebException;
			if( webException == null ) {
				return( false );
			}

			if( callContext.Failure( webException ) == false ) {
				throw( new ClientProtocolException( "Call failure: " + webException.Message, webException ) );
			}

			try {
				ClientProcotolHandler.Failed( callContext );
			}
			catch( WebException ) {
				throw( new ClientProtocolException( "Call failure: " + webException.Message, webException) );
			}
			
			return( true );
		}

		// this generic invocaton method is implemented in a separate method so that generic errors can be handled here
		protected object[] Invoke( string methodName, object[] parameters ) {
			CallContext callContext = SynchronousClientProtocol.CreateCallContext( this, methodName );
			ClientProcotolHandler.Initialize( callContext );

			// Loops until an attempt returns or the handling throws; when it returns false, throw;
			// rethrows the original exception with its stack trace.
			for(;;) {
				try {
					return( SynchronousClientProtocol.Invoke( callContext, parameters ) );
				}
				catch( Exception exception ) {
					if( HandleProtocolException( callContext, exception ) == false ) {
						throw;
					}
				}
			}
		}

		protected IAsyncResult BeginInvoke( string methodName, object[] parameters, AsyncCallback callback, object asyncState ) {
			// Unlike Invoke, each asynchronous call creates its own protocol instance, so
			// concurrent calls never share one.
			CallContext callContext = CreateClientProtocol().CreateCallContext( this, methodName );
			ClientProcotolHandler.Initialize( callContext );

			ServiceClientAsyncResult ascynResult = new ServiceClientAsyncResult( callContext, parameters, callback, asyncState );
            // The ServiceClientAsyncResult travels as the protocol's async state, which is how
            // AsyncCallback finds the call context and parameters again.
            callContext.ClientProtocol.BeginInvoke(callContext, parameters,  AsyncCallback, ascynResult );

			return( ascynResult );
		}

		protected object[] EndInvoke( IAsyncResult asyncResult ) {
			ServiceClientAsyncResult serviceAsyncResult = asyncResult as ServiceClientAsyncResult;
			if( serviceAsyncResult == null ) {
				throw( new ArgumentException( "asyncResult is not the return value from BeginInvoke." ) );
			}

			if( serviceAsyncResult.IsCompleted == false ) {
				serviceAsyncResult.AsyncWaitHandle.WaitOne();
			}

			if( serviceAsyncResult.Exception != null ) {
				throw( serviceAsyncResult.Exception );
			}

			return( serviceAsyncResult.Results );
		}

		/// <summary>
		/// Runs when each attempt finishes. Success completes the caller's result; on failure the
		/// same handling as in Invoke applies, and a retry reissues BeginInvoke with this callback
		/// and the same state. When no retry is wanted, throw; rethrows the original exception, the
		/// inner catch stores it, and EndInvoke later throws it.
		/// </summary>
		private void AsyncCallback(IAsyncResult asyncResult) {
			ServiceClientAsyncResult serviceAsyncResult = (ServiceClientAsyncResult)asyncResult.AsyncState;

			try { 
				object[] results = serviceAsyncResult.CallContext.ClientProtocol.EndInvoke( asyncResult );
				serviceAsyncResult.Complete( results );
			}
			catch( Exception exception ) {	
				try {
					if( HandleProtocolException( serviceAsyncResult.CallContext, exception ) == false ) {
						throw;
					}

					serviceAsyncResult.CallContext.ClientProtocol.BeginInvoke( serviceAsyncResult.CallContext, serviceAsyncResult.Parameters, this.AsyncCallback, serviceAsyncResult);
				}
				catch( Exception retryException ) {
					serviceAsyncResult.Complete(retryException);
				}
			}
		}

		/// <summary>
		/// Recognizes a server version fault: a SoapException whose Detail has a child element
		/// named minimumVersion. That element's text, such as "2.1", is returned through version;
		/// in every other case version is empty and the result is false.
		/// </summary>
		private bool isInvalidVersionException(Exception exception, out string version )
		{
			version=string.Empty;
			if (exception is System.Web.Services.Protocols.SoapException)
			{
				System.Web.Services.Protocols.SoapException soapException = (System.Web.Services.Protocols.SoapException)exception;
				if (soapException.Detail != null && soapException.Detail.SelectSingleNode("minimumVersion") != null)
				{
					version=soapException.Detail.SelectSingleNode("minimumVersion").InnerText; 
					return true;
				}
			}

			return false;
		}
		private IClientProtocolHandler mClientProcotolHandler;
		private IClientProtocol mSynchronousClientProtocol;
	}
}
