/*
 * Turns cardholder details, an email address and primary-recipient details into flat string fields
 * for a card payment page. The constructor first sets every contact field to an empty string and
 * then overwrites fields from whichever inputs are non-null, so contact fields are never null. The
 * three primary-recipient fields stay null when no recipient details are given. Names and
 * addresses are joined into single lines, postcodes have hyphens replaced by spaces, and dates of
 * birth become yyyy-MM-dd text.
 */
using System;
using System.Text;
using DorraBex.Offline.Forms.Shared.Model;

namespace DorraBex.Offline.Forms.Shared.PaymentCollector
{
	public class WorldPayPayerDetails
	{
		public string Name { get; private set; }
		public string Address1 { get; private set; }
		public string Address2 { get; private set; }
		public string Address3 { get; private set; }
		public string TownOrCity { get; private set; }
		public string Region { get; private set; }
		public string Postcode { get; private set; }
		public string Country { get; private set; }
		public string Email { get; private set; }
		public string PrimaryRecipientLastName { get; private set; }
        public string PrimaryRecipientDateOfBirth { get; private set; }
        public string PrimaryRecipientPostCode { get; private set; }
		/// <summary>
		/// True only when cardholder details were supplied and their AllowAddressEditing flag is
		/// false.
		/// </summary>
		public bool ReadOnlyContactDetails { get; private set; }

        public WorldPayPayerDetails(CardholderDetails cardholderDetails, string email, PrimaryRecipientDetails primaryRecipientDetails)
        {
            ReadOnlyContactDetails = false;
            // hold defaults if all details are not captured/available.
            Name = string.Empty;
            Address1 = string.Empty;
            Address2 = string.Empty;
            Address3 = string.Empty;
            TownOrCity = string.Empty;
            Region = string.Empty;
            Postcode = string.Empty;
            Country = string.Empty;
            Email = string.Empty;

            if (cardholderDetails != null)
            {
                ConvertName(cardholderDetails);
                ConvertAddress(cardholderDetails);
                ReadOnlyContactDetails = !cardholderDetails.AllowAddressEditing;
            }

            if (email != null)
            {
                Email = email;
            }

            if (primaryRecipientDetails != null)
            {
                ConvertPrimaryRecipientDetails(primaryRecipientDetails);
            }
        }

		/// <summary>
		/// Builds "Title Initial Surname". For example, "Mr", "John" and "Smith" give "Mr J Smith".
		/// A null Title or Surname appends nothing.
		/// </summary>
		private void ConvertName(CardholderDetails cardholderDetails)
		{
			var nameBuilder = new StringBuilder();
			nameBuilder.Append(cardholderDetails.Title);
			if (!string.IsNullOrEmpty(cardholderDetails.Forename))
			{
				nameBuilder.Append(" ");
                // only include the first character of forename in our name as worldpay themselves only captures 
                // the first initial on the payment page. This will allow us to use this value to compare the addresses.
				nameBuilder.Append(cardholderDetails.Forename[0]);
			}
            nameBuilder.Append(" ");
			nameBuilder.Append(cardholderDetails.Surname);
			// Trimming removes the leading or trailing space left when Title or Surname is empty.
			// For example, an empty title with no forename gives " Smith", which becomes "Smith".
			Name = nameBuilder.ToString().Trim();
		}

		/// <summary>
		/// Joins flat, house name, house number and street into Address1. For example, "2", "Oak
		/// House", "10" and "High Street" give "Flat 2, Oak House, 10 High Street". Empty or null
		/// parts are skipped together with their separators.
		/// </summary>
		private void ConvertAddress(CardholderDetails cardholderDetails)
		{
			var address1Builder = new StringBuilder();
			if (!string.IsNullOrEmpty(cardholderDetails.FlatFloorNumber))
			{
				address1Builder.Append("Flat ");
				address1Builder.Append(cardholderDetails.FlatFloorNumber);
				address1Builder.Append(", ");
			}
			if (!string.IsNullOrEmpty(cardholderDetails.HouseName))
			{
				address1Builder.Append(cardholderDetails.HouseName);
				address1Builder.Append(", ");
			}
			if (!string.IsNullOrEmpty(cardholderDetails.HouseNumber))
			{
				address1Builder.Append(cardholderDetails.HouseNumber);
				address1Builder.Append(" ");
			}
			address1Builder.Append(cardholderDetails.Street);
			Address1 = address1Builder.ToString().Trim();
			// District, Town and County replace the empty default only when they are non-null, so
			// a null part stays "".
			if (cardholderDetails.District != null)
			{
				Address2 = cardholderDetails.District;
			}
			if (cardholderDetails.Town != null)
			{
				TownOrCity = cardholderDetails.Town;
			}
			if (cardholderDetails.County != null)
			{
				Region = cardholderDetails.County;
			}
			if (cardholderDetails.Postcode != null)
			{
                Postcode = FormatStandardPostcodeForWorldpay(cardholderDetails.Postcode);
			}
			// Country is set to "GB" whenever cardholder details exist, whatever the address
			// contains. It stays empty when there are no cardholder details.
			Country = "GB";
		}

        /// <summary>
        /// The last name is copied as it is and may be null. The date of birth and the postcode
        /// each become "" when missing.
        /// </summary>
        private void ConvertPrimaryRecipientDetails(PrimaryRecipientDetails primaryRecipientDetails)
        {
            PrimaryRecipientLastName = primaryRecipientDetails.PrimaryApplicantLastName;
            PrimaryRecipientDateOfBirth = FormatWorldPayDateOfBirth(primaryRecipientDetails.PrimaryApplicantDateOfBirth);
            PrimaryRecipientPostCode = FormatStandardPostcodeForWorldpay(primaryRecipientDetails.MortgagedPropertyPostcode);
        }

        /// <summary>
        /// Null or empty input gives "". Otherwise hyphens become spaces, so "AB1-2CD" becomes "AB1
        /// 2CD".
        /// </summary>
        public static string FormatStandardPostcodeForWorldpay(string postcode)
        {
            string formattedPostcode = string.Empty;
            if (!string.IsNullOrEmpty(postcode))
            {
                formattedPostcode = ReplaceHyphenWithSpace(postcode);
            }

            return formattedPostcode;
        }

        /// <summary>
        /// A missing date or DateTime.MinValue gives "". Otherwise, for example, 5 March 1980 gives
        /// "1980-03-05".
        /// </summary>
        private static string FormatWorldPayDateOfBirth(DateTime? dateOfBirth)
        {
            string formattedDateOfBirth = string.Empty;
            if (dateOfBirth != null && (dateOfBirth != null && dateOfBirth > DateTime.MinValue))
            {
                formattedDateOfBirth = dateOfBirth.Value.ToString("yyyy-MM-dd");
            }

            return formattedDateOfBirth;
        }

        /// <summary>
        /// Null gives "" rather than null, which keeps the formatted fields non-null.
        /// </summary>
        public static string ReplaceHyphenWithSpace(string original)
        {
            if (original != null)
            {
                return original.Replace("-", " ");
            }

            return string.Empty;
        }
    }
}
