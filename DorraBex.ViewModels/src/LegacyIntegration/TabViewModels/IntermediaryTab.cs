/*
 * Exposes the intermediary main tab's Declarations and GeneralInformation sub-tabs, each resolved
 * by name through GetSubTab on every read and cast to its view model type.
 */
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels.LegacyIntegration.TabViewModels
{
	public class IntermediaryTab : LegacyMainTabViewModel
	{
		public IntermediaryTab(MainTabViewModel mainTabViewModel)
			: base(mainTabViewModel)
		{
		}

		public DeclarationsViewModel Declarations { get { return (DeclarationsViewModel)GetSubTab(SubTabNames.Declarations); } }
		public GeneralInformationViewModel GeneralInformation { get { return (GeneralInformationViewModel)GetSubTab(SubTabNames.GeneralInformation); } }
	}
}
