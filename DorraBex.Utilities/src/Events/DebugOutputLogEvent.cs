namespace DorraBex.Utilities.Events
{
    /// <summary>
    /// Published while the debug output window is on, with a line for it to show: the contextual
    /// information id of a field, or the automation path to a control.
    /// </summary>
    public class DebugOutputLogEvent
    {
        public enum TypeEnum
        {
            ContextInfo,
            AutoPath
        }

        public DebugOutputLogEvent(TypeEnum type, string text)
        {
            Type = type;
            Text = text;
        }

        public TypeEnum Type { get; private set; }
        public string Text { get; private set; }
    }
}
