using System;

namespace DorraBex.Utilities.Attributes
{
    /// <summary>
    /// The display position of an enumeration member, independent of its numeric value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class OrderAttribute : Attribute
    {
        public OrderAttribute(int order)
        {
            Order = order;
        }

        public int Order { get; private set; }
    }
}
