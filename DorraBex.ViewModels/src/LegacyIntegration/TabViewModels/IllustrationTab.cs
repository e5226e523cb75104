/*
 * Exposes the two illustration sub-tabs cast to Illustration1ViewModel and Illustration2ViewModel,
 * resolving each by the matching SubTabNames constant whenever the property is read.
 */
using DorraBex.ViewModels.IllustrationViewModels;
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels.LegacyIntegration.TabViewModels
{
	public class IllustrationTab : LegacyMainTabViewModel
	{
		public IllustrationTab(MainTabViewModel mainTabViewModel)
			: base(mainTabViewModel)
		{
		}

		public Illustration1ViewModel Illustration1 { get { return (Illustration1ViewModel)GetSubTab(SubTabNames.Illustration1); } }
		public Illustration2ViewModel Illustration2 { get { return (Illustration2ViewModel)GetSubTab(SubTabNames.Illustration2); } }
	}
}
