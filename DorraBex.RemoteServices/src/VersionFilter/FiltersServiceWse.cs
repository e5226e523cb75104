using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using com.ixveLor.ServiceModel.Protocols;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;


namespace DorraBex.RemoteServices.VersionFilter
{
    public class FiltersServiceWse : com.ixveLor.ServiceModel.ServiceClient, IFiltersService
    {
        /// <remarks/>
        [GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
        [DebuggerStepThroughAttribute()]
        [DesignerCategoryAttribute("code")]
        [System.Web.Services.WebServiceBindingAttribute(Name = "FiltersSoapBinding", Namespace = "http://version.filters.webservice.raldaro.ixvelor.com")]
        internal class FiltersServiceWseClientProtocol : com.ixveLor.ServiceModel.Protocols.WseSoapClientProtocol
        {

            private System.Threading.SendOrPostCallback getFiltersOperationCompleted;

            private System.Threading.SendOrPostCallback updateVersionFilterOperationCompleted;

            /// <remarks/>
            public FiltersServiceWseClientProtocol()
            {
                this.Url = "http://localhost:7001/SecureWeb/services/Filters";
            }

            /// <remarks/>
            public event getFiltersCompletedEventHandler getFiltersCompleted;

            /// <remarks/>
            public event updateVersionFilterCompletedEventHandler updateVersionFilterCompleted;

            /// <remarks/>
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://version.filters.webservice.raldaro.ixvelor.com", ResponseNamespace = "http://version.filters.webservice.raldaro.ixvelor.com", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            [return: System.Xml.Serialization.XmlElementAttribute("getFiltersReturn")]
            public DorraBex.RemoteServices.VersionFilter.VersionFilterWrapper getFilters()
            {
                object[] results = this.Invoke("getFilters", new object[0]);
                return ((VersionFilterWrapper)(results[0]));
            }

            /// <remarks/>
            public void getFiltersAsync()
            {
                this.getFiltersAsync(null);
            }

            /// <remarks/>
            public void getFiltersAsync(object userState)
            {
                if ((this.getFiltersOperationCompleted == null))
                {
                    this.getFiltersOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetFiltersOperationCompleted);
                }
                this.InvokeAsync("getFilters", new object[0], this.getFiltersOperationCompleted, userState);
            }

            private void OngetFiltersOperationCompleted(object arg)
            {

                if ((this.getFiltersCompleted != null))
                {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.getFiltersCompleted(this, new getFiltersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }

            /// <remarks/>
            [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace = "http://version.filters.webservice.raldaro.ixvelor.com", ResponseNamespace = "http://version.filters.webservice.raldaro.ixvelor.com", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            [return: System.Xml.Serialization.XmlElementAttribute("updateVersionFilterReturn")]
            public int updateVersionFilter(DorraBex.RemoteServices.VersionFilter.VersionFilter source)
            {
                object[] results = this.Invoke("updateVersionFilter", new object[] {
            source});
                return ((int)(results[0]));
            }

            /// <remarks/>
            public void updateVersionFilterAsync(VersionFilter source)
            {
                this.updateVersionFilterAsync(source, null);
            }

            /// <remarks/>
            public void updateVersionFilterAsync(VersionFilter source, object userState)
            {
                if ((this.updateVersionFilterOperationCompleted == null))
                {
                    this.updateVersionFilterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateVersionFilterOperationCompleted);
                }
                this.InvokeAsync("updateVersionFilter", new object[] {
                    source}, this.updateVersionFilterOperationCompleted, userState);
            }

            private void OnupdateVersionFilterOperationCompleted(object arg)
            {
                if ((this.updateVersionFilterCompleted != null))
                {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.updateVersionFilterCompleted(this, new updateVersionFilterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }

            /// <remarks/>
            public new void CancelAsync(object userState)
            {
                base.CancelAsync(userState);
            }
        }

        protected override IClientProtocol CreateClientProtocol()
        {
            return new FiltersServiceWseClientProtocol();
        }

        VersionFilterWrapper IFiltersService.getFilters()
        {
            return (VersionFilterWrapper)base.Invoke("getFilters", new object[0])[0];
        }

        int IFiltersService.updateVersionFilter(VersionFilter source)
        {
            return (int)base.Invoke("updateVersionFilter", new object[] { source })[0];
        }
    }
}
