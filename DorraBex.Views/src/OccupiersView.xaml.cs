using System.Windows.Controls;

namespace DorraBex.Views
{
    /// <summary>
    /// Interaction logic for the occupiers (dependants) view.
    /// </summary>
    public partial class OccupiersView : UserControl
    {
        public OccupiersView()
        {
            InitializeComponent();
        }
    }
}
