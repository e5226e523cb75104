/*
 * Accepts a preferred review date only when its month falls in a window of months computed from
 * the current mortgage's product expiry and the current time. ValidDates builds the window from an
 * injectable date-time service. Validate passes the chosen date through FirstDayOfMonth before
 * looking it up, so any day within an allowed month matches.
 */
using System;
using System.Collections.Generic;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Framework.Validation;
using System.Linq;
using System.Linq.Expressions;
using DorraBex.DataModel.ProductTransfer;
using DorraBex.Utilities;
using DorraBex.Framework.Services;

namespace DorraBex.DataModel.ValidationRules
{
    public class CurrentMortgagePreferredReviewDateRule : ValidationRule<ProductTransferDataModel>
    {
        private readonly IDateTimeService _dateTimeService;
        public DateTime? PreferredReviewDate;
        public DateTime? ProductExpiryDate;

        protected override void AddInputs()
        {
            AddInput("PreferredReviewDate", m => m.PreferredReviewDate);
            AddInput("ProductExpiryDate", m => m.CurrentMortgage.ProductExpiryDate);
        }

        protected override void AddOutputs()
        {
            AddOutput("PreferredReviewDate", m => m.PreferredReviewDate);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            yield return CreateResult("PreferredReviewDate",
                ValidDates.Contains(PreferredReviewDate.GetValueOrDefault().FirstDayOfMonth()), ErrorMessage);
        }

        public override string ErrorMessage => "Please select a valid review date";

        public CurrentMortgagePreferredReviewDateRule() : this(new DateTimeService())
        {
        }

        /// <summary>
        /// Lets callers supply the clock that ValidDates reads; the parameterless constructor uses
        /// a new DateTimeService instead.
        /// </summary>
        public CurrentMortgagePreferredReviewDateRule(IDateTimeService dateTimeService)
        {
            _dateTimeService = dateTimeService;
        }

        /// <summary>
        /// Recomputed on every read. Before the 15th the window starts next month; from the 15th it
        /// starts a month later.
        /// </summary>
        public List<DateTime> ValidDates
        {
            get
            {
                var validDates = new List<DateTime>();
                // A null expiry becomes DateTime.MinValue, which gives a negative dayDiff and so
                // the fallback list.
                var expiryDate = ProductExpiryDate.GetValueOrDefault().FirstDayOfMonth();
                var dayDiff = expiryDate - _dateTimeService.Now;

                if (_dateTimeService.Now.Day < 15)
                {
                    // An expiry more than 180 days ahead, or already behind Now, is ignored and
                    // the next six months are offered instead.
                    if (dayDiff > new TimeSpan(180, 0, 0, 0) || dayDiff < new TimeSpan())
                    {
                        validDates.Add(_dateTimeService.Now.AddMonths(1).FirstDayOfMonth());
                        validDates.Add(_dateTimeService.Now.AddMonths(2).FirstDayOfMonth());
                        validDates.Add(_dateTimeService.Now.AddMonths(3).FirstDayOfMonth());
                        validDates.Add(_dateTimeService.Now.AddMonths(4).FirstDayOfMonth());
                        validDates.Add(_dateTimeService.Now.AddMonths(5).FirstDayOfMonth());
                        validDates.Add(_dateTimeService.Now.AddMonths(6).FirstDayOfMonth());
                    }
                    else
                    {
                        // Otherwise the expiry month is always offered, followed by up to three
                        // later months.
                        validDates.Add(expiryDate);
                        for (var counter = 1; counter <= 3; counter++)
                        {
                            // When expiry is more than 120 days away, the first two later months
                            // are added outright. Any other month must fall after the current
                            // month start and no later than the month start 120 days from Now.
                            // Example: on the 10th with expiry 150 days ahead, expiry+1 and
                            // expiry+2 are added, and expiry+3, about 240 days out, is dropped.
                            if (dayDiff > new TimeSpan(120, 0, 0, 0) && counter <= 2)
                                validDates.Add(expiryDate.AddMonths(counter));
                            else if (!(expiryDate.AddMonths(counter) >
                                       _dateTimeService.Now.AddDays(120).FirstDayOfMonth()) &&
                                     !(expiryDate.AddMonths(counter) <= _dateTimeService.Now.FirstDayOfMonth()))
                                validDates.Add(expiryDate.AddMonths(counter));
                        }
                    }
                }
                else
                {
                    // From the 15th the fallback skips next month and offers five months.
                    if (dayDiff > new TimeSpan(180, 0, 0, 0) || dayDiff < new TimeSpan())
                    {
                        validDates.Add(_dateTimeService.Now.AddMonths(2).FirstDayOfMonth());
                        validDates.Add(_dateTimeService.Now.AddMonths(3).FirstDayOfMonth());
                        validDates.Add(_dateTimeService.Now.AddMonths(4).FirstDayOfMonth());
                        validDates.Add(_dateTimeService.Now.AddMonths(5).FirstDayOfMonth());
                        validDates.Add(_dateTimeService.Now.AddMonths(6).FirstDayOfMonth());
                    }
                    else
                    {
                        // Counter starts at 0, so the expiry month must pass the same test as the
                        // later months, and both bounds come from FirstDayOfNextMonth.
                        for (var counter = 0; counter <= 4; counter++)
                        {
                            if (dayDiff > new TimeSpan(120, 0, 0, 0) && counter <= 2)
                                validDates.Add(expiryDate.AddMonths(counter));
                            else if (!(expiryDate.AddMonths(counter) >
                                       _dateTimeService.Now.AddDays(120).FirstDayOfNextMonth()) &&
                                     !(expiryDate.AddMonths(counter) <= _dateTimeService.Now.FirstDayOfNextMonth()))
                                validDates.Add(expiryDate.AddMonths(counter));
                        }
                    }
                }

                return validDates;
            }
        }
    }
}
