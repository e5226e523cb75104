/*
 * Holds a retirement age and a payback text under a parent model, both declared mandatory and each
 * written through SetField.
 */
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;

namespace DorraBex.DataModel.ProductTransfer
{
	public class Retirement : ModelBase
	{
		private int? _retirementAge;
		private string _retirementPayback;

		public Retirement(ModelBase parent) : base(parent)
		{
		}

		/// <summary>
		/// The int is nullable, so the age stays null until it is set, and the declared range is 1
		/// to 99.
		/// </summary>
		[Mandatory]
		[IntRange(1, 99)]
		public int? RetirementAge
		{
			get { return _retirementAge; }
			set { SetField(ref _retirementAge, value, () => RetirementAge); }
		}		

        [Mandatory]
		[Length(1, 252)]
		public string RetirementPayback
		{
			get { return _retirementPayback; }
			set { SetField(ref _retirementPayback, value, () => RetirementPayback); }
		}
	}
}
