using System.Windows.Controls;

namespace DorraBex.Views.Dialogs
{
    /// <summary>
    /// View for dip terms of agreement dialog view.
    /// </summary>
    public partial class DipTermsOfAgreementView : UserControl
    {
        public DipTermsOfAgreementView()
        {
            // Loads the paired XAML; code added to this constructor must follow this call.
            InitializeComponent();
        }
    }
}
