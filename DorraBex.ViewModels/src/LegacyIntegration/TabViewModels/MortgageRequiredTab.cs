/*
 * Gives typed access to the sub-tabs of the mortgage required main tab, resolving each by name
 * through GetSubTab on every read. It reuses the Deposit, StagedPayments, MortgageDetail and
 * PropertyDetail names that PropertyTab also uses.
 */
using DorraBex.ViewModels.MortgageViewModels;
using DorraBex.ViewModels.PropertyViewModels;
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels.LegacyIntegration.TabViewModels
{
	public class MortgageRequiredTab : LegacyMainTabViewModel
	{
		public MortgageRequiredTab(MainTabViewModel mainTabViewModel)
			: base(mainTabViewModel)
		{
		}

		public MortgageDetailViewModel MortgageDetail { get { return (MortgageDetailViewModel)GetSubTab(SubTabNames.MortgageDetail); } }
		public DepositViewModel Deposit { get { return (DepositViewModel)GetSubTab(SubTabNames.Deposit); } }
		public StagedPaymentsViewModel StagedPayments { get { return (StagedPaymentsViewModel)GetSubTab(SubTabNames.StagedPayments); } }
		/// <summary>
		/// RepaymentVehicles looks up the RepaymentStrategies id and, like SourcesOfFunding,
		/// returns the base type without a cast.
		/// </summary>
		public SubTabViewModelBase RepaymentVehicles { get { return GetSubTab(SubTabNames.RepaymentStrategies); } }
		public SubTabViewModelBase SourcesOfFunding { get { return GetSubTab(SubTabNames.SourcesOfFunding); } }
		public PropertyDetailViewModel Property { get { return (PropertyDetailViewModel)GetSubTab(SubTabNames.PropertyDetail); } }
	}
}
