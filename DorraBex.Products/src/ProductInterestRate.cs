/*
 * Value object for one interest rate period. DataSetProductInterestRateReader fills it through the
 * internal setters, and callers read it mostly through Rate, which picks whichever of the base or
 * fixed rate is positive.
 */
using System;

namespace DorraBex.Products
{
	public class ProductInterestRate
	{
		private int periodId;
		private decimal fixedRate = 0.0M;
		private decimal baseRate = 0.0M;
		private EndDateType endDateType;
		private DateTime? fixedEndDate;
		private InterestRateType interestRateType;

		public ProductInterestRate() { }

		/// <summary>
		/// This constructor leaves FixedEndDate null and InterestRateType at its enum default.
		/// </summary>
		public ProductInterestRate(int periodId, decimal fixedRate, decimal baseRate, EndDateType endDateType)
		{
			this.periodId = periodId;
			this.fixedRate = fixedRate;
			this.baseRate = baseRate;
			this.endDateType = endDateType;
		}

		public int PeriodId
		{
			get { return periodId; }
			internal set { periodId = value; }
		}

		public decimal FixedRate
		{
			get { return fixedRate; }
			internal set { fixedRate = value; }
		}

		public decimal BaseRate
		{
			get { return baseRate; }
			internal set { baseRate = value; }
		}

		public decimal Rate
		{
			// The base rate wins when positive, otherwise the fixed rate, otherwise 0. Base 0 with
			// fixed 3.49 gives 3.49; base 1.5 with fixed 3.49 gives 1.5.
			// ProductInterestRateProvider compares rates by this value alone.
			get
			{
				if (baseRate > 0)
					return baseRate;
				if (fixedRate > 0)
					return fixedRate;
				return 0.0M;
			}
		}

		public EndDateType EndDateType
		{
			get { return endDateType; }
			internal set { endDateType = value; }
		}

		public DateTime? FixedEndDate
		{
			get { return fixedEndDate; }
			internal set { fixedEndDate = value; }
		}

		public InterestRateType InterestRateType
		{
			get { return interestRateType; }
			internal set { interestRateType = value; }
		}
	}
}
