namespace DorraBex.RemoteServices.IntermediaryPlatform
{
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("contextHeader", Namespace="http://www.dorrabex.com/xmlns/imedsap/2016-01-07", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorrabex.uk/xmlns/core/2015-02-25")]
    [System.SerializableAttribute()]
    public class ContextHeaderType : System.Web.Services.Protocols.SoapHeader {
        
        private string headerVersionField;
        
        private ChannelType channelField;
        private bool channelFieldSpecified;
        
        private string transactionIdField;
        
        private DeviceType deviceField;
        
        private string correlationIdField;
        
        private IdentityType identityField;
        
        private LocationType locationField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string headerVersion {
            get {
                return this.headerVersionField;
            }
            set {
                this.headerVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ChannelType channel {
            get {
                return this.channelField;
            }
            set {
                this.channelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool channelSpecified {
            get {
                return this.channelFieldSpecified;
            }
            set {
                this.channelFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string transactionId {
            get {
                return this.transactionIdField;
            }
            set {
                this.transactionIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public DeviceType device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string correlationId {
            get {
                return this.correlationIdField;
            }
            set {
                this.correlationIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public IdentityType identity {
            get {
                return this.identityField;
            }
            set {
                this.identityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public LocationType location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorrabex.uk/xmlns/core/2015-02-25")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    public class DeviceType {
        
        private string ipAddressField;
        
        private string deviceIdField;
        
        private string clientTypeField;
        
        private string clientVersionField;
        
        private string msisdnField;
        
        private string simIdField;
        
        private RootDetectedType rootDetectedField;
        private bool rootDetectedFieldSpecified;
        
        private string userAgentField;
        
        private string serviceProviderSessionIdField;
        
        private string macAddressField;
        
        private string osVersionField;
        
        private string browserVersionField;
        
        private System.DateTime createdDateField;
        private bool createdDateFieldSpecified;
        
        private bool virtualisedField;
        private bool virtualisedFieldSpecified;
        
        private string virtualisedSessionIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ipAddress {
            get {
                return this.ipAddressField;
            }
            set {
                this.ipAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string deviceId {
            get {
                return this.deviceIdField;
            }
            set {
                this.deviceIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string clientType {
            get {
                return this.clientTypeField;
            }
            set {
                this.clientTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string clientVersion {
            get {
                return this.clientVersionField;
            }
            set {
                this.clientVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string msisdn {
            get {
                return this.msisdnField;
            }
            set {
                this.msisdnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string simId {
            get {
                return this.simIdField;
            }
            set {
                this.simIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public RootDetectedType rootDetected {
            get {
                return this.rootDetectedField;
            }
            set {
                this.rootDetectedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rootDetectedSpecified {
            get {
                return this.rootDetectedFieldSpecified;
            }
            set {
                this.rootDetectedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string userAgent {
            get {
                return this.userAgentField;
            }
            set {
                this.userAgentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string serviceProviderSessionId {
            get {
                return this.serviceProviderSessionIdField;
            }
            set {
                this.serviceProviderSessionIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string macAddress {
            get {
                return this.macAddressField;
            }
            set {
                this.macAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string osVersion {
            get {
                return this.osVersionField;
            }
            set {
                this.osVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string browserVersion {
            get {
                return this.browserVersionField;
            }
            set {
                this.browserVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public System.DateTime createdDate {
            get {
                return this.createdDateField;
            }
            set {
                this.createdDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool createdDateSpecified {
            get {
                return this.createdDateFieldSpecified;
            }
            set {
                this.createdDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public bool virtualised {
            get {
                return this.virtualisedField;
            }
            set {
                this.virtualisedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool virtualisedSpecified {
            get {
                return this.virtualisedFieldSpecified;
            }
            set {
                this.virtualisedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string virtualisedSessionId {
            get {
                return this.virtualisedSessionIdField;
            }
            set {
                this.virtualisedSessionIdField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorrabex.com/xmlns/imedsap/2016-01-07")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    public class MerchantDefined {
        
        private string merchantAccId1Field;
        
        private string merchantApplicationNoField;
        
        private string merchantChannelField;
        
        private string merchantUserIdField;
        
        private string merchantTransTypeField;
        
        private string merchantTransCodeField;
        
        private string merchantThisAccountOnlyField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string merchantAccId1 {
            get {
                return this.merchantAccId1Field;
            }
            set {
                this.merchantAccId1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string merchantApplicationNo {
            get {
                return this.merchantApplicationNoField;
            }
            set {
                this.merchantApplicationNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string merchantChannel {
            get {
                return this.merchantChannelField;
            }
            set {
                this.merchantChannelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string merchantUserId {
            get {
                return this.merchantUserIdField;
            }
            set {
                this.merchantUserIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string merchantTransType {
            get {
                return this.merchantTransTypeField;
            }
            set {
                this.merchantTransTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public string merchantTransCode {
            get {
                return this.merchantTransCodeField;
            }
            set {
                this.merchantTransCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public string merchantThisAccountOnly {
            get {
                return this.merchantThisAccountOnlyField;
            }
            set {
                this.merchantThisAccountOnlyField = value;
            }
        }
    }
    
    public class IMEDSAPServiceWse : com.ixveLor.ServiceModel.ServiceClient, IIMEDSAPService {
        
        protected override com.ixveLor.ServiceModel.Protocols.IClientProtocol CreateClientProtocol() {
            return new IMEDSAPServiceWseClientProtocol();
        }

        object IIMEDSAPService.getMortgageAccount(string accountReference, string surname) {
            return ((object[])(base.Invoke("getMortgageAccount", new object[] {
                        accountReference,
                        surname})))[0];
        }

        object IIMEDSAPService.getMortgageQuotes(System.DateTime completionDate, string[] productSchemeCodes, LoanContextType purposeOfLoan, LoanQuotationContextType loanQuotationContext, bool isPorting, bool isErcScheduleRequired, bool isConsolidatedFeeScenarioRequired, MortgageCalculationType[] calculationTypes, PropertyLocationType propertyLocation, bool propertyLocationSpecified, MonetaryType propertyValue, LoanComponentType[] loanElements, bool bulkMailing, bool rapidRemortgage, StageReleaseType[] stageReleases) {
            return ((object[])(base.Invoke("getMortgageQuotes", new object[] {
                        completionDate,
                        productSchemeCodes,
                        purposeOfLoan,
                        loanQuotationContext,
                        isPorting,
                        isErcScheduleRequired,
                        isConsolidatedFeeScenarioRequired,
                        calculationTypes,
                        propertyLocation,
                        propertyLocationSpecified,
                        propertyValue,
                        loanElements,
                        bulkMailing,
                        rapidRemortgage,
                        stageReleases})))[0];
        }

        object IIMEDSAPService.getBalanceForecast(string accountReference, System.DateTime date) {
            return ((object[])(base.Invoke("getBalanceForecast", new object[] {
                        accountReference,
                        date})))[0];
        }

        object IIMEDSAPService.getMortgageDetail(string accountReference, string surname) {
            return ((object[])(base.Invoke("getMortgageDetail", new object[] {
                        accountReference,
                        surname})))[0];
        }

        object IIMEDSAPService.getPaymentTransaction(GetPaymentTransactionRequestType requestDetails) {
            return ((object[])(base.Invoke("getPaymentTransaction", new object[] {
                        requestDetails})))[0];
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3190.0")]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Web.Services.WebServiceBindingAttribute(Name="IMEDSAPServiceSoapBinding", Namespace="http://www.dorrabex.com/service/imedsap/2016-01-07")]
        [XmlInclude(typeof(ProductFeatureType))]
        [XmlInclude(typeof(ServiceResponseWrapperType))]
        internal class IMEDSAPServiceWseClientProtocol 
            : com.ixveLor.ServiceModel.Protocols.WseSoapClientProtocol {

            private ContextHeaderType contextHeaderField;

            private System.Threading.SendOrPostCallback getMortgageAccountOperationCompleted;
            
            private System.Threading.SendOrPostCallback getMortgageQuotesOperationCompleted;
            
            private System.Threading.SendOrPostCallback getBalanceForecastOperationCompleted;
            
            private System.Threading.SendOrPostCallback getMortgageDetailOperationCompleted;
            
            private System.Threading.SendOrPostCallback getPaymentTransactionOperationCompleted;
            
            public IMEDSAPServiceWseClientProtocol() {
                this.Url = "http://localhost:7001/SecureWeb/services/IMEDSAPServicePort";
            }
            
            public ContextHeaderType contextHeader {
                get {
                    return this.contextHeaderField;
                }
                set {
                    this.contextHeaderField = value;
                }
            }
            
            public event getMortgageAccountCompletedEventHandler getMortgageAccountCompleted;
            
            public event getMortgageQuotesCompletedEventHandler getMortgageQuotesCompleted;
            
            public event getBalanceForecastCompletedEventHandler getBalanceForecastCompleted;
            
            public event getMortgageDetailCompletedEventHandler getMortgageDetailCompleted;
            
            public event getPaymentTransactionCompletedEventHandler getPaymentTransactionCompleted;

            [System.Web.Services.Protocols.SoapHeaderAttribute("contextHeader", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getMortgageAccountRequest", RequestNamespace="http://www.dorrabex.com/xmlns/imedsap/2016-01-07", ResponseNamespace="http://www.dorrabex.com/xmlns/imedsap/2016-01-07", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            [return: System.Xml.Serialization.XmlElementAttribute("error", typeof(ErrorResponseType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
            [return: System.Xml.Serialization.XmlElementAttribute("response", typeof(GetMortgageAccountResponseType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public object getMortgageAccount([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string accountReference, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string surname) {
                object[] results = this.Invoke("getMortgageAccount", new object[] {
                            accountReference,
                            surname});
                return results[0];
            }
            
            public void getMortgageAccountAsync(string accountReference, string surname) {
                this.getMortgageAccountAsync(accountReference, surname, null);
            }
            
            public void getMortgageAccountAsync(string accountReference, string surname, object userState) {
                if ((this.getMortgageAccountOperationCompleted == null)) {
                    this.getMortgageAccountOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetMortgageAccountOperationCompleted);
                }
                this.InvokeAsync("getMortgageAccount", new object[] {
                            accountReference,
                            surname}, this.getMortgageAccountOperationCompleted, userState);
            }
            
            private void OngetMortgageAccountOperationCompleted(object arg) {
                if ((this.getMortgageAccountCompleted != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.getMortgageAccountCompleted(this, new getMortgageAccountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            [System.Web.Services.Protocols.SoapHeaderAttribute("contextHeader", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getMortgageQuotesRequest", RequestNamespace="http://www.dorrabex.com/xmlns/imedsap/2016-01-07", ResponseNamespace="http://www.dorrabex.com/xmlns/imedsap/2016-01-07", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            [return: System.Xml.Serialization.XmlElementAttribute("error", typeof(ErrorResponseType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
            [return: System.Xml.Serialization.XmlElementAttribute("response", typeof(GetMortgageQuotesResponseType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public object getMortgageQuotes(
                    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="date")] System.DateTime completionDate, 
                    [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
                    [System.Xml.Serialization.XmlArrayItemAttribute("productSchemeCode", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] string[] productSchemeCodes, 
                    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] LoanContextType purposeOfLoan, 
                    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] LoanQuotationContextType loanQuotationContext, 
                    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool isPorting, 
                    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool isErcScheduleRequired, 
                    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool isConsolidatedFeeScenarioRequired, 
                    [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
                    [System.Xml.Serialization.XmlArrayItemAttribute("calculationType", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] MortgageCalculationType[] calculationTypes, 
                    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] PropertyLocationType propertyLocation, 
                    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlIgnoreAttribute()] bool propertyLocationSpecified, 
                    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] MonetaryType propertyValue, 
                    [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
                    [System.Xml.Serialization.XmlArrayItemAttribute("loanElement", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] LoanComponentType[] loanElements, 
                    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool bulkMailing, 
                    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool rapidRemortgage, 
                    [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
                    [System.Xml.Serialization.XmlArrayItemAttribute("stageRelease", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] StageReleaseType[] stageReleases) {
                object[] results = this.Invoke("getMortgageQuotes", new object[] {
                            completionDate,
                            productSchemeCodes,
                            purposeOfLoan,
                            loanQuotationContext,
                            isPorting,
                            isErcScheduleRequired,
                            isConsolidatedFeeScenarioRequired,
                            calculationTypes,
                            propertyLocation,
                            propertyLocationSpecified,
                            propertyValue,
                            loanElements,
                            bulkMailing,
                            rapidRemortgage,
                            stageReleases});
                return results[0];
            }
            
            public void getMortgageQuotesAsync(System.DateTime completionDate, string[] productSchemeCodes, LoanContextType purposeOfLoan, LoanQuotationContextType loanQuotationContext, bool isPorting, bool isErcScheduleRequired, bool isConsolidatedFeeScenarioRequired, MortgageCalculationType[] calculationTypes, PropertyLocationType propertyLocation, bool propertyLocationSpecified, MonetaryType propertyValue, LoanComponentType[] loanElements, bool bulkMailing, bool rapidRemortgage, StageReleaseType[] stageReleases) {
                this.getMortgageQuotesAsync(completionDate, productSchemeCodes, purposeOfLoan, loanQuotationContext, isPorting, isErcScheduleRequired, isConsolidatedFeeScenarioRequired, calculationTypes, propertyLocation, propertyLocationSpecified, propertyValue, loanElements, bulkMailing, rapidRemortgage, stageReleases, null);
            }
            
            public void getMortgageQuotesAsync(System.DateTime completionDate, string[] productSchemeCodes, LoanContextType purposeOfLoan, LoanQuotationContextType loanQuotationContext, bool isPorting, bool isErcScheduleRequired, bool isConsolidatedFeeScenarioRequired, MortgageCalculationType[] calculationTypes, PropertyLocationType propertyLocation, bool propertyLocationSpecified, MonetaryType propertyValue, LoanComponentType[] loanElements, bool bulkMailing, bool rapidRemortgage, StageReleaseType[] stageReleases, object userState) {
                if ((this.getMortgageQuotesOperationCompleted == null)) {
                    this.getMortgageQuotesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetMortgageQuotesOperationCompleted);
                }
                this.InvokeAsync("getMortgageQuotes", new object[] {
                            completionDate,
                            productSchemeCodes,
                            purposeOfLoan,
                            loanQuotationContext,
                            isPorting,
                            isErcScheduleRequired,
                            isConsolidatedFeeScenarioRequired,
                            calculationTypes,
                            propertyLocation,
                            propertyLocationSpecified,
                            propertyValue,
                            loanElements,
                            bulkMailing,
                            rapidRemortgage,
                            stageReleases}, this.getMortgageQuotesOperationCompleted, userState);
            }
            
            private void OngetMortgageQuotesOperationCompleted(object arg) {
                if ((this.getMortgageQuotesCompleted != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.getMortgageQuotesCompleted(this, new getMortgageQuotesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            [System.Web.Services.Protocols.SoapHeaderAttribute("contextHeader", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getBalanceForecastRequest", RequestNamespace="http://www.dorrabex.com/xmlns/imedsap/2016-01-07", ResponseNamespace="http://www.dorrabex.com/xmlns/imedsap/2016-01-07", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            [return: System.Xml.Serialization.XmlElementAttribute("error", typeof(ErrorResponseType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
            [return: System.Xml.Serialization.XmlElementAttribute("response", typeof(GetBalanceForecastResponseType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public object getBalanceForecast([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string accountReference, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="date")] System.DateTime date) {
                object[] results = this.Invoke("getBalanceForecast", new object[] {
                            accountReference,
                            date});
                return results[0];
            }
            
            public void getBalanceForecastAsync(string accountReference, System.DateTime date) {
                this.getBalanceForecastAsync(accountReference, date, null);
            }
            
            public void getBalanceForecastAsync(string accountReference, System.DateTime date, object userState) {
                if ((this.getBalanceForecastOperationCompleted == null)) {
                    this.getBalanceForecastOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetBalanceForecastOperationCompleted);
                }
                this.InvokeAsync("getBalanceForecast", new object[] {
                            accountReference,
                            date}, this.getBalanceForecastOperationCompleted, userState);
            }
            
            private void OngetBalanceForecastOperationCompleted(object arg) {
                if ((this.getBalanceForecastCompleted != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.getBalanceForecastCompleted(this, new getBalanceForecastCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            [System.Web.Services.Protocols.SoapHeaderAttribute("contextHeader", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getMortgageDetailRequest", RequestNamespace="http://www.dorrabex.com/xmlns/imedsap/2016-01-07", ResponseNamespace="http://www.dorrabex.com/xmlns/imedsap/2016-01-07", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            [return: System.Xml.Serialization.XmlElementAttribute("error", typeof(ErrorResponseType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
            [return: System.Xml.Serialization.XmlElementAttribute("response", typeof(GetMortgageDetailResponseType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public object getMortgageDetail([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string accountReference, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string surname) {
                object[] results = this.Invoke("getMortgageDetail", new object[] {
                            accountReference,
                            surname});
                return results[0];
            }
            
            public void getMortgageDetailAsync(string accountReference, string surname) {
                this.getMortgageDetailAsync(accountReference, surname, null);
            }
            
            public void getMortgageDetailAsync(string accountReference, string surname, object userState) {
                if ((this.getMortgageDetailOperationCompleted == null)) {
                    this.getMortgageDetailOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetMortgageDetailOperationCompleted);
                }
                this.InvokeAsync("getMortgageDetail", new object[] {
                            accountReference,
                            surname}, this.getMortgageDetailOperationCompleted, userState);
            }
            
            private void OngetMortgageDetailOperationCompleted(object arg) {
                if ((this.getMortgageDetailCompleted != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.getMortgageDetailCompleted(this, new getMortgageDetailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            [System.Web.Services.Protocols.SoapHeaderAttribute("contextHeader", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestElementName="getPaymentTransactionRequest", RequestNamespace="http://www.dorrabex.com/xmlns/imedsap/2016-01-07", ResponseNamespace="http://www.dorrabex.com/xmlns/imedsap/2016-01-07", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            [return: System.Xml.Serialization.XmlElementAttribute("error", typeof(ErrorResponseType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
            [return: System.Xml.Serialization.XmlElementAttribute("response", typeof(GetPaymentTransactionResponseType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public object getPaymentTransaction([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] GetPaymentTransactionRequestType requestDetails) {
                object[] results = this.Invoke("getPaymentTransaction", new object[] {
                            requestDetails});
                return results[0];
            }
            
            public void getPaymentTransactionAsync(GetPaymentTransactionRequestType requestDetails) {
                this.getPaymentTransactionAsync(requestDetails, null);
            }
            
            public void getPaymentTransactionAsync(GetPaymentTransactionRequestType requestDetails, object userState) {
                if ((this.getPaymentTransactionOperationCompleted == null)) {
                    this.getPaymentTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetPaymentTransactionOperationCompleted);
                }
                this.InvokeAsync("getPaymentTransaction", new object[] {
                            requestDetails}, this.getPaymentTransactionOperationCompleted, userState);
            }
            
            private void OngetPaymentTransactionOperationCompleted(object arg) {
                if ((this.getPaymentTransactionCompleted != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.getPaymentTransactionCompleted(this, new getPaymentTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            
            public new void CancelAsync(object userState) {
                base.CancelAsync(userState);
            }
        }
    }
}
