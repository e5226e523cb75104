using System.Windows.Controls;

namespace DorraBex.Views
{
    /// <summary>
    /// Interaction logic for the judgements details view.
    /// </summary>
    public partial class JudgementsView : UserControl
    {
        public JudgementsView()
        {
            InitializeComponent();
        }
    }
}
