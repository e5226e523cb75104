/*
 * Base for bank accounts checked by the lookup service. Each subclass supplies the detail array
 * that is sent, and a successful lookup fills in institution, branch, address and account code.
 * GetAddressArray turns the comma-separated address into at most seven entries.
 */
using System;
using System.Collections;

namespace DorraBex.Offline.Forms.Shared.Model
{
    public abstract class BankAccount
    {
        protected string accountNumber;
        protected int    accountCode;
        protected string institution;
        protected string branch;
        protected string address;
        /// <summary>
        /// Largest number of entries GetAddressArray returns. Parts beyond this are joined into the
        /// last entry.
        /// </summary>
        private readonly int MAX_ADDRESS_LENGTH = 7;

        public abstract string[] GetAccountDetails();

        public BankAccount(string accountNumberIn)
        {
            accountNumber = accountNumberIn;
        }

        public string AccountNumber
        {
            get { return accountNumber; }
            set { accountNumber = value; }
        }

        public int AccountCode
        {
            get { return accountCode; }
            set { accountCode = value; }
        }

        public string Institution
        {
            get { return institution; }
            set { institution = value; }
        }

        public string Branch
        {
            get { return branch; }
            set { branch = value; }
        }

        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        public ArrayList GetAddressArray()
        {
            ArrayList addressArray = new ArrayList();
            // Address must be set, since Replace is called on it. ", " becomes "," first, so "A,
            // B,C" splits to A, B and C without leading spaces.
            addressArray.AddRange(address.Replace(", ", ",").Split(','));

            if (addressArray.Count > MAX_ADDRESS_LENGTH)
            {
                // i is never incremented. Each pass appends entry 7 to entry 6 and removes entry 7
                // until only seven remain. Example: nine parts put "Town, County, Country" into
                // the seventh entry.
                for (int i = MAX_ADDRESS_LENGTH; i < addressArray.Count; )
                {
                    addressArray[MAX_ADDRESS_LENGTH - 1] = addressArray[MAX_ADDRESS_LENGTH - 1]?.ToString() + 
                                                           String.Format(", {0}", addressArray[MAX_ADDRESS_LENGTH]);
                    addressArray.RemoveAt(i);
                }
            }

            return addressArray;
        }
    }
}
