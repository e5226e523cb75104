/*
 * Exposes a DescriptionAttribute's Description text unchanged through a static extension method
 * named ToString.
 */
using System.ComponentModel;
using DorraBex.Utilities;

namespace DorraBex.Framework.Extensions
{
    public static class DescriptionAttributeExtensions
    {
        public static string ToString(this DescriptionAttribute attribute)
        {
            return attribute.Description;
        }
    }
}
