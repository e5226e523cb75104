/*
 * Wraps a scheme code string and validates it as exactly four upper-case letters or digits,
 * collecting one message for each failed check.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace DorraBex.Products
{
    public class SchemeCode
    {
        /// <summary>
        /// The pattern is unanchored, so on its own it would match inside a longer string; the
        /// separate length check is what limits the code to four characters.
        /// </summary>
        private static readonly Regex validChars = new Regex(@"[A-Z0-9]{4}");

        private string schemeCode = null;
        private List<string> validationErrors = new List<string>();

        public SchemeCode(string schemeCode)
        {
            this.schemeCode = schemeCode;
        }

        public bool IsValid()
        {
            Validate();
            return validationErrors.Count.Equals(0);
        }

        public IList<string> Errors
        {
            get
            {
                Validate();
                return validationErrors.AsReadOnly();
            }
        }

        public override string ToString()
        {
            return this.schemeCode;
        }

        private void Validate()
        {
            // Validation reruns from scratch on every IsValid or Errors call. An empty string
            // collects three messages, null collects one, and "ab12" collects only the
            // invalid-characters message.
            this.validationErrors.Clear();

            if (schemeCode == null || schemeCode.Equals(string.Empty))
                this.validationErrors.Add("The value of Scheme Code must not be null");

            if (schemeCode != null && schemeCode.Length != 4)
                this.validationErrors.Add(string.Format("The format of Scheme Code \"{0}\" is invalid", schemeCode));

            if (this.schemeCode != null && !validChars.IsMatch(this.schemeCode))
                this.validationErrors.Add(string.Format("The Scheme Code \"{0}\" contains invalid characters", this.schemeCode));
        }
    }
}
