/*
 * WPF user control code-behind; the constructor only loads the paired XAML.
 */
namespace DorraBex.Views.DirectDebit
{
    using System.Windows.Controls;

    public partial class DirectDebitGuaranteeView : UserControl
    {
        public DirectDebitGuaranteeView()
        {
            InitializeComponent();
        }
    }
}
