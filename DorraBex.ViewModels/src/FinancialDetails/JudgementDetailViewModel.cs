/*
 * Edits one county court judgement record as an entry of the judgement list. Each labelled field
 * reads and writes the CourtJudgement model directly. A matching ...Visible property asks the
 * model whether that field is currently relevant, and CopyTo uses these companions to skip hidden
 * fields. Only WhoseVisible is marked to collapse when hidden.
 */
namespace DorraBex.ViewModels.FinancialDetails {
	using System;
	using System.ComponentModel;
	using DorraBex.Framework.Validation.Attributes;
	using DorraBex.ViewModels.Attributes;
	using DorraBex.DataModel;
	using DorraBex.DataModel.Enums;
	using DorraBex.Utilities;
	using DorraBex.ViewModels.Shared;
	using StringUtils = DorraBex.Utilities.StringUtils;

	public class JudgementDetailViewModel : ViewModelBase {
		private readonly CourtJudgement
			_model;

		public JudgementDetailViewModel(CourtJudgement model) : base(model) {
			_model = model;
		}

		[PassthroughAttribute(""), Label("Who does the County Court Judgement belong to?")]
		public Whose? Whose {
			get { return _model.Whose; }
			set { _model.Whose = value; }
		}

		[CollapseWhenInvisible]
		public bool WhoseVisible {
			// The relevance name is passed as a literal here, while the other visibility checks
			// derive it from an expression; it must still match the model's property name.
			get { return _model.IsRelevant("Whose"); }
		}

		[PassthroughAttribute(""), Label("Date of County Court Judgement")]
		public DateTime? CcjDate {
			get { return _model.CcjDate; }
			set { _model.CcjDate = value; }
		}

		/// <summary>
		/// Whole pounds as an int, in line with the instruction in the parent tab's subtitle.
		/// </summary>
		[PassthroughAttribute(""), Label("Amount of Judgement")]
		public int? Amount {
			get { return _model.Amount; }
			set { _model.Amount = value; }
		}

		[PassthroughAttribute(""), Label("Date of clearance")]
		public DateTime? ClearedDate {
			get { return _model.ClearedDate; }
			set { _model.ClearedDate = value; }
		}

		/// <summary>
		/// The property name must match ExplainationVisible for CopyTo's visibility check to find
		/// it.
		/// </summary>
		[PassthroughAttribute(""), Label("Please provide details")]
		public string Explaination {
			get { return _model.Explaination; }
			set { _model.Explaination = value; }
		}

		public bool CcjDateVisible {
			get { return _model.IsRelevant(StringUtils.StringFrom.Expr<DateTime?>(() => _model.CcjDate)); }
		}

		public bool AmountVisible {
			get { return _model.IsRelevant(StringUtils.StringFrom.Expr<int?>(() => _model.Amount)); }
		}

		public bool ClearedDateVisible {
			get { return _model.IsRelevant(StringUtils.StringFrom.Expr<DateTime?>(() => _model.ClearedDate)); }
		}

		public bool ExplainationVisible {
			get { return _model.IsRelevant(StringUtils.StringFrom.Expr<string>(() => _model.Explaination)); }
		}

		protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args) {
		}
	}
}
