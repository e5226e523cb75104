/*
 * Code-behind for a WPF user control whose constructor just builds its XAML-defined content.
 */
using System.Windows.Controls;

namespace DorraBex.Views.Dialogs
{
    public partial class ContinueOrCancelApplicationView : UserControl
    {
        public ContinueOrCancelApplicationView()
        {
            InitializeComponent();
        }
    }
}
