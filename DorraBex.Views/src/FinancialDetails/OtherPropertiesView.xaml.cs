using System.Windows.Controls;

namespace DorraBex.Views.FinancialDetails
{
    /// <summary>
    /// Interaction logic for the other properties view.
    /// </summary>
    public partial class OtherPropertiesView : UserControl
    {
        public OtherPropertiesView()
        {
            InitializeComponent();
        }
    }
}
