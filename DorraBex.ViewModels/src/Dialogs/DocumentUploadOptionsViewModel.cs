/*
 * Offers three choices in a dialog: open the new-loan upload link, open the product-transfer
 * upload link, or cancel. Each choice also closes the dialog.
 */
using DorraBex.DataModel;
using System.Diagnostics;
using DorraBex.Utilities.ServiceLocation;
using DorraBex.ViewModels.Shared;

namespace DorraBex.ViewModels.Dialogs
{
    public class DocumentUploadOptionsViewModel : ContainedDialogViewModelBase
    {
        public DelegateCommand NewLoansCommand { get; set; }
        public DelegateCommand ProductTransferCommand { get; set; }
        public DelegateCommand CancelCommand { get; set; }

        public DocumentUploadOptionsViewModel()
        {
            // Resolved once through the service locator and captured by the lambdas; the URL
            // properties are read only when a command runs.
            var configuration = ServiceLocator.Instance.Resolve<IDataModelConfiguration>();

            NewLoansCommand = new DelegateCommand(o =>
                {
                    Process.Start(configuration.NewLoanDocumentUploadUrl);
                    OnCloseRequested();
                }, o => true);

            ProductTransferCommand = new DelegateCommand(o =>
                {
                    Process.Start(configuration.ProductTransferDocumentUploadUrl);
                    OnCloseRequested();
                }, o => true);

            CancelCommand = new DelegateCommand(o => OnCloseRequested(), o => true);
        }
    }
}
