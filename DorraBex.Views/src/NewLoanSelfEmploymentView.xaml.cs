using System.Windows.Controls;

namespace DorraBex.Views
{
    /// <summary>
    /// Interaction logic for the new loan self employment view.
    /// </summary>
    public partial class NewLoanSelfEmploymentView : UserControl
    {
        public NewLoanSelfEmploymentView()
        {
            InitializeComponent();
        }
    }
}
