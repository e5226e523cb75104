/*
 * Client for two registration service operations: fetching system parameters and removing an admin
 * from a user. The public class implements IRegistrationWebService explicitly and forwards each
 * call by operation name to the inherited Invoke, then unpacks results[0]. CreateClientProtocol
 * supplies the nested protocol, whose attributes describe the SOAP actions and wrapped literal
 * messages. Both operations send AuthHeaderValue as a SOAP header.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using com.ixveLor.ServiceModel;
using com.ixveLor.ServiceModel.Protocols;

namespace DorraBex.Offline.Registration.RegistrationWebService
{
    /// <summary>
    /// Client of the registration web service (RegistrationService.asmx).
    /// </summary>
    public class RegistrationWebService : ServiceClient, IRegistrationWebService
    {
        [DebuggerStepThroughAttribute()]
        [DesignerCategoryAttribute("code")]
        [WebServiceBindingAttribute(Name = "RegistrationServiceSoap", Namespace = "http://ixvelor.co.uk/webservices/raldaro")]
        internal class RegistrationWebServiceClientProtocol : SoapHttpServiceClientProtocol
        {
            /// <summary>
            /// Null until AuthHeaderValue is assigned.
            /// </summary>
            private AuthHeader authHeaderValueField;

            public RegistrationWebServiceClientProtocol()
            {
                this.Url = "http://localhost/BRITERIOWebServices/RegistrationService.asmx";
            }

            /// <summary>
            /// Named by both SoapHeaderAttribute entries below; a rename must be mirrored there.
            /// </summary>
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

            [SoapHeaderAttribute("AuthHeaderValue")]
            [SoapDocumentMethodAttribute("http://ixvelor.co.uk/webservices/raldaro/GetSystemParameters", RequestNamespace = "http://ixvelor.co.uk/webservices/raldaro", ResponseNamespace = "http://ixvelor.co.uk/webservices/raldaro", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
            public string GetSystemParameters(string lastDownloaded)
            {
                // lastDownloaded is the single argument, and the response's one value comes back
                // as a string in results[0].
                object[] results = this.Invoke("GetSystemParameters", new object[] {
                        lastDownloaded});
                return ((string)(results[0]));
            }

            [SoapHeaderAttribute("AuthHeaderValue")]
            [SoapDocumentMethodAttribute("http://ixvelor.co.uk/webservices/raldaro/RemoveExistingAdminFromUser", RequestNamespace = "http://ixvelor.co.uk/webservices/raldaro", ResponseNamespace = "http://ixvelor.co.uk/webservices/raldaro", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
            public bool RemoveExistingAdminFromUser(string userName, string adminUserName)
            {
                // userName precedes adminUserName; both are strings, so swapping them would still
                // compile.
                object[] results = this.Invoke("RemoveExistingAdminFromUser", new object[] {
                        userName,
                        adminUserName});
                return ((bool)(results[0]));
            }
        }

        /// <summary>
        /// Makes a new protocol each time, starting from the default Url and a null header.
        /// </summary>
        protected override IClientProtocol CreateClientProtocol()
        {
            return new RegistrationWebServiceClientProtocol();
        }

        string IRegistrationWebService.GetSystemParameters(string lastDownloaded)
        {
            // Sends the argument in the same order as the protocol method; the cast fails if
            // results[0] holds something other than a string.
            object[] results = Invoke("GetSystemParameters", new object[] { lastDownloaded });
            return (string)results[0];
        }

        bool IRegistrationWebService.RemoveExistingAdminFromUser(string userName, string adminUserName)
        {
            // Keeps userName before adminUserName, matching the protocol method; the cast fails if
            // results[0] is not a bool.
            object[] results = Invoke("RemoveExistingAdminFromUser", new object[] { userName, adminUserName });
            return (bool)results[0];
        }

        public RegistrationWebService()
        {
        }
    }
}
