/*
 * WPF user control code-behind; the constructor only loads the paired XAML.
 */
namespace DorraBex.Views.ProductTransfer
{
    using System.Windows.Controls;

    public partial class EmploymentSummaryView : UserControl
    {
        public EmploymentSummaryView()
        {
            InitializeComponent();
        }
    }
}
