/*
 * Holds a bank account number, sort code and account holder name as free text, on top of the data
 * inherited from CompanyAddressValidator; each setter stores null, empty or any other value
 * unchanged.
 */
using System;
using DorraBex.Offline.Validation.Generic;

namespace DorraBex.Offline.Validation.FAFValidation
{
    [Serializable]
    public class BankDetailsValidator : CompanyAddressValidator
    {
        public string AccountNumber
        {
            get
            {
                return this.accountNumber;
            }
            set
            {
                this.accountNumber = value;
            }
        }

        public string SortCode
        {
            get
            {
                return this.sortCode;
            }
            set
            {
                this.sortCode = value;
            }
        }

        public string AccountHolderName
        {
            get
            {
                return this.accountHolderName;
            }
            set
            {
                this.accountHolderName = value;
            }
        }

        /// <summary>
        /// Since the class is [Serializable], these private fields, not the properties, make up its
        /// serialized state, so renaming one changes that form.
        /// </summary>
        private string accountNumber;

        private string sortCode;

        private string accountHolderName;
    }
}
