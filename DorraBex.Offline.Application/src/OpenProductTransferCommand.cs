/*
 * Opens the product transfer form, or brings an already open one to the front. A new form is built
 * from a data model that is either blank or loaded from local storage by save id; two customer
 * enquiry fields are then cleared, and the model is wrapped in a view model. Whether the command
 * may run depends on a system token flag and on the case's transaction status.
 */
namespace DorraBex.Offline.Application
{
   using System;
   using System.Windows;
   using System.Windows.Input;
   using DorraBex.Offline.Forms.Shared;
   using DorraBex.Offline.Storage.Configuration;
   using DorraBex.Shared.Utilities;
   using DorraBex.Utilities.Logging;
   using DorraBex.DataModel.Enums;
   using DorraBex.Framework;
   using DorraBex.DataModel;
   using DorraBex.ViewModels;
   using DorraBex.ViewModels.Services;
   using System.Windows.Forms;
   using DorraBex.Shared.Utilities.Enums;
   using DorraBex.Utilities.Events;

   public class OpenProductTransferCommand : ICommand
    {
        /// <summary>
        /// Null or empty means a blank model is created instead of loading a save.
        /// </summary>
        private readonly string _saveId;
        /// <summary>
        /// Null means the case has no status yet, which CanExecute allows.
        /// </summary>
        private readonly TransactionStatus? _transactionStatus;

        /// <summary>
        /// Raised only through OnCanExecuteChanged.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        public OpenProductTransferCommand(string saveId, TransactionStatus? transactionStatus)
        {
            this._saveId = saveId;
            this._transactionStatus = transactionStatus;
        }

        public void Execute(object parameter)
        {
            var form = System.Windows.Forms.Application.OpenForms["MortgageReviewForm"];
            if (form != null && !form.IsDisposed)  // Check if the window is already open
            {
                // The form found by name is reused, not recreated, so a second one is not opened.
                form.WindowState = FormWindowState.Maximized;
                 // Bring window to front
                form.Focus();
            }
            else
            {
                ProductTransferDataModel dataModel;
                if (string.IsNullOrEmpty(this._saveId))
                {
                    // The nested initializer sets FormType on the Metadata object the model
                    // already holds rather than replacing that object.
                    dataModel = new ProductTransferDataModel
                    {
                        Metadata = { FormType = FormType.ProductTransfer }
                    };
                }
                else
                {
                    var localStorageService = new LocalStorageService();
                    dataModel = localStorageService.Load<ProductTransferDataModel>(this._saveId);
                }
                
                // Cleared on every open, loaded saves included, so both fields start empty each
                // time.
                dataModel.CustomerEnquiry.PermissionConfirmed = null;
                dataModel.CustomerEnquiry.Surname = null;
                try
                {
                    form = new BriterioForm(FormViewModelFactory.CreateFor(dataModel));
                    // Published before Show, so subscribers get the form before it is displayed.
                    DorraBex.Shared.Utilities.SystemOptions.ApplicationEvents.Publish(new FormOpeningEvent(form));

                    form.Show();
                }
                catch (Exception exception)
                {
                    Logging.Log.Error(exception.Message, exception);　// Log the exception
                    // If construction threw, form still holds the earlier lookup result, which may
                    // be null, hence the null check.
                    form?.Close();   // Close the form if there was an error.
                    BriterioMessageBox.Show("There was an error loading the Mortgage Review Form.");
                }
            }
        }

        public bool CanExecute(object parameter)
        {
            
            // Read on every call rather than stored by this command.
            var isProductTransferEnabled = RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsBool("IS_PRODTFR_ENABLED" , false);
            // A missing setting counts as disabled; a case with no status is allowed, but
            // Complete or SubmittedSuccess (sent) blocks it.
            return isProductTransferEnabled && (!this._transactionStatus.HasValue || (this._transactionStatus.Value != TransactionStatus.Complete && this._transactionStatus.Value != TransactionStatus.SubmittedSuccess));
        }

        protected virtual void OnCanExecuteChanged()
        {
            // Does nothing when no handler is subscribed.
            this.CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
