#pragma warning disable 1591

namespace DorraBex.Security.Authentication.WebServices {
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public class AuthenticationService : com.ixveLor.ServiceModel.ServiceClient, IAuthenticationService {

        protected override com.ixveLor.ServiceModel.Protocols.IClientProtocol CreateClientProtocol() {
            return new AuthenticationServiceClientProtocol();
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
        internal class AuthenticationServiceClientProtocol : com.ixveLor.ServiceModel.Protocols.SoapHttpServiceClientProtocol {
            
            private System.Threading.SendOrPostCallback getTicketGrantingTicketOperationCompleted;
            
            private System.Threading.SendOrPostCallback getSessionTicketOperationCompleted;       
            
            public AuthenticationServiceClientProtocol() {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1434")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://authentication.webservice.raldaro.ixvelor.com")]
    public partial class TicketGrantingTicketRequest {
        
        private byte[] authenticatorsField;
        
        private string clientField;
        
        private string credentialsMonikerField;
        
        private string cryptographySchemeField;
        
        private string serverField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true, Order=0)]
        public byte[] authenticators {
            get {
                return this.authenticatorsField;
            }
            set {
                this.authenticatorsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string client {
            get {
                return this.clientField;
            }
            set {
                this.clientField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string credentialsMoniker {
            get {
                return this.credentialsMonikerField;
            }
            set {
                this.credentialsMonikerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string cryptographyScheme {
            get {
                return this.cryptographySchemeField;
            }
            set {
                this.cryptographySchemeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string server {
            get {
                return this.serverField;
            }
            set {
                this.serverField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1434")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://authentication.webservice.raldaro.ixvelor.com")]
    public partial class SessionTicketRequest {
        
        private byte[] authenticatorsField;
        
        private string clientField;
        
        private string serverField;
        
        private byte[] serverTicketField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true, Order=0)]
        public byte[] authenticators {
            get {
                return this.authenticatorsField;
            }
            set {
                this.authenticatorsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string client {
            get {
                return this.clientField;
            }
            set {
                this.clientField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string server {
            get {
                return this.serverField;
            }
            set {
                this.serverField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true, Order=3)]
        public byte[] serverTicket {
            get {
                return this.serverTicketField;
            }
            set {
                this.serverTicketField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1434")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://authentication.webservice.raldaro.ixvelor.com")]
    public partial class Ticket {
        
        private byte[] clientDataField;
        
        private System.Nullable<System.DateTime> expiresField;
        
        private int flagsField;
        
        private string serverField;
        
        private byte[] serverTicketField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true, Order=0)]
        public byte[] clientData {
            get {
                return this.clientDataField;
            }
            set {
                this.clientDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public System.Nullable<System.DateTime> expires {
            get {
                return this.expiresField;
            }
            set {
                this.expiresField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int flags {
            get {
                return this.flagsField;
            }
            set {
                this.flagsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string server {
            get {
                return this.serverField;
            }
            set {
                this.serverField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true, Order=4)]
        public byte[] serverTicket {
            get {
                return this.serverTicketField;
            }
            set {
                this.serverTicketField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getTicketGrantingTicketCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getTicketGrantingTicketCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Ticket Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Ticket)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getSessionTicketCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getSessionTicketCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Ticket Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Ticket)(this.results[0]));
            }
        }
    }
}

#pragma warning restore 1591
