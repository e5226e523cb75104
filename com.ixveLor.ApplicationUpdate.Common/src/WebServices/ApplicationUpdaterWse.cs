/*
 * Client of the updater SOAP service. Each public method passes the client's assembly descriptions
 * as the single argument of Invoke under the operation's name, takes element 0 of the returned
 * array as the reply and casts it to the operation's return type. CreateClientProtocol supplies
 * the nested protocol class, whose attributes give the SOAP binding, actions and namespaces. The
 * two data classes below are serialized into the same namespace as the calls.
 */
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using com.ixveLor.ServiceModel;
using com.ixveLor.ServiceModel.Protocols;

namespace com.ixveLor.ApplicationUpdate.Common.WebServices {
	/// <summary>
	/// Client of the application-updater web service: each operation is a SOAP call made through the
	/// service client (its address comes from ServiceConfiguration.Web).
	/// </summary>
	public class ApplicationUpdaterWse : ServiceClient, IApplicationUpdater
	{
		/// <summary>
		/// One value feeds the binding, every SOAP action and both data classes' XmlType, so
		/// changing it moves all of them together.
		/// </summary>
		public const string ServiceNamespace = "http://ixvelor.co.uk/webservices/raldaro";

		/// <summary>
		/// Returns a new protocol object on every call.
		/// </summary>
		protected override IClientProtocol CreateClientProtocol() {
			return new ApplicationUpdaterWseClientProtocol();
		}

		public AssemblyDescription[] GetUpdater(AssemblyDescription[] clientAssemblyDescriptions) {
			// Element 0 of Invoke's result array is the operation's return value, and the cast
			// throws if the reply holds another type.
			return (AssemblyDescription[])Invoke("GetUpdater", new object[] { clientAssemblyDescriptions })[0];
		}

		public AssemblyMtomAttachment[] GetUpdaterWithMtom(AssemblyDescription[] clientAssemblyDescriptions) {
			return (AssemblyMtomAttachment[])Invoke("GetUpdaterWithMtom", new object[] { clientAssemblyDescriptions })[0];
		}

		public bool UpdateRequired(AssemblyDescription[] clientAssemblyDescriptions) {
			return (bool)Invoke("UpdateRequired", new object[] { clientAssemblyDescriptions })[0];
		}

		/// <summary>
		/// The binding name and namespace must match the service's WSDL binding for the calls to be
		/// accepted.
		/// </summary>
		[WebServiceBinding(Name = "ApplicationUpdaterSoap", Namespace = ServiceNamespace)]
		internal class ApplicationUpdaterWseClientProtocol : WseSoapClientProtocol
		{
			/// <summary>
			/// The SOAP action is the namespace plus "/GetUpdater", and request and response
			/// elements both sit in the service namespace.
			/// </summary>
			[SoapDocumentMethod(ServiceNamespace + "/GetUpdater", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace)]
			public AssemblyDescription[] GetUpdater(AssemblyDescription[] clientAssemblyDescriptions) {
				return (AssemblyDescription[])Invoke("GetUpdater", new object[] { clientAssemblyDescriptions })[0];
			}

			[SoapDocumentMethod(ServiceNamespace + "/GetUpdaterWithMtom", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace)]
			public AssemblyMtomAttachment[] GetUpdaterWithMtom(AssemblyDescription[] clientAssemblyDescriptions) {
				return (AssemblyMtomAttachment[])Invoke("GetUpdaterWithMtom", new object[] { clientAssemblyDescriptions })[0];
			}

			[SoapDocumentMethod(ServiceNamespace + "/UpdateRequired", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace)]
			public bool UpdateRequired(AssemblyDescription[] clientAssemblyDescriptions) {
				return (bool)Invoke("UpdateRequired", new object[] { clientAssemblyDescriptions })[0];
			}
		}
	}

	/// <summary>
	/// Puts the type's XML elements in the service namespace, so they match what the service sends
	/// and expects.
	/// </summary>
	[XmlType(Namespace = ApplicationUpdaterWse.ServiceNamespace)]
	public class AssemblyDescription
	{
		public string Name;
		public string Version;
		public string Path;
	}

	[XmlType(Namespace = ApplicationUpdaterWse.ServiceNamespace)]
	public class AssemblyMtomAttachment
	{
		public string Name;
		/// <summary>
		/// The assembly's bytes travel as base64 text inside the XML body.
		/// </summary>
		[XmlElement(DataType = "base64Binary")]
		public byte[] File;
		public string Path;
		public string Version;
	}
}
