/*
 * User control that shows the ScreenText object passed to its constructor inside its TheContent
 * element.
 */
using System.Windows.Controls;

namespace DorraBex.Views.CustomControls
{
    /// <summary>
    /// Interaction logic for CIPopup.xaml
    /// </summary>
    public partial class CIPopup : UserControl
    {
        public CIPopup(Client.ClientViewModels.Screens.Shared.ScreenText screenText)
        {
            InitializeComponent();
            // This must follow InitializeComponent, which creates TheContent from the markup.
            TheContent.Content = screenText;
        }
    }
}
