namespace DorraBex.Utilities.Events
{
    /// <summary>
    /// Published on the application events when an open form goes ahead with closing.
    /// </summary>
    public class FormClosingEvent
    {
    }
}
