/*
 * Backs a dialog with two always-enabled commands: Continue closes the dialog, and Navigate opens
 * the communications link through Process.Start, which hands the string to the shell.
 */
using System.Diagnostics;
using DorraBex.Offline.Storage.Configuration;
using DorraBex.ViewModels.Shared;

namespace DorraBex.ViewModels.Dialogs
{
    public class CommunicationsDialogViewModel : ContainedDialogViewModelBase
    {
        public DelegateCommand ContinueCommand { get; set; }
        public DelegateCommand NavigateCommand { get; set; }

        /// <summary>
        /// Read once from the system token store when the view model is created, not each time the
        /// command runs.
        /// </summary>
        readonly string _communicationsUrl = RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsString("RECEIVE_COMMUNICATIONS_URL");

        public CommunicationsDialogViewModel()
        {
            ContinueCommand = new DelegateCommand(a => OnCloseRequested(), o => true);
            NavigateCommand = new DelegateCommand(a => Process.Start(_communicationsUrl), o => true);
        }
    }
}
