using System.Windows.Controls;

namespace DorraBex.Views
{
    /// <summary>
    /// Interaction logic for the previous employment view.
    /// </summary>
    public partial class PreviousEmploymentView : UserControl
    {
        public PreviousEmploymentView()
        {
            InitializeComponent();
        }
    }
}
