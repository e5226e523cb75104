/*
 * Result codes for bank account checks, and the supported account locale.
 */
namespace DorraBex.Offline.Forms.Shared.Model
{	
	public enum BankWizardResult
	{
		VALID,
		ERROR,
		INVALID_DATA,
		NO_CONNECTION
	}

	public enum BankAccountLocale
	{
		UK
	}
}
