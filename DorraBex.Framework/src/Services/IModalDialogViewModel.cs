using System.Windows;

namespace DorraBex.Framework.Services
{
    /// <summary>
    /// Interface implemented by ViewModels for modal dialogs.
    /// </summary>
    public interface IModalDialogViewModel : IDialogViewModel
    {
        /// <summary>
        /// Window title used for modal dialogs.
        /// </summary>
        string Title { get; }
        /// <summary>
        /// Maximization behavior expressed by the ViewModel.
        /// </summary>
        ResizeMode ResizeMode { get; }
        /// <summary>
        /// Modal dialog boxes sometimes return a result - this exposes that result as a bool if it exists.
        /// </summary>
        bool? DialogResult { get; set; }

        /// <summary>
        /// Called when the user accepts the dialog; pair with OnCancelled so exactly one path
        /// applies DialogResult.
        /// </summary>
        void OnConfirmed();
        /// <summary>
        /// Called when the user dismisses the dialog without confirming.
        /// </summary>
        void OnCancelled();
    }
}
