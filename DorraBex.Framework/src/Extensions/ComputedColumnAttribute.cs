using System;

namespace DorraBex.Framework.Extensions
{
    /// <summary>
    /// Specified that a property (or maybe even field) will have an implementation generated for it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field | AttributeTargets.Property)]
    public class ComputedColumnAttribute : Attribute
    {
        /// <summary>
        /// Marker only; it carries no settings.
        /// </summary>
        public ComputedColumnAttribute()
        {
        }
    }
}
