namespace DorraBex.Views.ProductTransfer
{
    using System.Windows.Controls;

    /// <summary>
    /// Product transfer's financial history (ProductTransferFinancialHistoryViewModel): the
    /// buy-to-let count and the yes/no questions its view model holds; the DIP's and the full
    /// applications' is DorraBex.Views.FinancialHistoryView.
    /// </summary>
    public partial class ProductTransferFinancialHistoryView : UserControl
    {
        public ProductTransferFinancialHistoryView()
        {
            InitializeComponent();
        }
    }
}
