namespace DorraBex.Views.ProductTransfer
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for PackagingView.xaml
    /// </summary>
    public partial class PackagingView : UserControl
    {
        public PackagingView()
        {
            // Loads the XAML; any added setup must follow this call or it sees nulls.
            InitializeComponent();
        }
    }
}
