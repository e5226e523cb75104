using System;

namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// Summary description for IPaymentMethod.
	/// </summary>
	[Flags]
	public enum PaymentMethods
	{
		/// <summary>
		/// Flag values, so methods can be combined, for example 0x2 | 0x4 for pay separately or add
		/// to loan.
		/// </summary>
		None = 0,
		NotApplicable = 0x1,
		PaySeparately = 0x2,
		AddToLoan = 0x4
	}
}
