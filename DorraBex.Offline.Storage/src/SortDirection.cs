/*
 * Names the two orders, ascending and descending, for sorting results.
 */
namespace DorraBex.Offline.Storage
{
    public enum SortDirection
    {
        Ascending,
        Descending
    }
}
