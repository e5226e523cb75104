using System.Windows.Controls;

namespace DorraBex.Views.Applicant
{
    /// <summary>
    /// Interaction logic for ExistingMortgageView.xaml
    /// </summary>
    public partial class ExistingMortgageView : UserControl
    {
        public ExistingMortgageView()
        {
            // Loads the paired XAML; code added to this constructor must come after this call.
            InitializeComponent();
        }
    }
}
