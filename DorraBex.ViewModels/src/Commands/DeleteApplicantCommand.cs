/*
 * Works like the add-applicant command: Execute removes nothing itself but raises DeleteApplicant
 * for a subscriber. The command is enabled only for the view at applicant index 1 while exactly
 * two applicants exist. Every collection change re-raises CanExecuteChanged.
 */
using System;
using System.Windows.Input;
using DorraBex.DataModel;
using DorraBex.Framework.Model;

namespace DorraBex.ViewModels.Commands
{
    public class DeleteApplicantCommand : ICommand
    {
        readonly ModelCollection<Applicant> _applicants;
        readonly int _applicantIndex;

        public event EventHandler CanExecuteChanged;
        public event EventHandler DeleteApplicant;

        public DeleteApplicantCommand(ModelCollection<Applicant> applicants, int applicantIndex)
        {
            _applicants = applicants;
            _applicantIndex = applicantIndex;

            _applicants.CollectionChanged += (sender, args) =>
            {
                OnCanExecuteChanged();
            };
        }

        public bool CanExecute(object parameter)
        {
            // Example: two applicants and index 1 gives true; index 0 never qualifies, and after a
            // removal the count of 1 disables it.
            return _applicants.Count == 2 && _applicantIndex == 1;
        }

        public void Execute(object parameter)
        {
            if (!CanExecute(null)) return;
            OnDeleteApplication();
        }

        protected virtual void OnCanExecuteChanged()
        {
            var handler = CanExecuteChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        protected virtual void OnDeleteApplication()
        {
            var handler = DeleteApplicant;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}
