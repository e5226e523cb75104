/*
 * Shows a warning for an invalid buy-to-let count, with a reset operation, given the form and a
 * callback that closes it.
 */
using DorraBex.ViewModels.Shared;

namespace DorraBex.ViewModels.Services
{
    public interface IHowManyBtlsWarningDialogService
    {
        void Reset();

        void ShowDialogForInvalidValue(int? howManyBtls, IFormViewModel formViewModel, System.Action closeFormAction);
    }
}
