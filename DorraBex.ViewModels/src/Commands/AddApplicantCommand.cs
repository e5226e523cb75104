/*
 * Provides a command that never changes the applicant list itself: it only raises AddApplicant for
 * a subscriber to act on. It is enabled only for the view at applicant index 0 while exactly one
 * applicant exists. Any change to the collection re-raises CanExecuteChanged, so bound controls
 * ask again.
 */
using System;
using System.Windows.Input;
using DorraBex.DataModel;
using DorraBex.Framework.Model;

namespace DorraBex.ViewModels.Commands
{
    public class AddApplicantCommand : ICommand
    {
        readonly ModelCollection<Applicant> _applicants;
        readonly int _applicantIndex;
        
        public event EventHandler CanExecuteChanged;
        public event EventHandler AddApplicant;

        public AddApplicantCommand(ModelCollection<Applicant> applicants, int applicantIndex)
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
            // Example: one applicant and index 0 gives true; once a second applicant is added the
            // count is 2 and the command disables.
            return _applicants.Count == 1 && _applicantIndex == 0;
        }

        public void Execute(object parameter)
        {
            if (!CanExecute(null)) return;
            OnAddApplicant();
        }

        protected virtual void OnCanExecuteChanged()
        {
            var handler = CanExecuteChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        protected virtual void OnAddApplicant()
        {
            var handler = AddApplicant;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}
