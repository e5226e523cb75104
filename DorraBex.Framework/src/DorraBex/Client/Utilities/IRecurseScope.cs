namespace DorraBex.Client.Utilities
{
    /// <summary>
    /// Marks a control whose child controls are reached when scope is set on it, as for a
    /// GroupBox or Panel.
    /// </summary>
    public interface IRecurseScope
    {
    }
}
