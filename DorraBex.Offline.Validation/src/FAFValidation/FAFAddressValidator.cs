/*
 * Extends AddressValidator with two unchecked strings: whether the address is current, and a
 * move-out date, both kept as text rather than bool or DateTime.
 */
using System;
using DorraBex.Offline.Validation.Generic;

namespace DorraBex.Offline.Validation.FAFValidation
{
    [Serializable]
    public class FAFAddressValidator : AddressValidator
    {
        public String IsCurrentAddress
        {
            get;
            set;
        }

        public string DateMovedOut
        {
            get
            {
                return this.dateMovedOut;
            }
            set
            {
                this.dateMovedOut = value;
            }
        }

        private string dateMovedOut;
    }
}
