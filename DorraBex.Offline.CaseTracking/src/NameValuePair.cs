namespace DorraBex.Offline.CaseTracking
{
    /// <summary>
    /// A name with a value, e.g. a grid column's property name and its title.
    /// </summary>
    public class NameValuePair
    {
        public NameValuePair(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public string Value { get; private set; }
    }
}
