/*
 * Command that, when the validator reports no errors, shows a broker fee dialog for the mortgage
 * fees and then submits a KFI built from a copy of the product transfer model. CreateKfiData is
 * public and static, so other code can use the copy-and-retag step without the command.
 */
using System;
using System.Windows.Input;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Extensions;
using DorraBex.Framework.Services;
using DorraBex.Utilities.ServiceLocation;
using DorraBex.ViewModels.ProductTransfer;

namespace DorraBex.ViewModels.Commands
{
    public class CreateKfiCommand : ICommand
    {
        private readonly GenerateKfiValidator _generateKfiValidator;

        public CreateKfiCommand(GenerateKfiValidator generateKfiValidator)
        {
            if (generateKfiValidator == null)
            {
                throw new ArgumentNullException("generateKfiValidator");
            }
            _generateKfiValidator = generateKfiValidator;
            // CanExecute depends only on HasErrors, so every change to the validator's errors asks
            // the UI to query it again.
            _generateKfiValidator.ErrorsChanged += (sender, args) => { OnCanExecuteChanged(); };
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            var dataModel = parameter as ProductTransferDataModel;

            // A parameter of any other type, or null, makes Execute a silent no-op.
            if (dataModel == null)
            {
                return;
            }
            
            ServiceLocator.Instance.Resolve<IModalDialogService>().ShowDialog(new FeesBrokerFeeViewModel(dataModel.NewMortgage.Fees));
            
            // Create Kfi
            var kfiData = CreateKfiData(dataModel);

            new SubmitKfiCommand().Execute(kfiData);
        }

        public static ProductTransferDataModel CreateKfiData(ProductTransferDataModel dataModel)
        {
            // copy model
            var clonedModel = dataModel.Copy();

            // reset the metadata and set the KFI specifics
            clonedModel.Metadata.Reset();
            // After the metadata reset, the form type is set to KfiT7 and the application number
            // is copied back from the source model, so the KFI keeps the same application number.
            clonedModel.Metadata.FormType = FormType.KfiT7;
            clonedModel.Metadata.ApplicationNumber = dataModel.Metadata.ApplicationNumber;
            
            return clonedModel;
        }

        public bool CanExecute(object parameter)
        {
            return !_generateKfiValidator.HasErrors;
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
