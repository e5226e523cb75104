/*
 * Exposes the three direct debit sub-tabs by name without casting, so callers get the base
 * SubTabViewModelBase and must narrow the type themselves if they need more.
 */
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels.LegacyIntegration.TabViewModels
{
	public class DirectDebitTab : LegacyMainTabViewModel
	{
		public DirectDebitTab(MainTabViewModel mainTabViewModel)
			: base(mainTabViewModel)
		{
		}

		public SubTabViewModelBase Instruction { get { return GetSubTab(SubTabNames.DirectDebitInstruction); } }
		public SubTabViewModelBase Guarantee { get { return GetSubTab(SubTabNames.DirectDebitGuarantee); } }
		public SubTabViewModelBase Confirmation { get { return GetSubTab(SubTabNames.DirectDebitConfirmation); } }
	}
}
