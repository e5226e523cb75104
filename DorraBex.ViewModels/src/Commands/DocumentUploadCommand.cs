/*
 * Opens the product transfer document upload address with Process.Start when the command runs. The
 * address is read from the data model configuration, resolved through the service locator on each
 * execution.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;
using DorraBex.DataModel;
using DorraBex.Utilities.ServiceLocation;

namespace DorraBex.ViewModels.Commands
{
    /// <summary>
    /// Opens the product transfer document upload site in the browser.
    /// </summary>
    public class DocumentUploadCommand : ICommand
    {
        private readonly ProductTransferDataModel _model;

        public DocumentUploadCommand(ProductTransferDataModel model)
        {
            _model = model;
        }

        /// <summary>
        /// CanExecute always returns true, so this event is never raised and its accessors keep no
        /// handlers.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            Process.Start(ServiceLocator.Instance.Resolve<IDataModelConfiguration>().ProductTransferDocumentUploadUrl);
        }
    }
}
