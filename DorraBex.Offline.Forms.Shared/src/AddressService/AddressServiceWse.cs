using System.Web.Services;
using System.Web.Services.Protocols;
using System.ComponentModel;
using System.Diagnostics;
using com.ixveLor.ServiceModel;
using System.Threading;
using com.ixveLor.ServiceModel.Protocols;
using Microsoft.Web.Services3;

namespace DorraBex.Offline.Forms.Shared.AddressService
{
    public class AddressServiceWse : ServiceClient, IAddressService
    {
        
        protected override IClientProtocol CreateClientProtocol()
        {
            return new AddressServiceWseClientProtocol();
        }

        string IAddressService.VerifyAddress(string addressLine1, string street, string district, string town, string county, string postCode)
        {
            object[] results = this.Invoke("VerifyAddress", new object[] {
                        addressLine1,
                        street,
                        district,
                        town,
                        county,
                        postCode});
            return ((string)(results[0]));
        }

        string IAddressService.VerifyAddressAndReturnMatches(string addressLine1, string street, string district, string town, string county, string postCode, ref string[] addressResult, ref string[] pickList)
        {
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

        string IAddressService.GetBankAccountDetails(string locale, string[] encryptedAccountDetails)
        {
            object[] results = this.Invoke("GetBankAccountDetails", new object[] {
                        locale,
                        encryptedAccountDetails});
            return ((string)(results[0]));
        }

        string IAddressService.TestVerifyAddress(string addressLine1, string street, string district, string town, string county, string postCode)
        {
            object[] results = this.Invoke("TestVerifyAddress", new object[] {
                        addressLine1,
                        street,
                        district,
                        town,
                        county,
                        postCode});
            return ((string)(results[0]));
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Web.Services.WebServiceBindingAttribute(Name = "AddressServiceSoap", Namespace = "http://services.example/webservices/raldaro")]
        internal class AddressServiceWseClientProtocol : WseSoapClientProtocol
        {
            private AuthHeader authHeaderValueField;

            private System.Threading.SendOrPostCallback VerifyAddressOperationCompleted;
            private System.Threading.SendOrPostCallback VerifyAddressAndReturnMatchesOperationCompleted;
            private System.Threading.SendOrPostCallback GetBankAccountDetailsOperationCompleted;
            private System.Threading.SendOrPostCallback TestVerifyAddressOperationCompleted;

            public AuthHeader AuthHeaderValue
            {
                get
                {
                    return this.authHeaderValueField;
                }
                set
                {
                    this.authHeaderValueField = value;
                }
            }


            public AddressServiceWseClientProtocol()
                : base()
            {
                this.Url = Global.MapWSAUrl("localhost/BRITERIOWebServices/AddressService.asmx");
            }

            public event VerifyAddressCompletedEventHandler VerifyAddressCompleted;
            public event VerifyAddressAndReturnMatchesCompletedEventHandler VerifyAddressAndReturnMatchesCompleted;
            public event GetBankAccountDetailsCompletedEventHandler GetBankAccountDetailsCompleted;
            public event TestVerifyAddressCompletedEventHandler TestVerifyAddressCompleted;

            [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/webservices/raldaro/VerifyAddress", RequestNamespace = "http://services.example/webservices/raldaro", ResponseNamespace = "http://services.example/webservices/raldaro", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public string VerifyAddress(string addressLine1, string street, string district, string town, string county, string postCode)
            {
                object[] results = this.Invoke("VerifyAddress", new object[] {
                            addressLine1,
                            street,
                            district,
                            town,
                            county,
                            postCode});
                return ((string)(results[0]));
            }

            public void VerifyAddressAsync(string addressLine1, string street, string district, string town, string county, string postCode)
            {
                this.VerifyAddressAsync(addressLine1, street, district, town, county, postCode, null);
            }

            public void VerifyAddressAsync(string addressLine1, string street, string district, string town, string county, string postCode, object userState)
            {
                if ((this.VerifyAddressOperationCompleted == null))
                {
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

            private void OnVerifyAddressOperationCompleted(object arg)
            {
                if ((this.VerifyAddressCompleted != null))
                {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.VerifyAddressCompleted(this, new VerifyAddressCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }

            [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/webservices/raldaro/VerifyAddressAndReturnMatches", RequestNamespace = "http://services.example/webservices/raldaro", ResponseNamespace = "http://services.example/webservices/raldaro", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public string VerifyAddressAndReturnMatches(string addressLine1, string street, string district, string town, string county, string postCode, ref string[] addressResult, ref string[] pickList)
            {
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

            public void VerifyAddressAndReturnMatchesAsync(string addressLine1, string street, string district, string town, string county, string postCode, string[] addressResult, string[] pickList)
            {
                this.VerifyAddressAndReturnMatchesAsync(addressLine1, street, district, town, county, postCode, addressResult, pickList, null);
            }

            public void VerifyAddressAndReturnMatchesAsync(string addressLine1, string street, string district, string town, string county, string postCode, string[] addressResult, string[] pickList, object userState)
            {
                if ((this.VerifyAddressAndReturnMatchesOperationCompleted == null))
                {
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

            private void OnVerifyAddressAndReturnMatchesOperationCompleted(object arg)
            {
                if ((this.VerifyAddressAndReturnMatchesCompleted != null))
                {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.VerifyAddressAndReturnMatchesCompleted(this, new VerifyAddressAndReturnMatchesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }

            [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/webservices/raldaro/GetBankAccountDetails", RequestNamespace = "http://services.example/webservices/raldaro", ResponseNamespace = "http://services.example/webservices/raldaro", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public string GetBankAccountDetails(string locale, string[] encryptedAccountDetails)
            {
                object[] results = this.Invoke("GetBankAccountDetails", new object[] {
                            locale,
                            encryptedAccountDetails});
                return ((string)(results[0]));
            }

            public void GetBankAccountDetailsAsync(string locale, string[] encryptedAccountDetails)
            {
                this.GetBankAccountDetailsAsync(locale, encryptedAccountDetails, null);
            }

            public void GetBankAccountDetailsAsync(string locale, string[] encryptedAccountDetails, object userState)
            {
                if ((this.GetBankAccountDetailsOperationCompleted == null))
                {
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

            [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/webservices/raldaro/TestVerifyAddress", RequestNamespace = "http://services.example/webservices/raldaro", ResponseNamespace = "http://services.example/webservices/raldaro", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public string TestVerifyAddress(string addressLine1, string street, string district, string town, string county, string postCode)
            {
                object[] results = this.Invoke("TestVerifyAddress", new object[] {
                            addressLine1,
                            street,
                            district,
                            town,
                            county,
                            postCode});
                return ((string)(results[0]));
            }

            public void TestVerifyAddressAsync(string addressLine1, string street, string district, string town, string county, string postCode)
            {
                this.TestVerifyAddressAsync(addressLine1, street, district, town, county, postCode, null);
            }

            public void TestVerifyAddressAsync(string addressLine1, string street, string district, string town, string county, string postCode, object userState)
            {
                if ((this.TestVerifyAddressOperationCompleted == null))
                {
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

            private void OnTestVerifyAddressOperationCompleted(object arg)
            {
                if ((this.TestVerifyAddressCompleted != null))
                {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.TestVerifyAddressCompleted(this, new TestVerifyAddressCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }

            public new void CancelAsync(object userState)
            {
                base.CancelAsync(userState);
            }
        }
    }
}
