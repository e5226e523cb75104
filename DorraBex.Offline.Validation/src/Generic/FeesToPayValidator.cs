/*
 * Holds fee amounts as strings and answers three questions about them. HaveNotManuallyOverridden
 * is true when no override code is set. HaveNotPaidFees is true when fees collected are
 * effectively zero, and HaveFees is true when any fee is still due.
 */
using System;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Validation.Generic
{
	[Serializable]
	public class FeesToPayValidator
	{
		public string FeesCollected { get; set; }
		public string FeesToPay { get; set; }
		public string FeesOverrideCode { get; set; }

		public bool HaveNotManuallyOverridden
		{
			get
			{
				return FeesOverrideCode.IsNullOrEmpty();
			}
		}

		public bool HaveNotPaidFees
		{
			get
			{
				const double margin = 0.00001;
				return (FeesCollected.IsNullOrEmpty() || Convert.ToDouble(FeesCollected) < margin) ? true : false;
			}
		}

		public bool HaveFees
		{
			get
			{
				// True only for a non-empty amount above 0.00001, so "0" and "0.000001" both count
				// as no fees.
				const double margin = 0.00001;
				return (!FeesToPay.IsNullOrEmpty() && Convert.ToDouble(FeesToPay) > margin) ? true : false;
			}
		}
	}
}
