using System;

namespace DorraBex.Framework.Validation.Attributes
{
    /// <summary>
    /// Read only for the unit it holds; it creates no rule of its own.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class UnitAttribute : Attribute
    {
        /// <summary>
        /// Indicates which <see cref="UnitType"/> this ModelBase is using so that the appropriate <see cref="ValidationRule"/>s can be
        /// applied eg. an Application with UnitType.Year must apply a Year Range Rule rather than a Month Range Rule and vice versa.
        /// </summary>
        public UnitType UnitType { get; set; }

        public UnitAttribute(UnitType unitType)
        {
            UnitType = unitType;
        }
    }
}
