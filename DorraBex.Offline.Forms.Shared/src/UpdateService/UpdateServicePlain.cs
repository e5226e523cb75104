/*
 * Client for the update service's five SOAP operations: two update checks (one also returning
 * credsXml), listing updates, fetching updater assemblies and asking whether an update is
 * required. UpdateService implements IUpdateService explicitly, so these calls are reachable only
 * through the interface. Each passes the operation name and arguments to the inherited Invoke and
 * unpacks the returned array by position. CreateClientProtocol hands the base class the nested
 * protocol, whose attributes fix each operation's SOAP action and wrapped literal message. Only
 * GetUpdates and UpdateRequired carry the AuthHeaderValue header.
 */
namespace DorraBex.Offline.Forms.Shared.UpdateService {
    
    
    /// <summary>
    /// The plain (non-WSE) client of the update service; the caller goes in the AuthHeader of the calls that
    /// declare it, as for the program's other plain clients.
    /// </summary>
    public class UpdateService : com.ixveLor.ServiceModel.ServiceClient, IUpdateService {
        
        /// <summary>
        /// Returns a new protocol object on every call, so an AuthHeaderValue or Url set on an
        /// earlier instance does not carry over.
        /// </summary>
        protected override com.ixveLor.ServiceModel.Protocols.IClientProtocol CreateClientProtocol() {
            return new UpdateServiceClientProtocol();
        }

        /// <summary>
        /// results[0] is the bool return and results[1] the updateUrl out value; a differently
        /// shaped array throws InvalidCastException or IndexOutOfRangeException here.
        /// </summary>
        bool IUpdateService.CheckForUpdate(string clientVersion, out string updateUrl) {
            object[] results = this.Invoke("CheckForUpdate", new object[] {
                        clientVersion});
            updateUrl = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Same layout as CheckForUpdate, plus results[2] for credsXml; both out values are
        /// assigned before the return.
        /// </summary>
        bool IUpdateService.CheckForSecureUpdate(string clientVersion, out string updateUrl, out string credsXml) {
            object[] results = this.Invoke("CheckForSecureUpdate", new object[] {
                        clientVersion});
            updateUrl = ((string)(results[1]));
            credsXml = ((string)(results[2]));
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Sends clientVersion then currentManifestId; both are strings, so swapping them would
        /// still compile.
        /// </summary>
        string[] IUpdateService.GetUpdates(string clientVersion, string currentManifestId) {
            object[] results = this.Invoke("GetUpdates", new object[] {
                        clientVersion,
                        currentManifestId});
            return ((string[])(results[0]));
        }

        /// <summary>
        /// The client's assembly descriptions go up as the single argument, and the server's list
        /// comes back in results[0].
        /// </summary>
        AssemblyDescription[] IUpdateService.GetUpdater(AssemblyDescription[] clientAssemblyDescriptions) {
            object[] results = this.Invoke("GetUpdater", new object[] {
                        clientAssemblyDescriptions});
            return ((AssemblyDescription[])(results[0]));
        }

        /// <summary>
        /// Takes the same argument order as GetUpdates; only the bool in results[0] comes back.
        /// </summary>
        bool IUpdateService.UpdateRequired(string clientVersion, string currentManifestId) {
            object[] results = this.Invoke("UpdateRequired", new object[] {
                        clientVersion,
                        currentManifestId});
            return ((bool)(results[0]));
        }

        /// <remarks/>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.ComponentModel.DesignerCategoryAttribute("code")]
        [global::System.Web.Services.WebServiceBindingAttribute(Name="UpdateServiceSoap", Namespace="http://ixvelor.co.uk/webservices/raldaro")]
        internal class UpdateServiceClientProtocol : com.ixveLor.ServiceModel.Protocols.SoapHttpServiceClientProtocol {
            
            /// <summary>
            /// Backing field for the SOAP header; it stays null until a caller assigns
            /// AuthHeaderValue.
            /// </summary>
            private AuthHeader authHeaderValueField;
            
            /// <remarks/>
            public UpdateServiceClientProtocol() {
                // Default endpoint that every instance made by CreateClientProtocol starts with,
                // unless Url is changed afterwards.
                this.Url = "http://localhost/BRITERIOWebServices/UpdateService.asmx";
            }
            
            /// <summary>
            /// This is the member name that the SoapHeaderAttribute entries below refer to; a
            /// rename must be mirrored in those strings.
            /// </summary>
            public AuthHeader AuthHeaderValue {
                get {
                    return this.authHeaderValueField;
                }
                set {
                    this.authHeaderValueField = value;
                }
            }
            
            /// <remarks/>
            [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ixvelor.co.uk/webservices/raldaro/CheckForUpdate", RequestNamespace="http://ixvelor.co.uk/webservices/raldaro", ResponseNamespace="http://ixvelor.co.uk/webservices/raldaro", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            [return: global::System.Xml.Serialization.XmlElementAttribute("updateAvailable")]
            public bool CheckForUpdate(string clientVersion, out string updateUrl) {
                // The bool travels as the updateAvailable element named on the return value;
                // updateUrl comes back as an out value in results[1].
                object[] results = this.Invoke("CheckForUpdate", new object[] {
                            clientVersion});
                updateUrl = ((string)(results[1]));
                return ((bool)(results[0]));
            }
            
            /// <remarks/>
            [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ixvelor.co.uk/webservices/raldaro/CheckForSecureUpdate", RequestNamespace="http://ixvelor.co.uk/webservices/raldaro", ResponseNamespace="http://ixvelor.co.uk/webservices/raldaro", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            [return: global::System.Xml.Serialization.XmlElementAttribute("updateAvailable")]
            public bool CheckForSecureUpdate(string clientVersion, out string updateUrl, out string credsXml) {
                // This method has no SoapHeaderAttribute, so the call goes without AuthHeaderValue
                // even when one is set.
                object[] results = this.Invoke("CheckForSecureUpdate", new object[] {
                            clientVersion});
                updateUrl = ((string)(results[1]));
                credsXml = ((string)(results[2]));
                return ((bool)(results[0]));
            }
            
            /// <remarks/>
            [global::System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
            [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ixvelor.co.uk/webservices/raldaro/GetUpdates", RequestNamespace="http://ixvelor.co.uk/webservices/raldaro", ResponseNamespace="http://ixvelor.co.uk/webservices/raldaro", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public string[] GetUpdates(string clientVersion, string currentManifestId) {
                // Carries AuthHeaderValue as a SOAP header because of the SoapHeaderAttribute on
                // this method.
                object[] results = this.Invoke("GetUpdates", new object[] {
                            clientVersion,
                            currentManifestId});
                return ((string[])(results[0]));
            }
            
            /// <remarks/>
            [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ixvelor.co.uk/webservices/raldaro/GetUpdater", RequestNamespace="http://ixvelor.co.uk/webservices/raldaro", ResponseNamespace="http://ixvelor.co.uk/webservices/raldaro", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public AssemblyDescription[] GetUpdater(AssemblyDescription[] clientAssemblyDescriptions) {
                // Sent without the auth header, like both update checks.
                object[] results = this.Invoke("GetUpdater", new object[] {
                            clientAssemblyDescriptions});
                return ((AssemblyDescription[])(results[0]));
            }
            
            /// <remarks/>
            [global::System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
            [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ixvelor.co.uk/webservices/raldaro/UpdateRequired", RequestNamespace="http://ixvelor.co.uk/webservices/raldaro", ResponseNamespace="http://ixvelor.co.uk/webservices/raldaro", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public bool UpdateRequired(string clientVersion, string currentManifestId) {
                // Carries the auth header like GetUpdates and takes the same arguments, but
                // returns a bool.
                object[] results = this.Invoke("UpdateRequired", new object[] {
                            clientVersion,
                            currentManifestId});
                return ((bool)(results[0]));
            }
        }
    }
}
