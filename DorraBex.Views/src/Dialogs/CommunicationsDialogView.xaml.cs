/*
 * Code-behind for a WPF user control that only loads its XAML markup.
 */
using System.Windows.Controls;

namespace DorraBex.Views.Dialogs
{
    public partial class CommunicationsDialogView : UserControl
    {
        public CommunicationsDialogView()
        {
            InitializeComponent();
        }
    }
}
