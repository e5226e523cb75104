using System.Windows.Forms;
using DorraBex.ViewModels.Shared;
using DorraBex.Views;
using DorraBex.Views.CustomControls;

namespace DorraBex.Offline.Application
{
    /// <summary>
    /// The MDI child window of a form built on a view model (the product transfer, opened by
    /// OpenProductTransferCommand): it hosts the WPF form template with the view model as its data
    /// context. The view model may cancel a close, and asks for one through CloseRequested.
    /// </summary>
    public class BriterioForm : Form
    {
        private readonly BriterioElementHost _host = new BriterioElementHost();

        public BriterioForm(IFormViewModel viewModel)
        {
            ViewModel = viewModel;

            // Found by this name, so only one review form is open at a time.
            Name = "MortgageReviewForm";
            Text = viewModel.FormName;
            WindowState = FormWindowState.Maximized;

            _host.Dock = DockStyle.Fill;
            _host.Child = new BriterioFormTemplate { DataContext = viewModel };
            Controls.Add(_host);

            viewModel.CloseRequested += Close;
        }

        public IFormViewModel ViewModel { get; private set; }

        /// <summary>
        /// Closing goes ahead only when the view model lets it (it publishes the FormClosingEvent
        /// the frame listens to).
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            ViewModel.HandleFormClosing(e);
            base.OnFormClosing(e);

            if (!e.Cancel)
            {
                ViewModel.CloseRequested -= Close;
            }
        }
    }
}
