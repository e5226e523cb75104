#pragma warning disable 1591

namespace DorraBex.Registration.Core.WsUserService {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Every operation is an explicit interface member, so callers must hold the object as
    /// IWsUserService; a reference typed as WsUserServiceWse shows none of them.
    /// </summary>
    public class WsUserServiceWse : com.ixveLor.ServiceModel.ServiceClient, IWsUserService {
        
        /// <summary>
        /// Creates a new WsUserServiceWseClientProtocol on every call; this is the only place in
        /// the class where the nested type is constructed.
        /// </summary>
        protected override com.ixveLor.ServiceModel.Protocols.IClientProtocol CreateClientProtocol() {
            return new WsUserServiceWseClientProtocol();
        }
        
        void IWsUserService.changePassword(string password) {
            // No value comes back, so the array that Invoke returns is ignored.
            this.Invoke("changePassword", new object[] {
                        password});
        }
        
        void IWsUserService.changePasswordAndPersonalInfo(string password, WsPersonalInfo[] personalInfo) {
            // The array keeps the order of the nested method's parameters: password first, then
            // personalInfo.
            this.Invoke("changePasswordAndPersonalInfo", new object[] {
                        password,
                        personalInfo});
        }
        
        RegistrationResult IWsUserService.addUser(RegistrationRequest request) {
            object[] results = this.Invoke("addUser", new object[] {
                        request});
            // A null result passes through this reference cast as null, while an object of any
            // other type throws InvalidCastException.
            return ((RegistrationResult)(results[0]));
        }
        
        int IWsUserService.updateUserInformation(UserInfo updatedInfo) {
            object[] results = this.Invoke("updateUserInformation", new object[] {
                        updatedInfo});
            // Unboxing to int throws NullReferenceException if element 0 is null and
            // InvalidCastException if it holds anything other than a boxed int, so a missing or
            // non-integer reply surfaces here as an exception.
            return ((int)(results[0]));
        }
        
        int IWsUserService.updateAbilities(string subordinate, string[] abilities) {
            object[] results = this.Invoke("updateAbilities", new object[] {
                        subordinate,
                        abilities});
            return ((int)(results[0]));
        }
        
        UserDetails IWsUserService.getUserInformation() {
            // The operation takes no parameters, so it passes an empty array rather than null.
            object[] results = this.Invoke("getUserInformation", new object[0]);
            return ((UserDetails)(results[0]));
        }
        
        int IWsUserService.updateSubordinateIsActive(string subordinate, bool isActive) {
            // isActive is boxed into the object array as a bool.
            object[] results = this.Invoke("updateSubordinateIsActive", new object[] {
                        subordinate,
                        isActive});
            return ((int)(results[0]));
        }
        
        int IWsUserService.updateSubordinateEmailAddress(string subordinate, string emailAddress) {
            object[] results = this.Invoke("updateSubordinateEmailAddress", new object[] {
                        subordinate,
                        emailAddress});
            return ((int)(results[0]));
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Web.Services.WebServiceBindingAttribute(Name="UserSoapBinding", Namespace="http://user.webservice.raldaro.ixvelor.com")]
        internal class WsUserServiceWseClientProtocol : com.ixveLor.ServiceModel.Protocols.WseSoapClientProtocol {
            
            public WsUserServiceWseClientProtocol() {
                // Every new protocol starts with this fixed default endpoint Url.
                this.Url = "http://localhost:7001/SecureWeb/services/User";
            }
            
            /// <summary>
            /// Document style with literal use and wrapped parameters: the arguments become child
            /// elements of a single wrapper element in the request namespace, with no SOAP encoding
            /// type data. The empty first argument sends an empty SOAPAction.
            /// </summary>
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://user.webservice.raldaro.ixvelor.com", ResponseNamespace="http://user.webservice.raldaro.ixvelor.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public void changePassword(string password) {
                this.Invoke("changePassword", new object[] {
                            password});
            }
            
            /// <summary>
            /// The XmlArrayItem attribute names each personalInfo entry "item" and does not mark
            /// entries as nillable.
            /// </summary>
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://user.webservice.raldaro.ixvelor.com", ResponseNamespace="http://user.webservice.raldaro.ixvelor.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            public void changePasswordAndPersonalInfo(string password, [System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false)] WsPersonalInfo[] personalInfo) {
                this.Invoke("changePasswordAndPersonalInfo", new object[] {
                            password,
                            personalInfo});
            }
            
            /// <summary>
            /// The return attribute names the response element addUserReturn. The other operations
            /// that return a value follow the same pattern: the method name followed by Return.
            /// </summary>
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://user.webservice.raldaro.ixvelor.com", ResponseNamespace="http://user.webservice.raldaro.ixvelor.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            [return: System.Xml.Serialization.XmlElementAttribute("addUserReturn")]
            public RegistrationResult addUser(RegistrationRequest request) {
                object[] results = this.Invoke("addUser", new object[] {
                            request});
                // A null result stays null; an object of any other type throws
                // InvalidCastException.
                return ((RegistrationResult)(results[0]));
            }
            
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://user.webservice.raldaro.ixvelor.com", ResponseNamespace="http://user.webservice.raldaro.ixvelor.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            [return: System.Xml.Serialization.XmlElementAttribute("updateUserInformationReturn")]
            public int updateUserInformation(UserInfo updatedInfo) {
                object[] results = this.Invoke("updateUserInformation", new object[] {
                            updatedInfo});
                // As in the outer class, a null or non-int element 0 throws while unboxing.
                return ((int)(results[0]));
            }
            
            /// <summary>
            /// The abilities entries use the same "item" element naming as personalInfo in
            /// changePasswordAndPersonalInfo.
            /// </summary>
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://user.webservice.raldaro.ixvelor.com", ResponseNamespace="http://user.webservice.raldaro.ixvelor.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            [return: System.Xml.Serialization.XmlElementAttribute("updateAbilitiesReturn")]
            public int updateAbilities(string subordinate, [System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false)] string[] abilities) {
                object[] results = this.Invoke("updateAbilities", new object[] {
                            subordinate,
                            abilities});
                return ((int)(results[0]));
            }
            
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://user.webservice.raldaro.ixvelor.com", ResponseNamespace="http://user.webservice.raldaro.ixvelor.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            [return: System.Xml.Serialization.XmlElementAttribute("getUserInformationReturn")]
            public UserDetails getUserInformation() {
                // An empty argument array sends an empty wrapper element for this operation.
                object[] results = this.Invoke("getUserInformation", new object[0]);
                return ((UserDetails)(results[0]));
            }
            
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://user.webservice.raldaro.ixvelor.com", ResponseNamespace="http://user.webservice.raldaro.ixvelor.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            [return: System.Xml.Serialization.XmlElementAttribute("updateSubordinateIsActiveReturn")]
            public int updateSubordinateIsActive(string subordinate, bool isActive) {
                // The argument order, subordinate then isActive, matches the parameter list and
                // the outer call.
                object[] results = this.Invoke("updateSubordinateIsActive", new object[] {
                            subordinate,
                            isActive});
                return ((int)(results[0]));
            }
            
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://user.webservice.raldaro.ixvelor.com", ResponseNamespace="http://user.webservice.raldaro.ixvelor.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            [return: System.Xml.Serialization.XmlElementAttribute("updateSubordinateEmailAddressReturn")]
            public int updateSubordinateEmailAddress(string subordinate, string emailAddress) {
                object[] results = this.Invoke("updateSubordinateEmailAddress", new object[] {
                            subordinate,
                            emailAddress});
                // Same unboxing rule as the other int results: a null or non-int element 0 throws
                // here instead of returning.
                return ((int)(results[0]));
            }
        }
    }
}

#pragma warning restore 1591
