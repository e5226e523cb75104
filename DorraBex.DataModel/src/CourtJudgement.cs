using System;
using System.Linq.Expressions;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.RelevanceRules.Attributes;
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using Monetary = DorraBex.DataModel.ValidationRules.Constants.Monetary;

namespace DorraBex.DataModel
{
    /// <summary>
    /// Each judgement maps to a CCJ_History entry with FormType.Unknown, unlike the country fields,
    /// which map separately for the DIP and FAF forms.
    /// </summary>
    [LegacyXmlMappingModelBase("CCJ_History", FormType.Unknown)]
	public class CourtJudgement : ModelCollectionItem
	{
	    private Whose? _whose;
	    private DateTime? _ccjDate;
	    private int? _amount;
	    private DateTime? _clearedDate;
	    private string _explaination;

		/// <summary>
		/// The parent is passed on to ModelCollectionItem, so each judgement is created as an item
		/// belonging to its parent model.
		/// </summary>
		public CourtJudgement(ModelBase parent) : base(parent){}

		/// <summary>
		/// Only Whose carries the Dip and Faf relevance attributes; the other fields carry none.
		/// </summary>
		[Dip]
		[Faf]
		[LegacyXmlMappingProperty("pnlCCJDetails.app1OrApp2CheckboxesWhoseCCJ", LegacyXmlDataNodeType.Text, FormType.Unknown)]
		[Mandatory]
		public Whose? Whose
		{
			get { return _whose; }
			set { SetField(ref _whose, value, () => Whose); }
		}

		[LegacyXmlMappingProperty("pnlCCJDetails.dfDateOfCCJ", LegacyXmlDataNodeType.Text, FormType.Unknown)]
		[Mandatory]
		public DateTime? CcjDate
		{
			get { return _ccjDate; }
			set { SetField(ref _ccjDate, value, () => CcjDate); }
		}

		/// <summary>
		/// IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound) allows zero and any whole amount up to seven digits; the amount is
		/// stored as an int.
		/// </summary>
		[LegacyXmlMappingProperty("pnlCCJDetails.tbAmountOfJudgement", LegacyXmlDataNodeType.Text, FormType.Unknown)]
		[Mandatory]
		[IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
		public int? Amount
		{
			get { return _amount; }
			set { SetField(ref _amount, value, () => Amount); }
		}

		/// <summary>
		/// ClearedDate is Mandatory like the other fields, so a judgement needs a clearance date to
		/// pass validation. No rule here checks it against CcjDate.
		/// </summary>
		[LegacyXmlMappingProperty("pnlCCJDetails.dfDateOfClearance", LegacyXmlDataNodeType.Text, FormType.Unknown)]
		[Mandatory]
		public DateTime? ClearedDate
		{
			get { return _clearedDate; }
			set { SetField(ref _clearedDate, value, () => ClearedDate); }
		}

		/// <summary>
		/// Length(0, 180) allows an empty string, but the field is also Mandatory.
		/// </summary>
		[LegacyXmlMappingProperty("pnlCCJDetails.tbCCJDetails", LegacyXmlDataNodeType.Text, FormType.Unknown)]
		[Mandatory]
		[Length(0, 180)]
		public string Explaination
		{
			get { return _explaination; }
			set { SetField(ref _explaination, value, () => Explaination); }
		}
	}
}
