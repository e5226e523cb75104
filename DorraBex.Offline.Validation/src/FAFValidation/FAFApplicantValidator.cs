/*
 * Extends ApplicantValidator with guarantor text, current and previous addresses, and a landlord;
 * the constructor creates both addresses up front so they are non-null on a new instance, while
 * Landlord stays null until assigned.
 */
using System;
using DorraBex.Offline.Validation.Generic;

namespace DorraBex.Offline.Validation.FAFValidation
{
    [Serializable]
    public class FAFApplicantValidator : ApplicantValidator
    {
        public FAFApplicantValidator()
        {
            this.currentAddress = new FAFAddressValidator();
            this.previousAddress = new FAFAddressValidator();
        }

        /// <summary>
        /// Members carry explicit, non-sequential numbers, so casting an int gives the member with
        /// exactly that value, and a number with no member, such as 2, yields an unnamed value
        /// rather than Unknown.
        /// </summary>
        internal enum EmploymentStatus
        {
            Unknown = 0,
            Student = 10,
            Employed = 1,
            SelfEmployed = 9,
            Retired = 3,
            NotEmployed = 4,
            Unemployed = 12,
            OnContract = 6
        }

        public string Guarantor
        {
            get
            {
                return this.guarantor;
            }
            set
            {
                this.guarantor = value;
            }
        }

        [ValidatorType(typeof(FAFAddressValidator))]
        public FAFAddressValidator CurrentAddress
        {
            get
            {
                return this.currentAddress;
            }
            set
            {
                this.currentAddress = value;
            }
        }

        [ValidatorType(typeof(FAFAddressValidator))]
        public FAFAddressValidator PreviousAddress
        {
            get
            {
                return this.previousAddress;
            }
            set
            {
                this.previousAddress = value;
            }
        }

        [ValidatorType(typeof(LandlordValidator))]
        public LandlordValidator Landlord
        {
            get
            {
                return this.landlord;
            }
            set
            {
                this.landlord = value;
            }
        }

        private FAFAddressValidator currentAddress;

        private FAFAddressValidator previousAddress;

        private LandlordValidator landlord;

        /// <summary>
        /// New instances start with Guarantor as the string "2" rather than null, though a caller
        /// can still set null.
        /// </summary>
        private string guarantor = "2";
    }
}
