/*
 * Exposes the summary main tab's Summary sub-tab, cast to SummaryViewModel, the same lookup that
 * ConfirmationTab performs.
 */
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels.LegacyIntegration.TabViewModels
{
	public class SummaryTab : LegacyMainTabViewModel
	{
		public SummaryTab(MainTabViewModel mainTabViewModel)
			: base(mainTabViewModel)
		{
		}

		public SummaryViewModel Summary { get { return (SummaryViewModel)GetSubTab(SubTabNames.Summary); } }
	}
}
