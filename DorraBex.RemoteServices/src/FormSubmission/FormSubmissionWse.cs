namespace DorraBex.RemoteServices.FormSubmission {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Web.Services.Description;
    
    
    public class FormSubmissionWse : com.ixveLor.ServiceModel.ServiceClient, IFormSubmission {
        protected override com.ixveLor.ServiceModel.Protocols.IClientProtocol CreateClientProtocol() {
            return new FormSubmissionWseClientProtocol();
        }
        string IFormSubmission.SubmitKFIT2(string kfiXml) { 
            object[] results = this.Invoke("SubmitKFIT2", new object[] {
                        kfiXml});
            return ((string)(results[0]));
        }
        
        string IFormSubmission.SubmitKFIT3(string kfiXml) { 
            object[] results = this.Invoke("SubmitKFIT3", new object[] {
                        kfiXml});
            return ((string)(results[0]));
        }
        
        string IFormSubmission.SubmitKFIT6(string kfiXml) { 
            object[] results = this.Invoke("SubmitKFIT6", new object[] {
                        kfiXml});
            return ((string)(results[0]));
        }
        
        string IFormSubmission.SubmitKFIT4(string kfiXml) { 
            object[] results = this.Invoke("SubmitKFIT4", new object[] {
                        kfiXml});
            return ((string)(results[0]));
        }

        string IFormSubmission.SubmitKFIT5(string kfiXml) { 
            object[] results = this.Invoke("SubmitKFIT5", new object[] {
                        kfiXml});
            return ((string)(results[0]));
        }

        System.Xml.XmlNode IFormSubmission.SubmitAIP(string aipXml) { 
            object[] results = this.Invoke("SubmitAIP", new object[] {
                        aipXml});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        System.Xml.XmlNode IFormSubmission.SubmitCaseTrack(string ctXml) {
            object[] results = this.Invoke("SubmitCaseTrack", new object[] {
                        ctXml});
            return ((System.Xml.XmlNode)(results[0]));
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Web.Services.WebServiceBindingAttribute(Name="FormSubmissionSoap", Namespace="http://services.example/webservices/raldaro")]
        internal class FormSubmissionWseClientProtocol : com.ixveLor.ServiceModel.Protocols.WseSoapClientProtocol {
            
            private AuthHeader authHeaderValueField;
            
            private System.Threading.SendOrPostCallback SubmitKFIT2OperationCompleted;

            private System.Threading.SendOrPostCallback SubmitKFIT3OperationCompleted;

            private System.Threading.SendOrPostCallback SubmitKFIT6OperationCompleted;

            private System.Threading.SendOrPostCallback SubmitKFIT4OperationCompleted;

            private System.Threading.SendOrPostCallback SubmitKFIT5OperationCompleted;

            private System.Threading.SendOrPostCallback SubmitAIPOperationCompleted;
            
            private System.Threading.SendOrPostCallback SubmitCaseTrackOperationCompleted;
            
            public FormSubmissionWseClientProtocol() {
                this.Url = "http://localhost:1568/BRITERIOWebServices/FormSubmission.asmx";
            }
            
            public AuthHeader AuthHeaderValue {
                get {
                    return this.authHeaderValueField;
                }
                set {
                    this.authHeaderValueField = value;
                }
            }
            
            public new event SubmitKFIT2CompletedEventHandler SubmitKFIT2Completed;
            
            public new event SubmitKFIT3CompletedEventHandler SubmitKFIT3Completed;
            
            public new event SubmitKFIT6CompletedEventHandler SubmitKFIT6Completed;

            public new event SubmitKFIT4CompletedEventHandler SubmitKFIT4Completed;

            public new event SubmitKFIT5CompletedEventHandler SubmitKFIT5Completed;

            public new event SubmitAIPCompletedEventHandler SubmitAIPCompleted;

            public new event SubmitCaseTrackCompletedEventHandler SubmitCaseTrackCompleted;
            
            [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/webservices/raldaro/SubmitKFIT2", RequestNamespace="http://services.example/webservices/raldaro", ResponseNamespace="http://services.example/webservices/raldaro", Use= System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public string SubmitKFIT2(string kfiXml) {
                object[] results = this.Invoke("SubmitKFIT2", new object[] {
                            kfiXml});
                return ((string)(results[0]));
            }
            
            public new void SubmitKFIT2Async(string kfiXml) {
                this.SubmitKFIT2Async(kfiXml, null);
            }
            
            public new void SubmitKFIT2Async(string kfiXml, object userState) {
                if ((this.SubmitKFIT2OperationCompleted == null)) {
                    this.SubmitKFIT2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnSubmitKFIT2OperationCompleted);
                }
                this.InvokeAsync("SubmitKFIT2", new object[] {
                            kfiXml}, this.SubmitKFIT2OperationCompleted, userState);
            }
            
            private void OnSubmitKFIT2OperationCompleted(object arg) {
                if ((this.SubmitKFIT2Completed != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.SubmitKFIT2Completed(this, new SubmitKFIT2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/webservices/raldaro/SubmitKFIT3", RequestNamespace="http://services.example/webservices/raldaro", ResponseNamespace="http://services.example/webservices/raldaro", Use= System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public string SubmitKFIT3(string kfiXml) {
                object[] results = this.Invoke("SubmitKFIT3", new object[] {
                            kfiXml});
                return ((string)(results[0]));
            }
            
            public new void SubmitKFIT3Async(string kfiXml) {
                this.SubmitKFIT3Async(kfiXml, null);
            }
            
            public new void SubmitKFIT3Async(string kfiXml, object userState) {
                if ((this.SubmitKFIT3OperationCompleted == null)) {
                    this.SubmitKFIT3OperationCompleted = new System.Threading.SendOrPostCallback(this.OnSubmitKFIT3OperationCompleted);
                }
                this.InvokeAsync("SubmitKFIT3", new object[] {
                            kfiXml}, this.SubmitKFIT3OperationCompleted, userState);
            }
            
            private void OnSubmitKFIT3OperationCompleted(object arg) {
                if ((this.SubmitKFIT3Completed != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.SubmitKFIT3Completed(this, new SubmitKFIT3CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/webservices/raldaro/SubmitKFIT6", RequestNamespace="http://services.example/webservices/raldaro", ResponseNamespace="http://services.example/webservices/raldaro", Use= System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public string SubmitKFIT6(string kfiXml) {
                object[] results = this.Invoke("SubmitKFIT6", new object[] {
                            kfiXml});
                return ((string)(results[0]));
            }
            
            public new void SubmitKFIT6Async(string kfiXml) {
                this.SubmitKFIT6Async(kfiXml, null);
            }
            
            public new void SubmitKFIT6Async(string kfiXml, object userState) {
                if ((this.SubmitKFIT6OperationCompleted == null)) {
                    this.SubmitKFIT6OperationCompleted = new System.Threading.SendOrPostCallback(this.OnSubmitKFIT6OperationCompleted);
                }
                this.InvokeAsync("SubmitKFIT6", new object[] {
                            kfiXml}, this.SubmitKFIT6OperationCompleted, userState);
            }
            
            private void OnSubmitKFIT6OperationCompleted(object arg) {
                if ((this.SubmitKFIT6Completed != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.SubmitKFIT6Completed(this, new SubmitKFIT6CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }

            [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/webservices/raldaro/SubmitKFIT4", RequestNamespace="http://services.example/webservices/raldaro", ResponseNamespace="http://services.example/webservices/raldaro", Use= System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public string SubmitKFIT4(string kfiXml) {
                object[] results = this.Invoke("SubmitKFIT4", new object[] {
                            kfiXml});
                return ((string)(results[0]));
            }
            
            public new void SubmitKFIT4Async(string kfiXml) {
                this.SubmitKFIT4Async(kfiXml, null);
            }
            
            public new void SubmitKFIT4Async(string kfiXml, object userState) {
                if ((this.SubmitKFIT4OperationCompleted == null)) {
                    this.SubmitKFIT4OperationCompleted = new System.Threading.SendOrPostCallback(this.OnSubmitKFIT4OperationCompleted);
                }
                this.InvokeAsync("SubmitKFIT4", new object[] {
                            kfiXml}, this.SubmitKFIT4OperationCompleted, userState);
            }
            
            private void OnSubmitKFIT4OperationCompleted(object arg) {
                if ((this.SubmitKFIT4Completed != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.SubmitKFIT4Completed(this, new SubmitKFIT4CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }

            [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/webservices/raldaro/SubmitKFIT5", RequestNamespace="http://services.example/webservices/raldaro", ResponseNamespace="http://services.example/webservices/raldaro", Use= System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public string SubmitKFIT5(string kfiXml) {
                object[] results = this.Invoke("SubmitKFIT5", new object[] {
                            kfiXml});
                return ((string)(results[0]));
            }
            
            public new void SubmitKFIT5Async(string kfiXml) {
                this.SubmitKFIT5Async(kfiXml, null);
            }
            
            public new void SubmitKFIT5Async(string kfiXml, object userState) {
                if ((this.SubmitKFIT5OperationCompleted == null)) {
                    this.SubmitKFIT5OperationCompleted = new System.Threading.SendOrPostCallback(this.OnSubmitKFIT5OperationCompleted);
                }
                this.InvokeAsync("SubmitKFIT5", new object[] {
                            kfiXml}, this.SubmitKFIT5OperationCompleted, userState);
            }
            
            private void OnSubmitKFIT5OperationCompleted(object arg) {
                if ((this.SubmitKFIT5Completed != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.SubmitKFIT5Completed(this, new SubmitKFIT5CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }

            [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/webservices/raldaro/SubmitAIP", RequestNamespace="http://services.example/webservices/raldaro", ResponseNamespace="http://services.example/webservices/raldaro", Use= System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public System.Xml.XmlNode SubmitAIP(string aipXml) {
                object[] results = this.Invoke("SubmitAIP", new object[] {
                            aipXml});
                return ((System.Xml.XmlNode)(results[0]));
            }
            
            public new void SubmitAIPAsync(string aipXml) {
                this.SubmitAIPAsync(aipXml, null);
            }
            
            public new void SubmitAIPAsync(string aipXml, object userState) {
                if ((this.SubmitAIPOperationCompleted == null)) {
                    this.SubmitAIPOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSubmitAIPOperationCompleted);
                }
                this.InvokeAsync("SubmitAIP", new object[] {
                            aipXml}, this.SubmitAIPOperationCompleted, userState);
            }

            private void OnSubmitAIPOperationCompleted(object arg) {
                if ((this.SubmitAIPCompleted != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.SubmitAIPCompleted(this, new SubmitAIPCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/webservices/raldaro/SubmitCaseTrack", RequestNamespace="http://services.example/webservices/raldaro", ResponseNamespace="http://services.example/webservices/raldaro", Use= System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public System.Xml.XmlNode SubmitCaseTrack(string ctXml) {
                object[] results = this.Invoke("SubmitCaseTrack", new object[] {
                            ctXml});
                return ((System.Xml.XmlNode)(results[0]));
            }
            
            public new void SubmitCaseTrackAsync(string ctXml) {
                this.SubmitCaseTrackAsync(ctXml, null);
            }
            
            public new void SubmitCaseTrackAsync(string ctXml, object userState) {
                if ((this.SubmitCaseTrackOperationCompleted == null)) {
                    this.SubmitCaseTrackOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSubmitCaseTrackOperationCompleted);
                }
                this.InvokeAsync("SubmitCaseTrack", new object[] {
                            ctXml}, this.SubmitCaseTrackOperationCompleted, userState);
            }
            
            private void OnSubmitCaseTrackOperationCompleted(object arg) {
                if ((this.SubmitCaseTrackCompleted != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.SubmitCaseTrackCompleted(this, new SubmitCaseTrackCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            public new void CancelAsync(object userState) {
                base.CancelAsync(userState);
            }
        }
    }
}
