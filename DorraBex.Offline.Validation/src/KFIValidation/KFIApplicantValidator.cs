/*
 * Holds one applicant's details as plain strings (date of birth, names, title, guarantor, age)
 * plus a nested AddressValidator for the guarantor, and works out an age in years from the stored
 * date of birth. The address object is built in the constructor, so a new instance always has one.
 */
using System;
using System.Collections;
using System.Xml;
using DorraBex.Offline.Validation.Generic;

namespace DorraBex.Offline.Validation.KFIValidation
{
	[Serializable]
	public class KFIApplicantValidator
	{
		private string dob;
		private string forename;
		private string surname;		
		private string title;
		private string guarantor;
		private AddressValidator guarantorAddress;
		/// <summary>
		/// Stored separately: getAge reads only dob, so setting DOB never updates this field.
		/// </summary>
		private string age;
	
		public KFIApplicantValidator()
		{
			// Created up front so GuarantorAddress is not null on a new instance unless a caller
			// sets it to null.
			guarantorAddress = new AddressValidator();
		}

		#region Helper Methods
		/// <summary>
		/// An empty DOB, or one ConvertToDate cannot parse, returns 0, so 0 means both "unknown"
		/// and "under one year".
		/// </summary>
		public int getAge()
		{
			DateTime temp = DateTime.MinValue;

			if( this.dob != string.Empty && DorraBex.Shared.Utilities.Utils.ConvertToDate(this.dob, out temp) )
			{
				return DorraBex.Shared.Utilities.Utils.CalculateAge(temp);
			}	
			else
			{
				return 0;
			}
		}
		#endregion

		#region Properties

		//---------------------------------------
		public string DOB
		{
			get { return dob; }
			set { dob = value; }
		}
		//---------------------------------------
		public string Forename
		{
			get { return forename; }
			set { forename = value; }
		}

		//---------------------------------------
		public string Surname
		{
			get { return surname; }
			set { surname = value; }
		}

		//---------------------------------------
		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		//---------------------------------------
		public string Guarantor
		{
			get { return guarantor; }
			set { guarantor = value; }
		}

		//---------------------------------------
		public string Age
		{
			get { return age; }
			set { age = value; }
		}

		//---------------------------------------
		[ValidatorType(typeof(AddressValidator))]
		public AddressValidator GuarantorAddress
		{
			get { return guarantorAddress;}
			set { guarantorAddress = value;}
		}
		#endregion

		//---------------------------------------
		[CustomValidation()]
		public void Validate(Hashtable results, XmlNode refData, string prefix)
		{
			
		}
	}
}
