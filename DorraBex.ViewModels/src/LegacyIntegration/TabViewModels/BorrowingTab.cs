/*
 * Gives typed access to the borrowing main tab's two sub-tabs; Borrowing3 is cast to
 * StagedPaymentsViewModel, so any other type under that name throws on read.
 */
using DorraBex.ViewModels.BorrowingViewModels;
using DorraBex.ViewModels.MortgageViewModels;
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels.LegacyIntegration.TabViewModels
{
	public class BorrowingTab : LegacyMainTabViewModel
	{
		public BorrowingTab(MainTabViewModel mainTabViewModel)
			: base(mainTabViewModel)
		{
		}

		public BorrowingOneViewModel Borrowing1 { get { return (BorrowingOneViewModel)GetSubTab(SubTabNames.Borrowing1); } }
		public StagedPaymentsViewModel Borrowing3 { get { return (StagedPaymentsViewModel)GetSubTab(SubTabNames.Borrowing3); } }
	}
}
