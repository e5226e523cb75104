/*
 * Deletes a locally stored save, named by the id given at construction, through its own storage
 * service. Execute re-checks CanExecute, so nothing is deleted when the id is null or empty or no
 * such save exists.
 */
using System;
using System.Windows.Input;
using DorraBex.ViewModels.Services;

namespace DorraBex.ViewModels.Commands
{
    public class DeleteFormDataCommand: ICommand
    {
        private readonly string _saveId;
        private readonly LocalStorageService _localStorage;

        public event EventHandler CanExecuteChanged;

        public DeleteFormDataCommand(string saveId)
        {
            _saveId = saveId;
            _localStorage = new LocalStorageService();
        }

        public void Execute(object parameter)
        {
            if (!CanExecute(null))
                return;

            _localStorage.Delete(_saveId);
        }

        /// <summary>
        /// The empty check runs first, so Exists is never called with a null or empty id.
        /// </summary>
        public bool CanExecute(object parameter) => !String.IsNullOrEmpty(_saveId) && _localStorage.Exists(_saveId);

        protected virtual void OnCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }
}
