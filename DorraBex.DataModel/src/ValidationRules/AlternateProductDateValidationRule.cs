/*
 * Rejects an alternate product code whose embedded day number has passed. The code is read from
 * the mortgage's AlternateProductCode, and its single result is reported against that same
 * property. A seven-character code carries a three-digit day of the year in its last three
 * characters. The code passes only while today's day of the year is not later than that number.
 */
using System;
using System.Collections.Generic;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Framework.Validation;

namespace DorraBex.DataModel.ValidationRules
{
    public class AlternateProductDateValidationRule : ValidationRule<Mortgage>
    {
        public override IEnumerable<ValidationResult> Validate()
        {
            var isOk = true;
            const int indexStart = 4;
            const int indexLength = 3;
            // UTC is used, so around midnight this can differ by one from the local day number.
            var dayOfTheYear = DateTime.UtcNow.DayOfYear;
            // A code that is null, is not exactly seven characters long, or whose characters 4 to
            // 6 do not parse leaves isOk true. For example, a code ending in 120 passes on day 120
            // and fails from day 121.
            if(SchemeCode != null && SchemeCode.Length == 7)
            {
                var substring = SchemeCode.Substring(indexStart, indexLength);
                int result;
                if (int.TryParse(substring, out result))
                    isOk = dayOfTheYear <= result;
            }
            var validationResult = CreateResult(Keys.SchemeCode, isOk);
            return new [] { validationResult };      
        }

        public string SchemeCode;

        protected override void AddInputs()
        {
            AddInput(Keys.SchemeCode, m => m.AlternateProductCode);
        }

        protected override void AddOutputs() 
        {
            AddOutput(Keys.SchemeCode, m => m.AlternateProductCode);
        }

        public override string ErrorMessage => "The requested product has been withdrawn";
    }
}
