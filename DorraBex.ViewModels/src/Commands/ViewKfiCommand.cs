/*
 * Opens the KFI PDF whose path is worked out once from the form metadata at construction. Execute
 * does nothing unless the file exists at that moment.
 */
using System.Diagnostics;
using System.IO;
using System;
using System.Windows.Input;
using DorraBex.DataModel;
using DorraBex.ViewModels.Extensions;

namespace DorraBex.ViewModels.Commands
{
    public class ViewKfiCommand: ICommand
    {
        private readonly string _kfiPdfPath;

        public event EventHandler CanExecuteChanged;

        public ViewKfiCommand(FormMetadata metadata)
        {
            // The path is fixed here, so later changes to the metadata are not seen.
            _kfiPdfPath = metadata.GetKfiPdfLocation().FullName;
        }

        public void Execute(object parameter)
        {
            if (!CanExecute(null))
                return;

            // UseShellExecute has the shell open the PDF with its registered program instead of
            // trying to run the file as an executable.
            Process.Start(new ProcessStartInfo(_kfiPdfPath)
            {
                UseShellExecute = true
            });
        }

        public bool CanExecute(object parameter) => File.Exists(_kfiPdfPath);

        protected virtual void OnCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }
}
