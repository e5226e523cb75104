using System.Windows.Controls;

namespace DorraBex.Views
{
    /// <summary>
    /// Interaction logic for the direct debit instruction view.
    /// </summary>
    public partial class DirectDebitInstructionView : UserControl
    {
        public DirectDebitInstructionView()
        {
            InitializeComponent();
        }
    }
}
