namespace DorraBex.Offline.Forms.Shared.AddressService
{
    using System;
    using System.ComponentModel;
    using com.ixveLor.Tasks;
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using com.ixveLor.ServiceModel.Protocols;
    
    #pragma warning disable 1591

    /// <remarks/>
    public class AddressService : com.ixveLor.ServiceModel.ServiceClient, IAddressService
    {
        /// <remarks/>
        public AddressService()
        {
        }

        protected override com.ixveLor.ServiceModel.Protocols.IClientProtocol CreateClientProtocol()
        {
            return new AddressServiceClientProtocol();
        }

        string IAddressService.VerifyAddress(string addressLine1, string street, string district, string town, string county, string postCode) {
            object[] results = this.Invoke("VerifyAddress", new object[] {
                        addressLine1,
                        street,
                        district,
                        town,
                        county,
                        postCode});
            return ((string)(results[0]));
        }

        string IAddressService.VerifyAddressAndReturnMatches(string addressLine1, string street, string district, string town, string county, string postCode, ref string[] addressResult, ref string[] pickList) {
            object[] results = this.Invoke("VerifyAddressAndReturnMatches", new object[] {
                        addressLine1,
                        street,
                        district,
                        town,
                        county,
                        postCode,
                        addressResult,
                        pickList});
            addressResult = ((string[])(results[1]));
            pickList = ((string[])(results[2]));
            return ((string)(results[0]));
        }

        string IAddressService.GetBankAccountDetails(string locale, string[] encryptedAccountDetails) {
            object[] results = this.Invoke("GetBankAccountDetails", new object[] {
                        locale,
                        encryptedAccountDetails});
            return ((string)(results[0]));
        }

        string IAddressService.TestVerifyAddress(string addressLine1, string street, string district, string town, string county, string postCode) {
            object[] results = this.Invoke("TestVerifyAddress", new object[] {
                        addressLine1,
                        street,
                        district,
                        town,
                        county,
                        postCode});
            return ((string)(results[0]));
        }
    
        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Web.Services.WebServiceBindingAttribute(Name="AddressServiceSoap", Namespace="http://ixvelor.co.uk/webservices/raldaro")]
        internal class AddressServiceClientProtocol : com.ixveLor.ServiceModel.Protocols.SoapHttpServiceClientProtocol
        {
            
            private AuthHeader authHeaderValueField;

            private System.Threading.SendOrPostCallback VerifyAddressOperationCompleted;
            
            private System.Threading.SendOrPostCallback VerifyAddressAndReturnMatchesOperationCompleted;
            
            private System.Threading.SendOrPostCallback GetBankAccountDetailsOperationCompleted;

            private System.Threading.SendOrPostCallback TestVerifyAddressOperationCompleted;
            
            /// <remarks/>
            public AddressServiceClientProtocol()
            {
                this.Url = "http://localhost/BRITERIOWebServices/AddressService.asmx";
            }

            /// <remarks/>
            public AuthHeader AuthHeaderValue {
                get {
                    return this.authHeaderValueField;
                }
                set {
                    this.authHeaderValueField = value;
                }
            }

            /// <remarks/>
            public event VerifyAddressCompletedEventHandler VerifyAddressCompleted;
            
            /// <remarks/>
            public event VerifyAddressAndReturnMatchesCompletedEventHandler VerifyAddressAndReturnMatchesCompleted;
            
            /// <remarks/>
            public event GetBankAccountDetailsCompletedEventHandler GetBankAccountDetailsCompleted;

            /// <remarks/>
            public event TestVerifyAddressCompletedEventHandler TestVerifyAddressCompleted;
            
            /// <remarks/>
            [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ixvelor.co.uk/webservices/raldaro/VerifyAddress", RequestNamespace="http://ixvelor.co.uk/webservices/raldaro", ResponseNamespace="http://ixvelor.co.uk/webservices/raldaro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public string VerifyAddress(string addressLine1, string street, string district, string town, string county, string postCode) {
                object[] results = this.Invoke("VerifyAddress", new object[] {
                            addressLine1,
                            street,
                            district,
                            town,
                            county,
                            postCode});
                return ((string)(results[0]));
            }
            
            /// <remarks/>
            public void VerifyAddressAsync(string addressLine1, string street, string district, string town, string county, string postCode) {
                this.VerifyAddressAsync(addressLine1, street, district, town, county, postCode, null);
            }
            
            /// <remarks/>
            public void VerifyAddressAsync(string addressLine1, string street, string district, string town, string county, string postCode, object userState) {
                if ((this.VerifyAddressOperationCompleted == null)) {
                    this.VerifyAddressOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVerifyAddressOperationCompleted);
                }
                this.InvokeAsync("VerifyAddress", new object[] {
                            addressLine1,
                            street,
                            district,
                            town,
                            county,
                            postCode}, this.VerifyAddressOperationCompleted, userState);
            }
            
            private void OnVerifyAddressOperationCompleted(object arg) {
                if ((this.VerifyAddressCompleted != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.VerifyAddressCompleted(this, new VerifyAddressCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            /// <remarks/>
            [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ixvelor.co.uk/webservices/raldaro/VerifyAddressAndReturnMatches", RequestNamespace="http://ixvelor.co.uk/webservices/raldaro", ResponseNamespace="http://ixvelor.co.uk/webservices/raldaro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public string VerifyAddressAndReturnMatches(string addressLine1, string street, string district, string town, string county, string postCode, ref string[] addressResult, ref string[] pickList) {
                object[] results = this.Invoke("VerifyAddressAndReturnMatches", new object[] {
                            addressLine1,
                            street,
                            district,
                            town,
                            county,
                            postCode,
                            addressResult,
                            pickList});
                addressResult = ((string[])(results[1]));
                pickList = ((string[])(results[2]));
                return ((string)(results[0]));
            }
            
            /// <remarks/>
            public void VerifyAddressAndReturnMatchesAsync(string addressLine1, string street, string district, string town, string county, string postCode, string[] addressResult, string[] pickList) {
                this.VerifyAddressAndReturnMatchesAsync(addressLine1, street, district, town, county, postCode, addressResult, pickList, null);
            }
            
            /// <remarks/>
            public void VerifyAddressAndReturnMatchesAsync(string addressLine1, string street, string district, string town, string county, string postCode, string[] addressResult, string[] pickList, object userState) {
                if ((this.VerifyAddressAndReturnMatchesOperationCompleted == null)) {
                    this.VerifyAddressAndReturnMatchesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVerifyAddressAndReturnMatchesOperationCompleted);
                }
                this.InvokeAsync("VerifyAddressAndReturnMatches", new object[] {
                            addressLine1,
                            street,
                            district,
                            town,
                            county,
                            postCode,
                            addressResult,
                            pickList}, this.VerifyAddressAndReturnMatchesOperationCompleted, userState);
            }
            
            private void OnVerifyAddressAndReturnMatchesOperationCompleted(object arg) {
                if ((this.VerifyAddressAndReturnMatchesCompleted != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.VerifyAddressAndReturnMatchesCompleted(this, new VerifyAddressAndReturnMatchesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            /// <remarks/>
            [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ixvelor.co.uk/webservices/raldaro/GetBankAccountDetails", RequestNamespace="http://ixvelor.co.uk/webservices/raldaro", ResponseNamespace="http://ixvelor.co.uk/webservices/raldaro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public string GetBankAccountDetails(string locale, string[] encryptedAccountDetails) {
                object[] results = this.Invoke("GetBankAccountDetails", new object[] {
                            locale,
                            encryptedAccountDetails });
                return ((string)(results[0]));
            }
            
            /// <remarks/>
            public void GetBankAccountDetailsAsync(string locale, string[] encryptedAccountDetails) {
                this.GetBankAccountDetailsAsync(locale, encryptedAccountDetails, null);
            }
            
            /// <remarks/>
            public void GetBankAccountDetailsAsync(string locale, string[] encryptedAccountDetails, object userState) {
                if ((this.GetBankAccountDetailsOperationCompleted == null)) {
                    this.GetBankAccountDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetBankAccountDetailsOperationCompleted);
                }
                this.InvokeAsync("GetBankAccountDetails", new object[] {
                            locale,
                            encryptedAccountDetails}, this.GetBankAccountDetailsOperationCompleted, userState);
            }

            private void OnGetBankAccountDetailsOperationCompleted(object arg)
            {
                if ((this.GetBankAccountDetailsCompleted != null))
                {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.GetBankAccountDetailsCompleted(this, new GetBankAccountDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }

            /// <remarks/>
            [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ixvelor.co.uk/webservices/raldaro/TestVerifyAddress", RequestNamespace="http://ixvelor.co.uk/webservices/raldaro", ResponseNamespace="http://ixvelor.co.uk/webservices/raldaro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public string TestVerifyAddress(string addressLine1, string street, string district, string town, string county, string postCode) {
                object[] results = this.Invoke("TestVerifyAddress", new object[] {
                            addressLine1,
                            street,
                            district,
                            town,
                            county,
                            postCode});
                return ((string)(results[0]));
            }
            
            /// <remarks/>
            public void TestVerifyAddressAsync(string addressLine1, string street, string district, string town, string county, string postCode) {
                this.TestVerifyAddressAsync(addressLine1, street, district, town, county, postCode, null);
            }
            
            /// <remarks/>
            public void TestVerifyAddressAsync(string addressLine1, string street, string district, string town, string county, string postCode, object userState) {
                if ((this.TestVerifyAddressOperationCompleted == null)) {
                    this.TestVerifyAddressOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTestVerifyAddressOperationCompleted);
                }
                this.InvokeAsync("TestVerifyAddress", new object[] {
                            addressLine1,
                            street,
                            district,
                            town,
                            county,
                            postCode}, this.TestVerifyAddressOperationCompleted, userState);
            }
            
            private void OnTestVerifyAddressOperationCompleted(object arg) {
                if ((this.TestVerifyAddressCompleted != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.TestVerifyAddressCompleted(this, new TestVerifyAddressCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            /// <remarks/>
            public new void CancelAsync(object userState) {
                base.CancelAsync(userState);
            }
        }
    }
    
    /// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1434")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ixvelor.co.uk/webservices/raldaro")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://ixvelor.co.uk/webservices/raldaro", IsNullable=false)]
    public class AuthHeader : System.Web.Services.Protocols.SoapHeader {
        
        private string userNameField;
        
        private string passwordField;

        private System.Xml.XmlAttribute[] anyAttrField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElement(Order=0)]
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElement(Order=1)]
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }

#pragma warning restore 1591
}
