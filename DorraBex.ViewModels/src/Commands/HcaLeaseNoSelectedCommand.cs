/*
 * Shows a fixed warning box and does nothing else. It holds no state, and CanExecute always
 * returns true.
 */
using System;
using System.Windows.Input;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.ViewModels.Commands
{
    public class HcaLeaseNoSelectedCommand: ICommand
    {
        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            // The parameter is ignored. The message says a no answer stops the DIP, but this
            // method itself blocks nothing.
            BriterioMessageBox.Show("If you answered no to this question you will be unable to continue with this DIP.", "DorraBex Online", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public bool CanExecute(object parameter) => true;

        protected virtual void OnCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }
}
