/*
 * WPF user control code-behind; its constructor just loads the paired XAML.
 */
namespace DorraBex.Views.ProductTransfer
{
    using System.Windows.Controls;

    public partial class ProductTableView : UserControl
    {
        public ProductTableView()
        {
            InitializeComponent();
        }
    }
}
