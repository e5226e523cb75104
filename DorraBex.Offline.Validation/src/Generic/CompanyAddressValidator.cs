/*
 * Extends AddressValidator with a company name, phone number and fax number. The base constructor
 * sets ValidateAddress to "1" and this constructor then sets "2", so a new instance reports "2".
 * It keeps the base Validate check for a house name or number.
 */
using System;

namespace DorraBex.Offline.Validation.Generic
{
    /// <summary>
    /// Summary description for CompanyAddressValidator.
    /// </summary>
    
    [Serializable]
    public class CompanyAddressValidator : AddressValidator
    {
        public CompanyAddressValidator()
        {
            ValidateAddress = "2";
        }

        /// <summary>
        /// The backing fields are protected, so subclasses can read and write them directly,
        /// bypassing the properties.
        /// </summary>
        protected string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        protected string phoneNumber;

        public string PhoneNumber
        {
            get { return phoneNumber; }
            set { phoneNumber = value; }
        }

        protected string faxNumber;

        public string FaxNumber
        {
            get { return faxNumber; }
            set { faxNumber = value; }
        }
    }
}
