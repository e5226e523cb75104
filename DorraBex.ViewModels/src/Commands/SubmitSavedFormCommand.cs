/*
 * Loads a saved form of type T by the id given at construction and passes it to a
 * SubmitApplicationCommand that this command creates. Whether it can run depends entirely on that
 * command's CanExecute with a null parameter.
 */
using System;
using System.Windows.Input;
using DorraBex.DataModel;
using DorraBex.Framework.Model;
using DorraBex.ViewModels.Services;

namespace DorraBex.ViewModels.Commands
{
    public class SubmitSavedFormCommand<T>: ICommand where T: ModelBase
    {
        private readonly SubmitApplicationCommand _submitCommand;
        private readonly LocalStorageService _storageService;
        private readonly string _saveId;

        public event EventHandler CanExecuteChanged;

        public SubmitSavedFormCommand(string saveId)
        {
            _saveId = saveId;
            _submitCommand = new SubmitApplicationCommand();
            _storageService = new LocalStorageService();
        }

        public void Execute(object parameter)
        {
            // The as cast yields null when the loaded object is not a ProductTransferDataModel,
            // and that null is then passed to the submit command.
            var model = _storageService.Load<T>(_saveId) as ProductTransferDataModel;
            _submitCommand.Execute(model);
        }

        public bool CanExecute(object parameter) => _submitCommand.CanExecute(null);

        protected virtual void OnCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }
}
