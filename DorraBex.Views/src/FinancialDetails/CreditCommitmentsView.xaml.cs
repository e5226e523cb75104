using System.Windows.Controls;

namespace DorraBex.Views.FinancialDetails
{
    /// <summary>
    /// Interaction logic for the credit commitments (loans) view.
    /// </summary>
    public partial class CreditCommitmentsView : UserControl
    {
        public CreditCommitmentsView()
        {
            InitializeComponent();
        }
    }
}
