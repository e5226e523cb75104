/*
 * Holds a landlord's tenancy owner, name, reference number and address, with no checks of its own.
 * The address is a nested AddressValidator tagged with ValidatorType. This class has no
 * constructor, so the address stays null until a caller assigns one.
 */
using System;
using DorraBex.Offline.Validation.Generic;

namespace DorraBex.Offline.Validation.FAFValidation
{
	/// <summary>
	/// Summary description for LandlordValidator.
	/// </summary>
	[Serializable]
	public class LandlordValidator
	{
		private string whoseTenancy;
		private string name;
		private AddressValidator address;
		private string referenceNumber;
		
		public string WhoseTenancy
		{
			get { return whoseTenancy; }
			set { whoseTenancy = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

        [ValidatorType(typeof(AddressValidator))]
        public AddressValidator Address
		{
			get { return address; }
			set { address = value; }
		}

		public string ReferenceNumber
		{
			get { return referenceNumber; }
			set { referenceNumber = value; }
		}
	}
}
