/*
 * Extends AddressValidator with a firm name, the acting solicitor's name and a phone number. A
 * solicitor is therefore also an address: it inherits the base house name-or-number check and the
 * ValidateAddress value "1" set by the base constructor.
 */
using System;
using DorraBex.Offline.Validation.Generic;

namespace DorraBex.Offline.Validation.FAFValidation
{
	/// <summary>
	/// Summary description for SolicitorValidator.
	/// </summary>
	[Serializable]
	public class SolicitorValidator: AddressValidator
	{
		private string firmName;
		private string actingSolicitorsName;
		private string phoneNumber;

		public string FirmName
		{
			get { return firmName; }
			set { firmName = value; }
		}

		public string ActingSolicitorsName
		{
			get { return actingSolicitorsName; }
			set { actingSolicitorsName = value; }
		}

		public string PhoneNumber
		{
			get { return phoneNumber; }
			set { phoneNumber = value; }
		}
	}
}
