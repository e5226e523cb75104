/*
 * Gives typed access to the property main tab's sub-tabs, each resolved by name through GetSubTab
 * whenever its property is read. Seven are cast to concrete view models, so a sub-tab of another
 * type under that name makes the getter throw; the last two return the base type.
 */
using DorraBex.ViewModels.MortgageViewModels;
using DorraBex.ViewModels.PropertyViewModels;
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels.LegacyIntegration.TabViewModels
{
	public class PropertyTab : LegacyMainTabViewModel
	{
		public PropertyTab(MainTabViewModel mainTabViewModel)
			: base(mainTabViewModel)
		{
		}

		public DepositViewModel Deposit { get { return (DepositViewModel)GetSubTab(SubTabNames.Deposit); } }
		public StagedPaymentsViewModel StagedPayments { get { return (StagedPaymentsViewModel)GetSubTab(SubTabNames.StagedPayments); } }
		public PropertyDetailViewModel PropertyDetail { get { return (PropertyDetailViewModel)GetSubTab(SubTabNames.PropertyDetail); } }
		public PropertyDetail2ViewModel PropertyDetail2 { get { return (PropertyDetail2ViewModel)GetSubTab(SubTabNames.PropertyDetail2); } }
		public TenureChargesViewModel TenureCharges { get { return (TenureChargesViewModel)GetSubTab(SubTabNames.TenureCharges); } }
		public ValuationViewModel Valuation { get { return (ValuationViewModel)GetSubTab(SubTabNames.Valuation); } }
		public MortgageDetailViewModel MortgageDetail { get { return (MortgageDetailViewModel)GetSubTab(SubTabNames.MortgageDetail); } }
		/// <summary>
		/// Named RepaymentVehicles but resolved with the RepaymentStrategies id, as in
		/// MortgageRequiredTab; changing that constant's value changes both lookups.
		/// </summary>
		public SubTabViewModelBase RepaymentVehicles { get { return GetSubTab(SubTabNames.RepaymentStrategies); } }
		public SubTabViewModelBase SourcesOfFunding { get { return GetSubTab(SubTabNames.SourcesOfFunding); } }
	}
}
