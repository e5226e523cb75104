using System.ComponentModel;
using System.CodeDom.Compiler;
using DorraBex.Components.Core.Service;

namespace DorraBex.Components.Core.Service
{
    public interface IComponentUpdateService
    {
        byte[] getComponent(string updateLocation);

        ComponentDescriptor[] getComponentCatalogue();

        ComponentDescriptor getLatestComponentVersion(string componentName);

        ComponentDescriptor[] getUpdateRoster(ComponentDescriptor[] existingVersions);

        ComponentDescriptor[] getVersionHistory(string componentName);

        void addComponentUpdate(string componentName, int oldVersion, ComponentUpdateFormat format, byte[] data);

        void beginComponentUpdate(string componentName);

        void commitComponentUpdate(string componentName);

        void cancelComponentUpdate(string componentName);

        string getVersionManifest(string componentName, int version);

        void addComponentUpdateManifest(string componentName, string manifest);
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
    public delegate void getComponentCompletedEventHandler(
        object sender, 
        DorraBex.Components.Core.Service.getComponentCompletedEventArgs e);

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
    public delegate void getComponentCatalogueCompletedEventHandler(
        object sender, 
        DorraBex.Components.Core.Service.getComponentCatalogueCompletedEventArgs e);

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
    public delegate void getLatestComponentVersionCompletedEventHandler(
        object sender, 
        DorraBex.Components.Core.Service.getLatestComponentVersionCompletedEventArgs e);

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
    public delegate void getUpdateRosterCompletedEventHandler(
        object sender, 
        DorraBex.Components.Core.Service.getUpdateRosterCompletedEventArgs e);

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
    public delegate void getVersionHistoryCompletedEventHandler(
        object sender, 
        DorraBex.Components.Core.Service.getVersionHistoryCompletedEventArgs e);

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
    public delegate void addComponentUpdateCompletedEventHandler(
            object sender,
            AsyncCompletedEventArgs e);

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
    public delegate void beginComponentUpdateCompletedEventHandler(
            object sender,
            AsyncCompletedEventArgs e);

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
    public delegate void commitComponentUpdateCompletedEventHandler(
            object sender,
            AsyncCompletedEventArgs e);

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
    public delegate void cancelComponentUpdateCompletedEventHandler(
            object sender,
            AsyncCompletedEventArgs e);

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
    public delegate void getVersionManifestCompletedEventHandler(
        object sender, 
        DorraBex.Components.Core.Service.getVersionManifestCompletedEventArgs e);

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
    public delegate void addComponentUpdateManifestCompletedEventHandler(
            object sender,
            AsyncCompletedEventArgs e);
}
