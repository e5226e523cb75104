/*
 * Gives named access to the financial details main tab's sub-tabs, looking each up through
 * GetSubTab on every read. Three come back as the base type; Arrears, CourtJudgements and
 * MonthlyOutgoings are cast to their view models and throw InvalidCastException if a different
 * type is registered under that name.
 */
using DorraBex.ViewModels.FinancialDetails;
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels.LegacyIntegration.TabViewModels
{
	public class FinancialDetailsTab : LegacyMainTabViewModel
	{
		public FinancialDetailsTab(MainTabViewModel mainTabViewModel)
			: base(mainTabViewModel)
		{
		}

		public SubTabViewModelBase FinancialHistory { get { return GetSubTab(SubTabNames.FinancialHistory); } }
		public SubTabViewModelBase OtherProperties { get { return GetSubTab(SubTabNames.OtherPropertyDetails); } }
		public SubTabViewModelBase CreditCommitments { get { return GetSubTab(SubTabNames.CreditCommitments); } }
		public ArrearsViewModel Arrears { get { return (ArrearsViewModel)GetSubTab(SubTabNames.Arrears); } }
		public CourtJudgementsViewModel CourtJudgements { get { return (CourtJudgementsViewModel)GetSubTab(SubTabNames.CCJs); } }
		public MonthlyOutgoingsViewModel MonthlyOutgoings { get { return (MonthlyOutgoingsViewModel)GetSubTab(SubTabNames.MonthlyOutgoings); } }
	}
}
