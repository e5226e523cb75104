using System;

namespace DorraBex.ViewModels
{
    /// <summary>
    /// Leaves the property, or the sub tab, out of the printed form.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class)]
    public class PrintFormIgnoreAttribute : Attribute
    {
    }
}
