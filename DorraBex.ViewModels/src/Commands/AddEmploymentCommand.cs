/*
 * Adds a new employment to an applicant, up to the collection's maximum, then gives the new
 * entry's two addresses a UK default. The command listens to the employments collection, so any
 * add or remove re-raises CanExecuteChanged.
 */
using System;
using System.Windows.Input;
using DorraBex.DataModel;

namespace DorraBex.ViewModels.Commands
{
    public class AddEmploymentCommand : ICommand
    {
        private readonly Applicant _applicant;

        public event EventHandler CanExecuteChanged;

        public AddEmploymentCommand(Applicant applicant)
        {
            _applicant = applicant;
            _applicant.Employments.CollectionChanged += EmploymentsOnCollectionChanged;
        }

        public void Execute(object parameter)
        {
            if (!CanExecute(null)) return;

            _applicant.Employments.Add();
            // SetDefaults must follow Add, because it reads the last entry as the one just
            // created.
            SetDefaults();
        }

        void SetDefaults()
        {
            var newEmploymentDetails = _applicant.Employments[_applicant.Employments.Count-1];

            // Only an unset flag is defaulted to true; an explicit true or false stays as it was.
            if (!newEmploymentDetails.ContractAddress.IsUkAddress.HasValue)
            {
                newEmploymentDetails.ContractAddress.IsUkAddress = true;
            }

            if (!newEmploymentDetails.EmployerAddress.IsUkAddress.HasValue)
            {
                newEmploymentDetails.EmployerAddress.IsUkAddress = true;
            }
        }

        public bool CanExecute(object parameter)
        {
            // With a MaxCount of 3, two entries enable the command and adding a third disables it.
            return _applicant.Employments.Count < _applicant.Employments.MaxCount;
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
