using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace DorraBex.Offline.Forms.Shared
{
    public interface IComponentUpdateService
    {
        ComponentUpdate getUpdate(ComponentVersion componentVersion, string[] acceptedFormats);
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.1434")]
    public delegate void getUpdateCompletedEventHandler(object sender, getUpdateCompletedEventArgs e);
}
