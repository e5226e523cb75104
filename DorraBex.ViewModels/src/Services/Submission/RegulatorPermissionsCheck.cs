/*
 * Blocks submission unless the route stored in the form's metadata still carries a regulator
 * permission level high enough for the illustration type. The level comes from the registration
 * service's user information, looked up by route. A failure shows a warning and cancels the
 * context.
 */
namespace DorraBex.ViewModels.Services.Submission
{
    using System;
    using System.Windows.Forms;
    using DataModel;
    using DataModel.Enums;
    using Framework.Services;
    using Offline.Registration;
    using Registration.Core;

    internal class RegulatorPermissionsCheck : IFormSubmissionHandler
    {
        private readonly IModalDialogService _dialogService;
        private readonly IRegistrationService _registrationService;

        public RegulatorPermissionsCheck(IModalDialogService dialogService, IRegistrationService registrationService)
        {
            _dialogService = dialogService;
            _registrationService = registrationService;
        }

        public void Handle(FormSubmissionContext context)
        {
            var exposeMetadata = context.FormModel as IExposeMetadata;
            // Throws instead of blocking; FormSubmitter.SubmitForm does not catch this, so it ends
            // the run.
            if (exposeMetadata == null)
                throw new ArgumentException(
                    string.Format("Provided Data Model does not implement {0}, permission level cannot be determined",
                        typeof(IExposeMetadata).Name));

            // Equity release needs at least Level1 (Mortgages). Every other type needs Level0
            // (GeneralInsurance), and the comparison relies on the enum's ordering.
            var minimumRequiredPermissions = exposeMetadata.Metadata.IllustrationType == IllustrationType.EquityRelease
                ? FsaPermissionLevel.Level1
                : FsaPermissionLevel.Level0;
            var currentPermissions = FsaPermissionLevel.Unknown;

            // A user who is not an administrator, a missing route or an unknown route leaves the
            // level at Unknown, which always blocks.
            var adminInfo = _registrationService.GetUserInformation() as AdministratorInfo;
            if (adminInfo != null)
                if (exposeMetadata.Metadata.Route != null)
                {
                    // Route is nullable and was checked just above before Value is read; a null
                    // result from GetRoute leaves the level at Unknown.
                    var route = adminInfo.GetRoute(exposeMetadata.Metadata.Route.Value);
                    if (route != null) currentPermissions = route.FsaPermissionLevel;
                }

            // Testing for Unknown explicitly keeps the result independent of where Unknown sits in
            // the enum order. Example: an equity release form on a Level0 route fails Level0 >=
            // Level1 and is blocked.
            if (currentPermissions != FsaPermissionLevel.Unknown && currentPermissions >= minimumRequiredPermissions)
                return;

            context.BlockSubmission();
            _dialogService.ShowMessageBox(
                "The route selected in your application has had its FCA permissions changed; Please select another route.",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
