/*
 * Holds one applicant's personal, contact and address details as strings. The constructor creates
 * a current address and an empty previous-address list, so neither is null on a fresh object.
 * getAge turns DateOfBirth into a whole-year age. Validate is the [CustomValidation] hook and adds
 * nothing to results.
 */
using System;
using System.Collections;
using System.Xml;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Validation.Generic
{
	/// <summary>
	/// Summary description for ApplicantValidator.
	/// </summary>
	/// 
	[Serializable]
	public class ApplicantValidator
	{
		public ApplicantValidator()
		{
			CurrentAddress = new AddressValidator();
			PreviousAddresses = new ArrayList();
		}

		/// <summary>
		/// Returns 0 when DateOfBirth is empty or Utils.ConvertToDate cannot read it, so 0 can mean
		/// either an unknown date or an age under one year. A null DateOfBirth passes the
		/// empty-string test and goes on to the conversion. Otherwise the age comes from
		/// Utils.CalculateAge on the converted date.
		/// </summary>
		public int getAge()
		{
			int age = 0;
			if (DateOfBirth != string.Empty)
			{
				DateTime dateTime;
				if (Utils.ConvertToDate(DateOfBirth, out dateTime))
				{
					age = Utils.CalculateAge(dateTime);
				}
			}

			return age;
		}

		[CustomValidation]
		public void Validate(Hashtable results, XmlNode refData, string prefix)
		{			
		}

        public string Title { get; set; }

        public string Surname { get; set; }

        public string Forename { get; set; }

        public string Forename2 { get; set; }

        public string Forename3 { get; set; }

        public string ConfirmMiddleNames { get; set; }

        public string DateOfBirth { get; set; }

        public string MaritalStatus { get; set; }

        public string Gender { get; set; }

        public string HasOtherName { get; set; }

        public string OtherTitle { get; set; }

        public string OtherSurname { get; set; }

        public string OtherForename { get; set; }

        public string NumberOfDependants { get; set; }

        public string HomePhoneNumber { get; set; }

        public string MobileNumber { get; set; }

        public string WorkPhoneNumber { get; set; }

        public string EmailAddress { get; set; }

        [ValidatorType(typeof(AddressValidator))]
        public AddressValidator CurrentAddress { get; set; }

        /// <summary>
        /// An untyped ArrayList whose ValidatorType marker names AddressValidator, the same type as
        /// CurrentAddress.
        /// </summary>
        [ValidatorType(typeof(AddressValidator))]
        public ArrayList PreviousAddresses { get; set; }

        public string HaveExistingMortgage { get; set; }

        /// <summary>
        /// Kept as strings here, while AddressValidator has bool properties with these same two
        /// names.
        /// </summary>
        public string SharedWithApplicant2 { get; set; }

        public string ResidentialStatusDetail { get; set; }
	}
}
