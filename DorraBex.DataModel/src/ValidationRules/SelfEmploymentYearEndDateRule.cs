/*
 * Checks one of a self-employed applicant's two year-end dates. Which one is fixed by the
 * yearIndex passed to the constructor. Both dates are always read in, because the allowed range
 * for year 2 depends on year 1, but only the selected year's property receives the result. Year 1
 * must lie within the last two years up to today. Year 2 must fall in the year before a valid year
 * 1, or before today otherwise. The range limits are recomputed from DateTime.Today on every
 * access.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DorraBex.DataModel.ProductTransfer;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;

namespace DorraBex.DataModel.ValidationRules
{
    public class SelfEmploymentYearEndDateRule : ValidationRule<SelfEmployment>
    {
        public byte YearIndex { get; private set; }
        private readonly string _yearKey;
        private string _errorMessage;

        public DateTime? YearEnd1, YearEnd2;

        public SelfEmploymentYearEndDateRule(byte yearIndex)
        {
            YearIndex = yearIndex;
            // This key matches the output registered in AddOutputs, so the result lands on the
            // same property.
            _yearKey = "YearEnd" + yearIndex;
            Name = "SelfEmployment Year End Date Rule";
        }

        protected override void AddInputs()
        {
            AddInput("YearEnd1", se => se.YearEnd1);
            AddInput("YearEnd2", se => se.YearEnd2);
        }

        protected override void AddOutputs()
        {
            // Any index other than 1 or 2 registers no output, and Validate then throws.
            switch (YearIndex)
            {
                case 1:
                    AddOutput("YearEnd1", se => se.YearEnd1);
                    break;
                case 2:
                    AddOutput("YearEnd2", se => se.YearEnd2);
                    break;
            }
        }

        private DateTime Y1MinDate => DateTime.Today.AddYears(-2);
        private DateTime Y1MaxDate => DateTime.Today;
        /// <summary>
        /// For example, if year 1 ends on the 5th of a month, year 2 may run from the 5th of that
        /// month a year earlier through the 4th of that month. Both ends are inclusive.
        /// </summary>
        private DateTime Y2MinDate => IsYear1EndValid() ? YearEnd1.Value.AddYears(-1) : DateTime.Today.AddYears(-1);
        private DateTime Y2MaxDate => IsYear1EndValid() ? YearEnd1.Value.AddDays(-1) : DateTime.Today.AddDays(-1);

        private bool IsYear1EndValid()
        {
            // A missing year 1 counts as invalid. This both fails year 1 and shifts year 2 onto
            // the today-based range.
            return YearEnd1.HasValue && YearEnd1 >= Y1MinDate && YearEnd1 <= Y1MaxDate;
        }


        public override IEnumerable<ValidationResult> Validate()
        {
            bool validDate = true;
            switch (YearIndex)
            {
                case 1:
                    validDate = IsYear1EndValid();
                    if (!validDate)
                        SetMaxMinErrorMessage(Y1MinDate, Y1MaxDate);
                    break;
                case 2:
                    // Comparisons with a null YearEnd2 are false, so a blank year 2 passes.
                    if (YearEnd2 < Y2MinDate)
                        validDate = false;
                    if (YearEnd2 > Y2MaxDate)
                        validDate = false;
                    if (!validDate)
                        SetMaxMinErrorMessage(Y2MinDate, Y2MaxDate);
                    break;
                default:
                    throw new IndexOutOfRangeException();
            }
            return new[] { CreateResult(_yearKey, validDate) };
        }

        /// <summary>
        /// This is only called on failure, so ErrorMessage describes the most recent failing range.
        /// </summary>
        private void SetMaxMinErrorMessage(DateTime minDate, DateTime maxDate)
        {
            _errorMessage = String.Format("Warning:  An incorrect date has been entered. Please re-enter a valid date between {0:dd/MM/yyyy} and {1:dd/MM/yyyy}.", minDate, maxDate);
        }

        public override string ErrorMessage => _errorMessage;
    }
}
