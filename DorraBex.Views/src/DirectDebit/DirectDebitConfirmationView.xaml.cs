/*
 * Code-behind for a WPF user control; construction only loads its XAML markup.
 */
namespace DorraBex.Views.DirectDebit
{
    using System.Windows.Controls;

    public partial class DirectDebitConfirmationView : UserControl
    {
        public DirectDebitConfirmationView()
        {
            InitializeComponent();
        }
    }
}
