using System.Windows.Controls;

namespace DorraBex.Views
{
    /// <summary>
    /// Interaction logic for the tax details view.
    /// </summary>
    public partial class TaxDetailsView : UserControl
    {
        public TaxDetailsView()
        {
            InitializeComponent();
        }
    }
}
