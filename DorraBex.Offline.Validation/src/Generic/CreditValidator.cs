/*
 * Holds a credit commitment's monthly payment and amount outstanding as unparsed strings.
 */
using System;

namespace DorraBex.Offline.Validation.Generic
{
	/// <summary>
	/// Summary description for CreditValidator.
	/// </summary>
	[Serializable]
	public class CreditValidator
	{
		private string monthlyPaymentAmount;
		private string amountOutstanding;

		public string MonthlyPaymentAmount
		{
			get { return monthlyPaymentAmount; }
			set { monthlyPaymentAmount = value; }
		}

		public string AmountOutstanding
		{
			get { return amountOutstanding; }
			set { amountOutstanding = value; }
		}
	}
}
