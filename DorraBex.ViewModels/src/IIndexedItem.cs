/*
 * Exposes a read-only position number for items kept in an ordered set.
 */
namespace DorraBex.ViewModels
{
    public interface IIndexedItem
    {
        int Index { get; }
    }
}
