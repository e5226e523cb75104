namespace DorraBex.Products.ProductService {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ProductSoapBinding", Namespace="http://webservice.raldaro.ixvelor.com")]
    internal partial class ProductServiceWseClientProtocol : com.ixveLor.ServiceModel.Protocols.WseSoapClientProtocol {
        
        private System.Threading.SendOrPostCallback getProductsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getExclusiveProductsOperationCompleted;
        
        /// <remarks/>
        public ProductServiceWseClientProtocol() {
            this.Url = "http://productservice.example:7001/SecureWeb/services/Product";
        }
        
        /// <remarks/>
        public event getProductsCompletedEventHandler getProductsCompleted;
        
        /// <remarks/>
        public event getExclusiveProductsCompletedEventHandler getExclusiveProductsCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://webservice.raldaro.ixvelor.com", ResponseNamespace="http://webservice.raldaro.ixvelor.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("getProductsReturn")]
        public string getProducts() {
            object[] results = this.Invoke("getProducts", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getProductsAsync() {
            this.getProductsAsync(null);
        }
        
        /// <remarks/>
        public void getProductsAsync(object userState) {
            if ((this.getProductsOperationCompleted == null)) {
                this.getProductsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetProductsOperationCompleted);
            }
            this.InvokeAsync("getProducts", new object[0], this.getProductsOperationCompleted, userState);
        }
        
        private void OngetProductsOperationCompleted(object arg) {
            if ((this.getProductsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getProductsCompleted(this, new getProductsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://webservice.raldaro.ixvelor.com", ResponseNamespace="http://webservice.raldaro.ixvelor.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("getExclusiveProductsReturn")]
        public string getExclusiveProducts(System.DateTime lastUpdated) {
            object[] results = this.Invoke("getExclusiveProducts", new object[] {
                        lastUpdated});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getExclusiveProductsAsync(System.DateTime lastUpdated) {
            this.getExclusiveProductsAsync(lastUpdated, null);
        }
        
        /// <remarks/>
        public void getExclusiveProductsAsync(System.DateTime lastUpdated, object userState) {
            if ((this.getExclusiveProductsOperationCompleted == null)) {
                this.getExclusiveProductsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetExclusiveProductsOperationCompleted);
            }
            this.InvokeAsync("getExclusiveProducts", new object[] {
                        lastUpdated}, this.getExclusiveProductsOperationCompleted, userState);
        }
        
        private void OngetExclusiveProductsOperationCompleted(object arg) {
            if ((this.getExclusiveProductsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getExclusiveProductsCompleted(this, new getExclusiveProductsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}
