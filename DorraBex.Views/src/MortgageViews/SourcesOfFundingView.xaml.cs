/*
 * WPF user control whose only code loads its paired XAML markup.
 */
namespace DorraBex.Views.MortgageViews
{
    using System.Windows.Controls;

    public partial class SourcesOfFundingView : UserControl
    {
        public SourcesOfFundingView()
        {
            InitializeComponent();
        }
    }
}
