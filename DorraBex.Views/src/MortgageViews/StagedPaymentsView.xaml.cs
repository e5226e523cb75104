using System.Windows;
using System.Windows.Controls;

namespace DorraBex.Views.MortgageViews
{
  /// <summary>
  /// Interaction logic for StagedPaymentsView.xaml
  /// </summary>
  public partial class StagedPaymentsView : UserControl
  {
    /// <summary>
    /// Holds no logic of its own beyond loading its XAML layout.
    /// </summary>
    public StagedPaymentsView()
    {
      InitializeComponent();
    }
  }
}
