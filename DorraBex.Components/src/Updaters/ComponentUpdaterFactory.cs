/*
 * Picks the IComponentUpdater for a component from configuration, falls back to
 * DefaultComponentUpdater, and creates it by reflection.
 */
using System;
using DorraBex.Components.Core;
using DorraBex.Offline.Storage.Configuration;

namespace DorraBex.Components.Updaters
{
    public class ComponentUpdaterFactory
    {
        public static IComponentUpdater GetComponentUpdater(ComponentName componentName)
        {
            Type type = ComponentConfiguration.Instance.GetComponentUpdaterImpl(componentName);
            
            if (type == null) 
                type = typeof(DefaultComponentUpdater);

            // The interface is looked up by its simple name. The configured type also needs a
            // public parameterless constructor for Activator.CreateInstance.
            if(type.GetInterface(typeof(IComponentUpdater).Name)==null)
                throw new NotSupportedException(string.Format("The configured type {0} does not support {1}", 
                    type.Name, typeof(IComponentUpdater).Name));
            
            return (IComponentUpdater)Activator.CreateInstance(type);
        }
    }
}
