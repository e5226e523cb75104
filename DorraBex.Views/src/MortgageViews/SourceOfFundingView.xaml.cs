/*
 * WPF user control code-behind; its constructor just loads the paired XAML.
 */
namespace DorraBex.Views.MortgageViews
{
    using System.Windows.Controls;

    public partial class SourceOfFundingView : UserControl
    {
        public SourceOfFundingView()
        {
            InitializeComponent();
        }
    }
}
