/*
 * SOAP header carrying a client name and a version string. The parameterless constructor fills
 * both from the calling program's assembly, while the second constructor takes them as given.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Reflection;
using System.Diagnostics;

namespace com.ixveLor.ServiceModel.Protocols {
	public class ClientVersionHeader : SoapHeader {
		public ClientVersionHeader() {
			AssemblyName assemblyName = null;

			// When there is no entry assembly, the assembly of the method in the outermost stack
			// frame is used instead; any exception here is swallowed and leaves Client and Version
			// null.
			try {
				Assembly callerAssembly = Assembly.GetEntryAssembly();
				if( callerAssembly == null ) {
					StackTrace stackTrace = new StackTrace( false );
					callerAssembly = stackTrace.GetFrame( stackTrace.FrameCount - 1 ).GetMethod().ReflectedType.Assembly;
				}

				if( callerAssembly != null ) {
					assemblyName = callerAssembly.GetName();
				}
			}
			catch {}

			if( assemblyName != null ) {
				mClient = assemblyName.Name;

				Version version = assemblyName.Version;
				mVersion = version.ToString();
			}
		}

		public ClientVersionHeader( string client, string version ) {
			mClient = client;
			mVersion = version;
		}

		public string Client {
			get {
				return( mClient );
			}
			set {
				mClient = value;
			}
		}

		public string Version {
			get {
				return( mVersion );
			}
			set {
				mVersion = value;
			}
		}

		private string mClient;
		
		private string mVersion;
	}
}
