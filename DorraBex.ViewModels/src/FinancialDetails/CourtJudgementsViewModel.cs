/*
 * Backs the county court judgement history sub-tab. It holds a yes/no HasJudgements answer on the
 * CourtJudgements model, plus a one-of-many list with one JudgementDetailViewModel per judgement
 * in the model's collection. Error and relevance changes from the list are re-raised as this view
 * model's own. InitButtons adds a navigation button bound to that list. The tab's relevance
 * follows the model's Judgements collection.
 */
namespace DorraBex.ViewModels.FinancialDetails {
	using System;
	using System.Collections.Specialized;
	using System.ComponentModel;
	using DorraBex.Framework.Validation.Attributes;
	using DorraBex.DataModel;
	using DorraBex.Framework.Interfaces;
	using DorraBex.Framework.Model;
	using DorraBex.Utilities;
	using DorraBex.ViewModels.Shared;
	using DorraBex.ViewModels.Tabs;
	using DorraBex.ViewModels.Extensions;
	using StringUtils = DorraBex.Utilities.StringUtils;

	public class CourtJudgementsViewModel : SubTabViewModelBase {
		private readonly CourtJudgements _model;

		private string
			_tabTitle,
			_tabSubTitle;

		private JudgementDetailsViewModel
			_judgementDetails;

		public CourtJudgementsViewModel(CourtJudgements courtJudgements) : base(courtJudgements) {
			_model = courtJudgements;

			// The factory wraps each CourtJudgement in its own detail view model as the list
			// creates items.
			var model = new JudgementDetailsViewModel(courtJudgements.Judgements, ccj => new JudgementDetailViewModel(ccj));

			// The child returned by RegisterChildViewModel is stored through the JudgementDetails
			// property.
			JudgementDetails = RegisterChildViewModel(model, () => JudgementDetails);
			// An error change anywhere in the list surfaces here under the runtime type name, such
			// as "CourtJudgementsViewModel", rather than under a property name.
			JudgementDetails.ErrorsChanged += (s, a) => OnErrorsChanged(new DataErrorsChangedEventArgs(GetType().Name));
			JudgementDetails.RelevanceChanged += (s, a) => OnRelevanceChanged(GetType().Name);

			TabTitle = "FINANCIAL DETAILS - COUNTY COURT JUDGEMENT HISTORY";
			TabSubTitle = "Please enter values in whole pounds, decimal points will not be recognised";
		}

		public override void InitButtons() {
			base.InitButtons();
			// Reads the backing field, so it relies on the constructor having already assigned
			// JudgementDetails.
			Buttons.Add(new OneOfManyInNavigationViewModel(_judgementDetails));
		}

		[PassthroughAttribute("")]
		public bool? HasJudgements {
			get { return _model.HasJudgements; }
			set { _model.HasJudgements = value; }
		}

		public JudgementDetailsViewModel JudgementDetails {
			get { return _judgementDetails; }
			set { SetField(ref _judgementDetails, value, () => JudgementDetails); }
		}

		public string TabTitle {
			get { return _tabTitle; }
			set { SetField(ref _tabTitle, value, () => TabTitle); }
		}

		public string TabSubTitle {
			get { return _tabSubTitle; }
			set { SetField(ref _tabSubTitle, value, () => TabSubTitle); }
		}

		public override bool HasRelevance {
			// Relevance is taken from the Judgements collection, not from the HasJudgements
			// answer.
			get { return _model.IsRelevant(StringUtils.StringFrom.Expr<ModelCollection<CourtJudgement>>(() => _model.Judgements)); }
		}

		protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args) {
		}

		public class JudgementDetailsViewModel : OneOfManyViewModel<CourtJudgement, JudgementDetailViewModel> {
			public JudgementDetailsViewModel(ModelCollection<CourtJudgement> dataContext, Func<CourtJudgement, JudgementDetailViewModel> factoryMethod) : base(dataContext, factoryMethod) {
				// Sets the prefix the base list uses for its status text.
				StatusTextPrefix = "CCJ ";
			}

			protected override void HandleLocalCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			}
		}
	}
}
