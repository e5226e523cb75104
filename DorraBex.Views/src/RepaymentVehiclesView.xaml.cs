using System.Windows.Controls;

namespace DorraBex.Views
{
    /// <summary>
    /// Interaction logic for the repayment vehicles view.
    /// </summary>
    public partial class RepaymentVehiclesView : UserControl
    {
        public RepaymentVehiclesView()
        {
            InitializeComponent();
        }
    }
}
