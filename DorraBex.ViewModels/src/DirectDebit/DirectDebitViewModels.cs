/*
 * Groups the three direct-debit view models for one DirectDebit model. The instruction,
 * confirmation and guarantee view models are all created over the same instance passed in, so they
 * all work on shared model state.
 */
using DorraBex.DataModel;
using DorraBex.Framework.Model;
using DorraBex.Utilities;
using DorraBex.Utilities.ServiceLocation;

namespace DorraBex.ViewModels.DirectDebit
{
    public class DirectDebitViewModels
    {
        public DirectDebitInstructionViewModel Instruction { get; private set; }
        public DirectDebitConfirmationViewModel Confirmation { get; private set; }
        public DirectDebitGuaranteeViewModel Guarantee { get; private set; }

        public DirectDebitViewModels(DataModel.DirectDebit dataModel)
        {
            Instruction = new DirectDebitInstructionViewModel(dataModel);
            Confirmation = new DirectDebitConfirmationViewModel(dataModel);
            Guarantee = new DirectDebitGuaranteeViewModel(dataModel);
        }
    }
}
