/*
 * Removes one specific employment from its applicant and refuses while the count is at or below
 * the collection's minimum. Each instance is bound to one entry but listens to the whole
 * collection, so a removal anywhere re-evaluates every delete command.
 */
using System;
using System.Windows.Input;
using DorraBex.DataModel;

namespace DorraBex.ViewModels.Commands
{
    public class DeleteEmploymentCommand : ICommand
    {
        private readonly Applicant _applicant;
        private readonly EmploymentDetails _employment;

        public event EventHandler CanExecuteChanged;

        public DeleteEmploymentCommand(Applicant applicant, EmploymentDetails employment)
        {
            _applicant = applicant;
            _employment = employment;
            _applicant.Employments.CollectionChanged += EmploymentsOnCollectionChanged;
        }

        public void Execute(object parameter)
        {
            if (CanExecute(null))
            {
                _applicant.Employments.Remove(_employment);
            }
        }

        public bool CanExecute(object parameter)
        {
            // Example: with MinCount 1, two entries allow deletion and the last remaining entry
            // cannot be removed.
            return _applicant.Employments.Count > _applicant.Employments.MinCount;
        }

        void EmploymentsOnCollectionChanged(object sender, EventArgs args)
        {
            OnCanExecuteChanged();
        }

        void OnCanExecuteChanged()
        {
            var handler = CanExecuteChanged;
            if (handler != null) handler(this, System.EventArgs.Empty);
        }
    }
}
