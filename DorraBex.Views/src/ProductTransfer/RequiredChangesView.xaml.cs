/*
 * WPF user control whose only code loads its paired XAML markup.
 */
namespace DorraBex.Views.ProductTransfer
{
    using System.Windows.Controls;

    public partial class RequiredChangesView : UserControl
    {
        public RequiredChangesView()
        {
            InitializeComponent();
        }
    }
}
