/*
 * Presents the credit commitments tab. The model's loans are wrapped in a LoansViewModel child,
 * which is exposed as Loans and reached through a navigation button; every LoanDetailViewModel it
 * builds shares the same metadata. The tab title and subtitle are fixed texts, set once in the
 * constructor. The debug subclass builds the whole tab with no arguments from an empty model and
 * fixed metadata.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Interfaces;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Utilities;
using DorraBex.Utilities.StringUtils;
using DorraBex.ViewModels.Attributes;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels
{
	public class CreditCommitmentsViewModel : SubTabViewModelBase
	{
    	private LoansViewModel _loansViewModel;

		private string _tabTitle;
		
		private string _tabSubTitle;

		public CreditCommitmentsViewModel(CreditCommitments model, FormMetadata metadata)
		{
			// The factory lambda runs once per loan in model.Loans, and every detail view model
			// gets the same metadata instance. The registered child is kept in the field that
			// backs Loans.
			_loansViewModel = RegisterChildViewModel(new LoansViewModel(model.Loans, loan => new LoanDetailViewModel(loan, metadata)), () => Loans);
			TabTitle = "FINANCIAL DETAILS - EXISTING LOAN DETAILS";
			TabSubTitle = "Please ensure all information provided is as accurate as it could be as this could cause delay to your application";
		}

		protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
		{
		}

		#region Buttons
		public override void InitButtons()
		{
			// Base buttons are added first, so the loans navigation button comes after them in
			// Buttons.
			base.InitButtons();
			// The button is built from whatever _loansViewModel holds when InitButtons runs, so it
			// refers to the child registered in the constructor unless Loans was reassigned before
			// this call.
			Buttons.Add(new OneOfManyInNavigationViewModel(_loansViewModel));
		}
		#endregion

		#region RegisterChild ViewModels

        /// <summary>
        /// View model for children collection: Loans
        /// </summary>		
		public LoansViewModel Loans
		{
			get => _loansViewModel;
			set => SetField(ref _loansViewModel, value, () => Loans);
		}
		#endregion


		public string TabTitle
		{
			get => _tabTitle;
			set => SetField(ref _tabTitle, value, () => TabTitle);
		}

		public string TabSubTitle
		{
			get => _tabSubTitle;
			set => SetField(ref _tabSubTitle, value, () => TabSubTitle);
		}
	}

	public class DebugCreditCommitmentsViewModel : CreditCommitmentsViewModel
	{
		/// <summary>
		/// Supplies a DebugModel and metadata for a Faf form with a residential illustration, so
		/// the tab can be created with no arguments. The FormMetadata constructor is given null.
		/// </summary>
		public DebugCreditCommitmentsViewModel() : base(new DebugModel(), new FormMetadata(null) { FormType = FormType.Faf, IllustrationType = IllustrationType.Residential })
		{
		}

		#region Nested Data Classes
		public class DebugModel : CreditCommitments
		{
			/// <summary>
			/// Passes null to the CreditCommitments constructor, so the loans come from whatever
			/// that constructor builds from null.
			/// </summary>
			public DebugModel() : base (null)
			{
			}
		}
		#endregion
	}
}
