using com.ixveLor.ServiceModel.Protocols;

namespace DorraBex.RemoteServices.Numbers
{
     /// <summary>
    /// Service object for NumbersService
    /// </summary>
    public class NumbersService : com.ixveLor.ServiceModel.ServiceClient, INumbersService
    {
        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Web.Services.WebServiceBindingAttribute(Name="NumbersServiceSoapBinding", Namespace="http://numbers.webservice.raldaro.ixvelor.com")]
        internal class NumbersServiceClientProtocol : com.ixveLor.ServiceModel.Protocols.SoapHttpServiceClientProtocol {
        
            private System.Threading.SendOrPostCallback GetNewApplicationNumberOperationCompleted;
        
            /// <remarks/>
            public NumbersServiceClientProtocol() {
                this.Url = "http://localhost:7001/SecureWeb/services/NumbersService";
            }
        
            /// <remarks/>
            public event GetNewApplicationNumberCompletedEventHandler GetNewApplicationNumberCompleted;
        
            /// <remarks/>
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://numbers.webservice.raldaro.ixvelor.com", ResponseNamespace="http://numbers.webservice.raldaro.ixvelor.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            [return: System.Xml.Serialization.XmlElementAttribute("GetNewApplicationNumberReturn")]
            public string GetNewApplicationNumber() {
                object[] results = this.Invoke("GetNewApplicationNumber", new object[0]);
                return ((string)(results[0]));
            }
        
            /// <remarks/>
            public void GetNewApplicationNumberAsync() {
                this.GetNewApplicationNumberAsync(null);
            }
        
            /// <remarks/>
            public void GetNewApplicationNumberAsync(object userState) {
                if ((this.GetNewApplicationNumberOperationCompleted == null)) {
                    this.GetNewApplicationNumberOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNewApplicationNumberOperationCompleted);
                }
                this.InvokeAsync("GetNewApplicationNumber", new object[0], this.GetNewApplicationNumberOperationCompleted, userState);
            }
        
            private void OnGetNewApplicationNumberOperationCompleted(object arg) {
                if ((this.GetNewApplicationNumberCompleted != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.GetNewApplicationNumberCompleted(this, new GetNewApplicationNumberCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
        
            /// <remarks/>
            public new void CancelAsync(object userState) {
                base.CancelAsync(userState);
            }
        }
       
        protected override IClientProtocol CreateClientProtocol()
        {
            return new NumbersServiceClientProtocol();
        }


        string INumbersService.GetNewApplicationNumber()
        {
            return (string)base.Invoke("GetNewApplicationNumber", new object[0])[0];
        }
    }
}
