/*
 * Gives each collection item a GUID string Id, fixed at construction, and an Index that
 * ModelCollection rewrites whenever it reorders its items.
 */
using DorraBex.Shared.Utilities;
using JetBrains.Annotations;

namespace DorraBex.Framework.Model
{
    public abstract class ModelCollectionItem : ModelBase
    {
        protected ModelCollectionItem([CanBeNull] ModelBase parent)
            : base(parent)
        {
            Id = System.Guid.NewGuid().ToString();
        }

        internal string Id { get; private set; }

        internal int Index { get; set; }
    }
}
