/*
 * SOAP extension that acts on both sides of a call. On the client, just before serialization, it
 * adds the ClientVersionHeader from configuration, or one built from the calling assembly when
 * none is configured. On the server, after deserialization, it looks for an undeclared header
 * whose element is named ClientVersionHeader and stores that header's raw XML in the current
 * HttpContext items under "Call.ClientVersion" for later request code.
 */
using System;
using System.Xml.Schema;
using System.Web;
using System.Web.Services.Configuration;
using System.Web.Services.Protocols;
using com.ixveLor.ServiceModel.Configuration;

namespace com.ixveLor.ServiceModel.Protocols {
	public sealed class ClientVersionSoapExtension : SoapExtension {
		/// <summary>
		/// No per-method or per-type state is kept, so both initializers return null and Initialize
		/// ignores its argument.
		/// </summary>
		public override object GetInitializer( LogicalMethodInfo methodInfo, SoapExtensionAttribute attribute ) {
			return( null );
		}

		public override object GetInitializer( Type t ) {
			return( null );
		}

		public override void Initialize(object initializer) {
		}

		public override void ProcessMessage( SoapMessage message ) {
			SoapClientMessage clientMessage = message as SoapClientMessage;
			if( clientMessage != null ) {
				ProcessClientMessage( clientMessage );
				return;
			}

			SoapServerMessage serverMessage = message as SoapServerMessage;
			if( serverMessage != null ) {
				ProcessServerMessage( serverMessage );
			}
		}
		
		private void ProcessClientMessage( SoapClientMessage message ) {
			if( message.Stage == SoapMessageStage.BeforeSerialize ) {
				ClientVersionHeader clientHeader = ServiceConfiguration.Web.ClientVersion;
				if( clientHeader == null ) {
					clientHeader = new ClientVersionHeader();
				}

				message.Headers.Add( clientHeader );
			}
		}

		private void ProcessServerMessage( SoapServerMessage message ) {
			if( message.Stage == SoapMessageStage.AfterDeserialize ) {
				foreach( SoapHeader header in message.Headers ) {
					SoapUnknownHeader unknownHeader = header as SoapUnknownHeader;
					// The header is matched by element name only, and its whole OuterXml is stored
					// rather than parsed into Client and Version.
					if( unknownHeader != null && unknownHeader.Element.Name == "ClientVersionHeader" ) {
						HttpContext context = HttpContext.Current;
						if( context != null ) {
							context.Items.Add( "Call.ClientVersion", unknownHeader.Element.OuterXml );
						}
						else {
							System.Diagnostics.Trace.WriteLineIf(AssemblySettings.TraceSwitch.TraceVerbose, "HttpContext.Current evaluated to null in VersionSoapExtension.ProcessServerMessage");
						}
					}
				}
			}
		}
	}
}
