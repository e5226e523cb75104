/*
 * Code-behind for a WPF user control with no logic beyond loading its XAML.
 */
using System.Windows.Controls;

namespace DorraBex.Views.Dialogs
{
    public partial class DocumentUploadOptionsView : UserControl
    {
        public DocumentUploadOptionsView()
        {
            InitializeComponent();
        }
    }
}
