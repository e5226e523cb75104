/*
 * Backs a two-button dialog that shows a message supplied by the caller. It records in Continue
 * which button closed it, before raising the close request.
 */
using DorraBex.ViewModels.Shared;

namespace DorraBex.ViewModels.Dialogs
{
    public class ContinueOrCancelApplicationViewModel : ContainedDialogViewModelBase
    {
        public DelegateCommand CancelApplicationCommand { get; set; }
        public DelegateCommand ContinueCommand { get; set; }
        public string Message { get; set; }

        public ContinueOrCancelApplicationViewModel(string message)
        {   
            Message = message;

            CancelApplicationCommand = new DelegateCommand(a =>
                                                               {
                                                                   // Continue is set before closing, so code that
                                                                   // reacts to the close reads the final choice.
                                                                   Continue = false;
                                                                   OnCloseRequested();
                                                               }, o => true);

            ContinueCommand = new DelegateCommand(a =>
                                                      {
                                                          Continue = true;
                                                          OnCloseRequested();
                                                      }, o => true);
        }

        /// <summary>
        /// Stays false if the dialog closes without either command, since that is the default for a
        /// bool.
        /// </summary>
        public bool Continue { get; private set; }
    }
}
