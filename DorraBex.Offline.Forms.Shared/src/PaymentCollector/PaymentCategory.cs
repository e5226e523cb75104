/*
 * Splits payments into fees and charges; Fees is the default.
 */
namespace DorraBex.Offline.Forms.Shared.PaymentCollector
{
	public enum PaymentCategory
	{
		Fees,
		Charges
	}
}
