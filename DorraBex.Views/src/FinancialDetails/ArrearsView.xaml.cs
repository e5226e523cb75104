using System.Windows.Controls;

namespace DorraBex.Views.FinancialDetails
{
    /// <summary>
    /// Interaction logic for the arrears details view.
    /// </summary>
    public partial class ArrearsView : UserControl
    {
        public ArrearsView()
        {
            InitializeComponent();
        }
    }
}
