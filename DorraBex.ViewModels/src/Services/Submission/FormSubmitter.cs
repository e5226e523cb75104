/*
 * Builds the ordered step lists for product transfer and KFI submission and runs them against one
 * shared FormSubmissionContext. The checks come first and can block before anything is sent.
 * SubmitFormAction then stores the service response on the context, and later steps read it; the
 * KFI steps turn a bad reply into an exception on that response rather than throwing.
 * UpdateMetadataAction blocks when the response holds an exception, so the final thank-you or PDF
 * step runs only after success.
 */
namespace DorraBex.ViewModels.Services.Submission
{
    using System.Collections.Generic;
    using Framework.Model;
    using Framework.Services;
    using DataModel;
    using Utilities.ServiceLocation;

    /// <summary>
    /// Provides static methods for submitting forms
    /// </summary>
    public static class FormSubmitter
    {
        public static void SubmitProductTransfer(ProductTransferDataModel dataModel)
        {
            var dialogService = ServiceLocator.Instance.Resolve<IModalDialogService>();

            var registrationService = ServiceLocator.Instance.Resolve<Offline.Registration.IRegistrationService>();
            var storageService = new LocalStorageService();

            // Order matters here: steps that read SubmissionResponse must come after
            // SubmitFormAction, because it is null until then. The one storageService instance is
            // shared by SetMessageIdAction and UpdateMetadataAction.
            var steps = new List<IFormSubmissionHandler>
                {
                    new NetworkStatusCheck(dialogService),
                    new UserAuthenticationCheck(dialogService),
                    new ClientVersionCheck(dialogService, RemoteServices.VersionFilter.FilterAction.Submission),
                    new FormVersionCheck(dialogService),
                    new RegulatorPermissionsCheck(dialogService, registrationService),
                    new DataModelIsValidCheck(dialogService),
                    new UserConfirmationCheck(dialogService),
                    new SetMessageIdAction(storageService),
                    new SubmitFormAction(),
                    new HandleSubmissionExceptions(dialogService),
                    new AuditSubmissionAction("ProductTransfer", registrationService),
                    new UpdateMetadataAction(storageService),
                    new ThankUserAction(dialogService)
                };
            SubmitForm(dataModel, steps);
        }

        public static void SubmitKfi(ProductTransferDataModel dataModel)
        {
            var dialogService = ServiceLocator.Instance.Resolve<IModalDialogService>();
            var registrationService = ServiceLocator.Instance.Resolve<Offline.Registration.IRegistrationService>();
            var storageService = new LocalStorageService();

            // UpdateKfiReferenceAction must come before SaveKfiPdfAction, which fails without the
            // ApplicationNumber and KfiDocumentId it sets. This list has no SetMessageIdAction, so
            // no pending status is saved before sending.
            var steps = new List<IFormSubmissionHandler>
            {
                new NetworkStatusCheck(dialogService),
                new UserAuthenticationCheck(dialogService),
                new ClientVersionCheck(dialogService, RemoteServices.VersionFilter.FilterAction.Submission),
                new FormVersionCheck(dialogService),
                new RegulatorPermissionsCheck(dialogService, registrationService),
                new UpdateDataModelRelevanceState(),
                new UserConfirmationCheck(dialogService),
                new SubmitFormAction(),
                new KfiTransactionStatusCheck(),
                new UpdateKfiReferenceAction(),
                new SaveKfiPdfAction(),
                new HandleSubmissionExceptions(dialogService),
                new AuditSubmissionAction("KFI", registrationService),
                new UpdateMetadataAction(storageService),
                new OpenKfiPdfAction(dialogService)
            };
            SubmitForm(dataModel, steps);
        }

        /// <summary>
        /// Runs each handler in sequence and stops after the first one that leaves the context
        /// cancelled; an exception thrown by a handler is not caught here and ends the whole run.
        /// </summary>
        private static void SubmitForm(ModelBase dataModel, IEnumerable<IFormSubmissionHandler> submissionHandlers)
        {
            var context = new FormSubmissionContext(dataModel);

            foreach (var submissionHandler in submissionHandlers)
            {
                submissionHandler.Handle(context);
                if (context.Cancelled)
                {
                    break;
                }
            }
        }
    }
}
