#pragma warning disable 1591

namespace DorraBex.Security.Authentication.WebServices {
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The plain (non-WSE) client of the time-stamp service; no security token is attached to it.
    /// </summary>
    public class TimeStampService : com.ixveLor.ServiceModel.ServiceClient, ITimeStampService {
        
        protected override com.ixveLor.ServiceModel.Protocols.IClientProtocol CreateClientProtocol() {
            return new TimeStampServiceClientProtocol();
        }
        
        string ITimeStampService.getUTCTime() {
            object[] results = this.Invoke("getUTCTime", new object[0]);
            return ((string)(results[0]));
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Web.Services.WebServiceBindingAttribute(Name="TimeStampSoapBinding", Namespace="http://timestamp.webservice.raldaro.ixvelor.com")]
        internal class TimeStampServiceClientProtocol : com.ixveLor.ServiceModel.Protocols.SoapHttpServiceClientProtocol {
            
            private System.Threading.SendOrPostCallback getUTCTimeOperationCompleted;       
            
            public TimeStampServiceClientProtocol() {
                this.Url = "http://localhost:7001/SecureWeb/services/TimeStamp";
            }
    
            public event getUTCTimeCompletedEventHandler getUTCTimeCompleted;
            
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://timestamp.webservice.raldaro.ixvelor.com", ResponseNamespace="http://timestamp.webservice.raldaro.ixvelor.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            [return: System.Xml.Serialization.XmlElementAttribute("getUTCTimeReturn")]
            public string getUTCTime() {
                object[] results = this.Invoke("getUTCTime", new object[0]);
                return ((string)(results[0]));
            }
            
            public void getUTCTimeAsync() {
                this.getUTCTimeAsync(null);
            }
            
            public void getUTCTimeAsync(object userState) {
                if ((this.getUTCTimeOperationCompleted == null)) {
                    this.getUTCTimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetUTCTimeOperationCompleted);
                }
                this.InvokeAsync("getUTCTime", new object[0], this.getUTCTimeOperationCompleted, userState);
            }
            
            private void OngetUTCTimeOperationCompleted(object arg) {
                if ((this.getUTCTimeCompleted != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.getUTCTimeCompleted(this, new getUTCTimeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            public new void CancelAsync(object userState) {
                base.CancelAsync(userState);
            }
        }
    }
}

#pragma warning restore 1591
