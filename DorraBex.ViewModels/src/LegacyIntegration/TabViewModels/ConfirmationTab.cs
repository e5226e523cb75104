/*
 * Exposes the confirmation main tab's Summary sub-tab, cast to SummaryViewModel, exactly as
 * SummaryTab does for its tab.
 */
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels.LegacyIntegration.TabViewModels
{
	public class ConfirmationTab : LegacyMainTabViewModel
	{
		public ConfirmationTab(MainTabViewModel mainTabViewModel)
			: base(mainTabViewModel)
		{
		}

		public SummaryViewModel Summary { get { return (SummaryViewModel)GetSubTab(SubTabNames.Summary); } }
	}
}
