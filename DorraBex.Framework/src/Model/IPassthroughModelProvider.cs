namespace DorraBex.Framework.Model
{
    /// <summary>
    /// A view model whose [Passthrough] properties forward to the data models registered with it.
    /// </summary>
    public interface IPassthroughModelProvider
    {
        /// <summary>
        /// The data model that the named view model property forwards to; null when none does.
        /// </summary>
        object GetModelFromPropertyName(string propertyName);
    }
}
