namespace DorraBex.Offline.FormDataModel
{
    /// <summary>
    /// Names a configured field (its logical name) and the context it sits in, so its data XPath
    /// can be built from its ancestors.
    /// </summary>
    public class FieldContext
    {
        public FieldContext(string logicalName)
        {
            this.LogicalName = logicalName;
        }

        public string LogicalName { get; private set; }

        public FieldContext ParentContext { get; set; }
    }
}
