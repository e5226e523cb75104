using System.Windows.Controls;

namespace DorraBex.Views
{
    /// <summary>
    /// Interaction logic for the financial history view.
    /// </summary>
    public partial class FinancialHistoryView : UserControl
    {
        public FinancialHistoryView()
        {
            InitializeComponent();
        }
    }
}
