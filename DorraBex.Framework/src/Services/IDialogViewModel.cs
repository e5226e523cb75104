using System;

namespace DorraBex.Framework.Services
{
    /// <summary>
    /// Interface implemented by ViewModels for dialog windows.
    /// </summary>
    public interface IDialogViewModel
    {
        /// <summary>
        /// A unique ID that can be used by UIA tools to identify this dialog.
        /// </summary>
        string AutomationId { get; }
        /// <summary>
        /// Event that ought to be triggered once by the ViewModel when it is
        /// ready for its view to be closed.
        /// </summary>
        event EventHandler CloseRequested;
    }
}
