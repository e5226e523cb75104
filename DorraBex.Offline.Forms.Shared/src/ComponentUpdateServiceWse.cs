namespace DorraBex.Offline.Forms.Shared {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;


    /// <remarks/>
    public class ComponentUpdateServiceWse : com.ixveLor.ServiceModel.ServiceClient, IComponentUpdateService {

        protected override com.ixveLor.ServiceModel.Protocols.IClientProtocol CreateClientProtocol() {
            return new ComponentUpdateServiceWseClientProtocol();
        }

        /// <remarks/>
        ComponentUpdate IComponentUpdateService.getUpdate(ComponentVersion componentVersion, string[] acceptedFormats) {
            object[] results = this.Invoke("getUpdate", new object[] {
                        componentVersion,
                        acceptedFormats});
            return ((ComponentUpdate)(results[0]));
        }

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Web.Services.WebServiceBindingAttribute(Name="ComponentUpdateServiceSoapBinding", Namespace="http://componentupdates.webservice.raldaro.ixvelor.com")]
        internal class ComponentUpdateServiceWseClientProtocol : com.ixveLor.ServiceModel.Protocols.WseSoapClientProtocol {
            private System.Threading.SendOrPostCallback getUpdateOperationCompleted;

            /// <remarks/>
            public ComponentUpdateServiceWseClientProtocol() {
                this.Url = "http://localhost:7001/SecureWeb/services/ComponentUpdateService";
            }

            /// <remarks/>
            public event getUpdateCompletedEventHandler getUpdateCompleted;

            /// <remarks/>
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://componentupdates.webservice.raldaro.ixvelor.com", ResponseNamespace="http://componentupdates.webservice.raldaro.ixvelor.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            [return: System.Xml.Serialization.XmlElementAttribute("getUpdateReturn")]
            public ComponentUpdate getUpdate(ComponentVersion componentVersion, [System.Xml.Serialization.XmlElementAttribute("acceptedFormats")] string[] acceptedFormats) {
                object[] results = this.Invoke("getUpdate", new object[] {
                            componentVersion,
                            acceptedFormats});
                return ((ComponentUpdate)(results[0]));
            }

            /// <remarks/>
            public void getUpdateAsync(ComponentVersion componentVersion, string[] acceptedFormats) {
                this.getUpdateAsync(componentVersion, acceptedFormats, null);
            }

            /// <remarks/>
            public void getUpdateAsync(ComponentVersion componentVersion, string[] acceptedFormats, object userState) {
                if ((this.getUpdateOperationCompleted == null)) {
                    this.getUpdateOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetUpdateOperationCompleted);
                }
                this.InvokeAsync("getUpdate", new object[] {
                            componentVersion,
                            acceptedFormats}, this.getUpdateOperationCompleted, userState);
            }

            private void OngetUpdateOperationCompleted(object arg) {
                if ((this.getUpdateCompleted != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.getUpdateCompleted(this, new getUpdateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }

            /// <remarks/>
            public new void CancelAsync(object userState) {
                base.CancelAsync(userState);
            }
        }
    }
}
