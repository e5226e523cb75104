using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace DorraBex.Offline.Forms.Shared.UpdateService
{
    public interface IUpdateService
    {
        new bool CheckForUpdate(string clientVersion, out string updateUrl);
        new bool CheckForSecureUpdate(string clientVersion, out string updateUrl, out string credsXml);
        new string[] GetUpdates(string clientVersion, string currentManifestId);
        new AssemblyDescription[] GetUpdater(AssemblyDescription[] clientAssemblyDescriptions);
        new bool UpdateRequired(string clientVersion, string currentManifestId);
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.1434")]
    public delegate void CheckForUpdateCompletedEventHandler(object sender, CheckForUpdateCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.1434")]
    public delegate void CheckForSecureUpdateCompletedEventHandler(object sender, CheckForSecureUpdateCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.1434")]
    public delegate void GetUpdatesCompletedEventHandler(object sender, GetUpdatesCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.1434")]
    public delegate void GetUpdaterCompletedEventHandler(object sender, GetUpdaterCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.1434")]
    public delegate void UpdateRequiredCompletedEventHandler(object sender, UpdateRequiredCompletedEventArgs e);
}
