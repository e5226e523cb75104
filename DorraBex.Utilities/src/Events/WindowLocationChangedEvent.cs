namespace DorraBex.Utilities.Events
{
    /// <summary>
    /// Published on the application events when the application frame moves; open WPF popups
    /// re-place themselves next to it.
    /// </summary>
    public class WindowLocationChangedEvent
    {
    }
}
