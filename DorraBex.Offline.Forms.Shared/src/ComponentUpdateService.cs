using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using com.ixveLor.ServiceModel;
using com.ixveLor.ServiceModel.Protocols;

namespace DorraBex.Offline.Forms.Shared;

public class ComponentUpdateService : ServiceClient, IComponentUpdateService
{
    [WebServiceBinding(Name = "ComponentUpdateServiceSoapBinding", Namespace = "http://componentupdates.webservice.raldaro.ixvelor.com")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [GeneratedCode("System.Web.Services", "2.0.50727.1434")]
    internal class ComponentUpdateServiceClientProtocol : SoapHttpServiceClientProtocol
    {
        private SendOrPostCallback getUpdateOperationCompleted;

        public ComponentUpdateServiceClientProtocol()
        {
            Url = "http://localhost:7001/SecureWeb/services/ComponentUpdateService";
        }

        public event getUpdateCompletedEventHandler getUpdateCompleted;

        [return: XmlElement("getUpdateReturn")]
        [SoapDocumentMethod("", RequestNamespace = "http://componentupdates.webservice.raldaro.ixvelor.com", ResponseNamespace = "http://componentupdates.webservice.raldaro.ixvelor.com", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public ComponentUpdate getUpdate(ComponentVersion componentVersion, [XmlElement("acceptedFormats")] string[] acceptedFormats)
        {
            var results = Invoke("getUpdate", new object[2] { componentVersion, acceptedFormats });
            return (ComponentUpdate)results[0];
        }

        public void getUpdateAsync(ComponentVersion componentVersion, string[] acceptedFormats)
        {
            getUpdateAsync(componentVersion, acceptedFormats, null);
        }

        public void getUpdateAsync(ComponentVersion componentVersion, string[] acceptedFormats, object userState)
        {
            if (getUpdateOperationCompleted == null) getUpdateOperationCompleted = OngetUpdateOperationCompleted;
            InvokeAsync("getUpdate", new object[2] { componentVersion, acceptedFormats }, getUpdateOperationCompleted, userState);
        }

        private void OngetUpdateOperationCompleted(object arg)
        {
            if (this.getUpdateCompleted != null)
            {
                var invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
                this.getUpdateCompleted(this, new getUpdateCompletedEventArgs(invokeCompletedEventArgs.Results, invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
            }
        }

        public new void CancelAsync(object userState)
        {
            base.CancelAsync(userState);
        }
    }

    protected override IClientProtocol CreateClientProtocol()
    {
        return new ComponentUpdateServiceClientProtocol();
    }

    ComponentUpdate IComponentUpdateService.getUpdate(ComponentVersion componentVersion, string[] acceptedFormats)
    {
        var results = Invoke("getUpdate", new object[2] { componentVersion, acceptedFormats });
        return (ComponentUpdate)results[0];
    }
}

[DesignerCategory("code")]
[DebuggerStepThrough]
[GeneratedCode("System.Xml", "2.0.50727.1434")]
[XmlType(Namespace = "http://componentupdates.webservice.raldaro.ixvelor.com")]
[Serializable]
public class ComponentVersion
{
    private string nameField;
    private VersionSpec versionSpecField;

    [XmlElement(IsNullable = true, Order = 0)]
    public string name
    {
        get { return nameField; }
        set { nameField = value; }
    }

    [XmlElement(IsNullable = true, Order = 1)]
    public VersionSpec versionSpec
    {
        get { return versionSpecField; }
        set { versionSpecField = value; }
    }
}

[DesignerCategory("code")]
[DebuggerStepThrough]
[GeneratedCode("System.Xml", "2.0.50727.1434")]
[XmlType(Namespace = "http://componentupdates.webservice.raldaro.ixvelor.com")]
[Serializable]
public class VersionSpec
{
    private string typeField;
    private string versionField;

    [XmlElement(IsNullable = true, Order = 0)]
    public string type
    {
        get { return typeField; }
        set { typeField = value; }
    }

    [XmlElement(IsNullable = true, Order = 1)]
    public string version
    {
        get { return versionField; }
        set { versionField = value; }
    }
}

[DesignerCategory("code")]
[DebuggerStepThrough]
[GeneratedCode("System.Xml", "2.0.50727.1434")]
[XmlType(Namespace = "http://componentupdates.webservice.raldaro.ixvelor.com")]
[Serializable]
public class ComponentUpdate
{
    private byte[] dataField;
    private string formatField;

    [XmlElement(DataType = "base64Binary", IsNullable = true, Order = 0)]
    public byte[] data
    {
        get { return dataField; }
        set { dataField = value; }
    }

    [XmlElement(IsNullable = true, Order = 1)]
    public string format
    {
        get { return formatField; }
        set { formatField = value; }
    }
}
