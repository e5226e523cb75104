using System.Windows.Controls;

namespace DorraBex.Views
{
    /// <summary>
    /// Interaction logic for the countries of residence and nationality view.
    /// </summary>
    public partial class CountriesView : UserControl
    {
        public CountriesView()
        {
            InitializeComponent();
        }
    }
}
