/*
 * Wraps a NewLoanDataModel, registered under the empty key, as a sub-tab view model that exposes
 * no properties and ignores local property changes.
 */
using DorraBex.DataModel;
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels.IllustrationViewModels
{
	public class Illustration1ViewModel : SubTabViewModelBase
	{
		private readonly NewLoanDataModel _newLoanDataModel;

		public Illustration1ViewModel(NewLoanDataModel newLoanDataModel)
		{
			_newLoanDataModel = RegisterDataModel<NewLoanDataModel>("", newLoanDataModel);
		}

		protected override void HandleLocalPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
		{
		}
	}
}
