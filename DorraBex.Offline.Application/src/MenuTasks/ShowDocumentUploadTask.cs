/*
 * Opens the document-upload options dialog through the modal dialog service, which it gets from
 * the service locator. It passes a fresh view model and a callback that does nothing on return.
 */
using System;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Utilities.ServiceLocation;
using DorraBex.Framework.Services;
using DorraBex.ViewModels.Dialogs;

namespace DorraBex.Offline.Application.MenuTasks
{
    public class ShowDocumentUploadTask : IMenuTask
    {
        public void Execute(object caller, EventArgs args)
        {
            var modalService = ServiceLocator.Instance.Resolve<IModalDialogService>();

            // The empty delegate means the dialog's outcome is ignored. The service only needs a
            // callback to be supplied.
            modalService.ShowContainedDialog<DocumentUploadOptionsViewModel>(new DocumentUploadOptionsViewModel(), delegate(DocumentUploadOptionsViewModel viewModel)
            {
                //Currently no action required on return.
            });
        }
    }
}
