/*
 * Adds one free-text contact name to the inherited company address data; the setter stores any
 * value, null included, unchecked.
 */
using System;
using DorraBex.Offline.Validation.Generic;

namespace DorraBex.Offline.Validation.FAFValidation
{
    [Serializable]
    public class EstateAgentValidator : CompanyAddressValidator
    {
        public string ContactName
        {
            get
            {
                return this.contactName;
            }
            set
            {
                this.contactName = value;
            }
        }

        private string contactName;
    }
}
