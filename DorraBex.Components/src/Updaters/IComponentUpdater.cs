/*
 * Contract for applying one component version; ComponentUpdaterFactory chooses and creates the
 * implementation.
 */
using DorraBex.Components.Core;

namespace DorraBex.Components.Updaters
{
    public interface IComponentUpdater
    {
        void Apply(ComponentVersionDescriptor descriptor);
    }
}
