/*
 * Holds one address plus occupancy details. Its [CustomValidation] Validate method reports when
 * neither a house name nor a house number is given. The constructor sets ValidateAddress to "1",
 * which CompanyAddressValidator replaces with "2"; nothing in this class reads that value.
 */
using System;
using System.Collections;
using System.Xml;

namespace DorraBex.Offline.Validation.Generic
{
	/// <summary>
	/// Summary description for AddressValidator.
	/// </summary>
	/// 
	[Serializable] 
	public class AddressValidator
	{
		public AddressValidator()
		{
			ValidateAddress = "1";
		}


		[CustomValidation]
		public void Validate(Hashtable results, XmlNode refData, string prefix)
		{
			// The text "{null}" counts as blank, just like the empty string. A null HouseName
			// matches neither test, so it counts as filled in. Both keys go in through
			// Hashtable.Add, which throws if either key is already in results.
			if (HouseName == string.Empty || HouseName == "{null}")
				if (HouseNumber == string.Empty || HouseNumber == "{null}")
				{
					results.Add(prefix + "HouseName", "E0014"); // House name or number must be entered
					results.Add(prefix + "HouseNumber", "E0014");
				}
		}

		public string HouseName { get; set; }

		public string FlatOrFloorNumber { get; set; }

		public string HouseNumber { get; set; }

		public string Street { get; set; }

		public string District { get; set; }

		public string Town { get; set; }

		public string County { get; set; }

		public string PostCode { get; set; }

		public string DateMovedIn { get; set; }

		public string ValidateAddress { get; set; }

        public string NatureOfOccupancy { get; set; }

        public string MonthlyRent { get; set; }

        public bool SharedWithApplicant2 { get; set; }

        public bool ResidentialStatusDetail { get; set; }
	}
}
