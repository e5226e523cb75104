using System.Windows.Controls;

namespace DorraBex.Views
{
    /// <summary>
    /// Interaction logic for the repayment vehicles summary view.
    /// The content is a panel, because the summary tab binds its data context on this view's Content.
    /// </summary>
    public partial class RepaymentVehiclesSummaryView : UserControl
    {
        public RepaymentVehiclesSummaryView()
        {
            InitializeComponent();
        }
    }
}
