/*
 * Command that submits a product transfer model when the network is connected.
 */
using System;
using System.Windows.Input;
using DorraBex.DataModel;
using DorraBex.ViewModels.Services.Submission;
using DorraBex.Shared.Utilities;

namespace DorraBex.ViewModels.Commands
{
    public class SubmitApplicationCommand : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            // Only ProductTransferDataModel instances, including subclasses, are submitted.
            if (parameter is ProductTransferDataModel)
            {
                FormSubmitter.SubmitProductTransfer((ProductTransferDataModel)parameter);
            }
            else
            {
                // Any other parameter type throws; a null parameter fails earlier, with a
                // NullReferenceException from GetType.
                throw new ArgumentNullException("parameter", string.Format("Submission of {0} is not supported", parameter.GetType().Name));
            }
        }

        public bool CanExecute(object parameter)
        {
            // The result reflects connectivity at the moment the UI queries it.
            return NetworkApplicationManager.IsConnected;
        }

        protected virtual void OnCanExecuteChanged()
        {
            var canExecuteChanged = CanExecuteChanged;
            if (canExecuteChanged != null)
            {
                canExecuteChanged(this, EventArgs.Empty);
            }
        }
    }
}
