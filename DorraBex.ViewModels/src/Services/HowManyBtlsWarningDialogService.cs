using System;
using System.Windows.Forms;
using DorraBex.DataModel.BusinessLogic;
using DorraBex.Framework.Services;
using DorraBex.Utilities.ServiceLocation;
using DorraBex.ViewModels.Shared;

namespace DorraBex.ViewModels.Services
{
    /// <summary>
    /// Warns once per entered count when the number of buy-to-let properties is over the limit
    /// (IHowManyBtlsValidator), and offers to close the form.
    /// </summary>
    public class HowManyBtlsWarningDialogService : IHowManyBtlsWarningDialogService
    {
        private int? _warnedValue;

        public void Reset()
        {
            _warnedValue = null;
        }

        /// <summary>
        /// Nothing is shown for an unanswered or valid count, for the count last warned about, or
        /// while the form is closing. Answering Yes calls closeFormAction.
        /// </summary>
        public void ShowDialogForInvalidValue(int? howManyBtls, IFormViewModel formViewModel, Action closeFormAction)
        {
            if (!howManyBtls.HasValue || howManyBtls == _warnedValue)
                return;
            if (formViewModel != null && formViewModel.IsClosingOrClosed)
                return;

            var validator = ServiceLocator.Instance.Resolve<IHowManyBtlsValidator>();
            if (validator.IsValid(howManyBtls.Value))
                return;

            _warnedValue = howManyBtls;
            var dialogService = ServiceLocator.Instance.Resolve<IModalDialogService>();
            var result = dialogService.ShowMessageBox(
                validator.ErrorMessage + Environment.NewLine + Environment.NewLine + "Do you wish to close the form?",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (result == DialogResult.Yes && closeFormAction != null)
                closeFormAction();
        }
    }
}
