/*
 * Exposes one call that enables quote display and refreshes the quotes.
 */
namespace DorraBex.ViewModels.ProductTransfer
{
    public interface IProductSelectionViewModel
    {
        void EnableAndRefreshQuotes();
    }
}
