/*
 * Command that submits a product transfer model as a KFI when the network is connected;
 * CreateKfiCommand prepares the model before calling it.
 */
using System;
using System.Windows.Input;
using DorraBex.DataModel;
using DorraBex.ViewModels.Services.Submission;
using DorraBex.Shared.Utilities;

namespace DorraBex.ViewModels.Commands
{
    public class SubmitKfiCommand : ICommand
    {
        public event EventHandler CanExecuteChanged;
        
        public void Execute(object parameter)
        {
            // Subclasses of ProductTransferDataModel also pass this check.
            if (parameter is ProductTransferDataModel)
            {
                FormSubmitter.SubmitKfi((ProductTransferDataModel)parameter);
            }
            else
            {
                // Other types throw with the type name in the message; a null parameter fails on
                // GetType first.
                throw new ArgumentNullException("parameter", string.Format("Submission of {0} is not supported", parameter.GetType().Name));
            }
            
        }

        public bool CanExecute(object parameter)
        {
            // Reflects connectivity at query time.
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
