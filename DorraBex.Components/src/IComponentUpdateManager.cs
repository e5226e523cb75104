/*
 * Declares what a component update manager offers: checking for updates, applying one, validating
 * a component, getting the newest descriptor, and reporting whether an update is running.
 */
using System.Collections.Generic;
using DorraBex.Components.Core;

namespace DorraBex.Components
{
    public interface IComponentUpdateManager
    {
        void ApplyUpdate(ComponentVersionDescriptor descriptor);

        List<ComponentUpdateDescriptor> CheckForUpdates();

        bool IsComponentValid(ComponentName componentName);
        
        ComponentVersionDescriptor GetLatestComponentDescriptor(ComponentName componentName);

        bool IsUpdateInProgress(ComponentName componentName);
    }
}
