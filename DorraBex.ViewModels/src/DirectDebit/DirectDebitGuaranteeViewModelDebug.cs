/*
 * Builds the guarantee view model without arguments, over a DirectDebit created with null.
 */
namespace DorraBex.ViewModels.DirectDebit {
	using DorraBex.DataModel;

	public class DirectDebitGuaranteeViewModelDebug : DirectDebitGuaranteeViewModel {
		public DirectDebitGuaranteeViewModelDebug() : base(new DirectDebit(null)) { }
	}
}
