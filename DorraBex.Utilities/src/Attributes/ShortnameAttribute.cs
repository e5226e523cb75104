using System;

namespace DorraBex.Utilities.Attributes
{
    /// <summary>
    /// A short label for an enumeration member, for places too narrow for its description.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ShortnameAttribute : Attribute
    {
        public ShortnameAttribute(string shortname)
        {
            Shortname = shortname;
        }

        public string Shortname { get; private set; }
    }
}
