namespace DorraBex.Client.Utilities
{
    /// <summary>
    /// Marks a container whose own name is not part of its child controls' keys: a control key
    /// (FormUtils.GetControlKey) stops at the first INamelessContainer parent.
    /// </summary>
    public interface INamelessContainer
    {
    }
}
