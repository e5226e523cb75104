using System;
using System.Windows.Forms;

namespace DorraBex.Framework.Services
{
    /// <summary>
    /// Shows dialogs for view models: modal windows, dialogs contained over the application frame,
    /// and classic message boxes.
    /// </summary>
    public interface IModalDialogService
    {
        void ShowDialog<TDialogViewModel>(TDialogViewModel viewModel)
            where TDialogViewModel : IModalDialogViewModel;

        /// <summary>
        /// The callback gets the view model and the dialog result once the dialog has closed.
        /// </summary>
        void ShowDialog<TDialogViewModel>(TDialogViewModel viewModel, Action<TDialogViewModel, bool?> onDialogClose)
            where TDialogViewModel : IModalDialogViewModel;

        void ShowContainedDialog<TDialogViewModel>(TDialogViewModel viewModel, Action<TDialogViewModel> onDialogClose)
            where TDialogViewModel : IDialogViewModel;

        DialogResult ShowMessageBox(string message, MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.None);
    }
}
