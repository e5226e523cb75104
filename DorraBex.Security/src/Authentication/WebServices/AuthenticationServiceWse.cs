#pragma warning disable 1591

namespace DorraBex.Security.Authentication.WebServices {
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public class AuthenticationServiceWse : com.ixveLor.ServiceModel.ServiceClient, IAuthenticationService {

        protected override com.ixveLor.ServiceModel.Protocols.IClientProtocol CreateClientProtocol() {
            return new AuthenticationServiceWseClientProtocol();
        }
        
        Ticket IAuthenticationService.getTicketGrantingTicket(TicketGrantingTicketRequest request) {
            object[] results = base.Invoke("getTicketGrantingTicket", new object[] {
                        request});
            return ((Ticket)(results[0]));
        }
        
        Ticket IAuthenticationService.getSessionTicket(SessionTicketRequest request) {
            object[] results = base.Invoke("getSessionTicket", new object[] {
                        request});
            return ((Ticket)(results[0]));
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Web.Services.WebServiceBindingAttribute(Name="AuthenticationSoapBinding", Namespace="http://authentication.webservice.raldaro.ixvelor.com")]
        internal class AuthenticationServiceWseClientProtocol : com.ixveLor.ServiceModel.Protocols.WseSoapClientProtocol {
            
            private System.Threading.SendOrPostCallback getTicketGrantingTicketOperationCompleted;
            
            private System.Threading.SendOrPostCallback getSessionTicketOperationCompleted;       
            
            public AuthenticationServiceWseClientProtocol() {
                this.Url = "http://localhost:7001/SecureWeb/services/Authentication";
            }
    
            public event getTicketGrantingTicketCompletedEventHandler getTicketGrantingTicketCompleted;
            
            public event getSessionTicketCompletedEventHandler getSessionTicketCompleted;
            
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://authentication.webservice.raldaro.ixvelor.com", ResponseNamespace="http://authentication.webservice.raldaro.ixvelor.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            [return: System.Xml.Serialization.XmlElementAttribute("getTicketGrantingTicketReturn")]
            public Ticket getTicketGrantingTicket(TicketGrantingTicketRequest request) {
                object[] results = this.Invoke("getTicketGrantingTicket", new object[] {
                            request});
                return ((Ticket)(results[0]));
            }
            
            public void getTicketGrantingTicketAsync(TicketGrantingTicketRequest request) {
                this.getTicketGrantingTicketAsync(request, null);
            }
            
            public void getTicketGrantingTicketAsync(TicketGrantingTicketRequest request, object userState) {
                if ((this.getTicketGrantingTicketOperationCompleted == null)) {
                    this.getTicketGrantingTicketOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTicketGrantingTicketOperationCompleted);
                }
                this.InvokeAsync("getTicketGrantingTicket", new object[] {
                            request}, this.getTicketGrantingTicketOperationCompleted, userState);
            }
            
            private void OngetTicketGrantingTicketOperationCompleted(object arg) {
                if ((this.getTicketGrantingTicketCompleted != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.getTicketGrantingTicketCompleted(this, new getTicketGrantingTicketCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://authentication.webservice.raldaro.ixvelor.com", ResponseNamespace="http://authentication.webservice.raldaro.ixvelor.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            [return: System.Xml.Serialization.XmlElementAttribute("getSessionTicketReturn")]
            public Ticket getSessionTicket(SessionTicketRequest request) {
                object[] results = this.Invoke("getSessionTicket", new object[] {
                            request});
                return ((Ticket)(results[0]));
            }
            
            public void getSessionTicketAsync(SessionTicketRequest request) {
                this.getSessionTicketAsync(request, null);
            }
            
            public void getSessionTicketAsync(SessionTicketRequest request, object userState) {
                if ((this.getSessionTicketOperationCompleted == null)) {
                    this.getSessionTicketOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSessionTicketOperationCompleted);
                }
                this.InvokeAsync("getSessionTicket", new object[] {
                            request}, this.getSessionTicketOperationCompleted, userState);
            }
            
            private void OngetSessionTicketOperationCompleted(object arg) {
                if ((this.getSessionTicketCompleted != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.getSessionTicketCompleted(this, new getSessionTicketCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            public new void CancelAsync(object userState) {
                base.CancelAsync(userState);
            }
        }
    }
}

#pragma warning restore 1591
