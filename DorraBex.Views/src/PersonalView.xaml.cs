using System.Windows.Controls;

namespace DorraBex.Views
{
    /// <summary>
    /// Interaction logic for the applicant's personal details view.
    /// </summary>
    public partial class PersonalView : UserControl
    {
        public PersonalView()
        {
            InitializeComponent();
        }
    }
}
