/*
 * Picks the IUpdateMechanism type configured for a component and update format and creates it by
 * reflection. An unconfigured format throws ComponentUpdateFormatNotSupportedException.
 */
using System;
using DorraBex.Components.Core;
using DorraBex.Offline.Storage.Configuration;

namespace DorraBex.Components.Updaters.Mechanisms
{
    static class UpdateMechanismFactory
    {
        internal static IUpdateMechanism GetUpdateMechanism(ComponentName componentName, UpdateFormatType updateFormat)
        {
            Type type = ComponentConfiguration.Instance.GetUpdateMechanismImpl(componentName, updateFormat);
            if (type == null)
                throw new ComponentUpdateFormatNotSupportedException(updateFormat,
                    string.Format("The BRITERIO client cannot handle this type of update format {0}", updateFormat));
            // The interface is matched by simple name. The type also needs a public parameterless
            // constructor for Activator.CreateInstance.
            if (type.GetInterface(typeof(IUpdateMechanism).Name) == null)
                throw new NotSupportedException(
                    string.Format("The configured type {0} does not support {1}", type.Name,
                                  typeof (IUpdateMechanism).Name));

            return (IUpdateMechanism)Activator.CreateInstance(type);
        }
    }
}
