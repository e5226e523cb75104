namespace DorraBex.Offline.FormDataModel
{
    /// <summary>
    /// A field context for one row of a list; Index counts from 1, like XPath positions.
    /// </summary>
    public class ListContext : FieldContext
    {
        public ListContext(string logicalName, int index)
            : base(logicalName)
        {
            this.Index = index;
        }

        public int Index { get; private set; }
    }
}
