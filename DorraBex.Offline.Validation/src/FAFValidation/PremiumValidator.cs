/*
 * Carries six premium and fee figures as strings: payment protection, broker fees, broker fee
 * refund, procuration fee, and annual buildings and contents premiums. Each is stored exactly as
 * it is set, so empty, null or non-numeric text survives until other code reads it. No property
 * parses a value or checks its range.
 */
using System;

namespace DorraBex.Offline.Validation.FAFValidation
{
	/// <summary>
	/// Summary description for PremiumValidator.
	/// </summary>
	[Serializable]
	public class PremiumValidator
	{
		private string paymentProtection;
		private string brokersFees;
		private string procurationFee;
        private string brokerFeeRefund;
		private string annualBuildings;
		private string annualContents;

		public string PaymentProtection
		{
			get { return paymentProtection; }
			set { paymentProtection = value; }
		}

		public string BrokersFees
		{
			get { return brokersFees; }
			set { brokersFees = value; }
		}

        public string BrokerFeeRefund
        {
            get { return brokerFeeRefund; }
            set { brokerFeeRefund = value; }
        }

        public string ProcurationFee
        {
            get { return procurationFee; }
            set { procurationFee = value; }
        }

        public string AnnualBuildings
		{
			get { return annualBuildings; }
			set { annualBuildings = value; }
		}

		public string AnnualContents
		{
			get { return annualContents; }
			set { annualContents = value; }
		}
	}
}
