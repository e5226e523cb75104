using System.Windows.Controls;

namespace DorraBex.Views.Applicant
{
    /// <summary>
    /// Interaction logic for Income view.
    /// </summary>
    public partial class IncomeView : UserControl
    {
        public IncomeView()
        {
            // Loads the paired XAML; named elements exist only after this call.
            InitializeComponent();
        }
    }
}
