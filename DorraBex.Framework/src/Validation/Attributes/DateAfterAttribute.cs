/*
 * Attribute that builds a DateAfterValidationRule for the model property. The cutoff is fixed from
 * the year, month and day given to the attribute.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Framework.Validation.Rules.Simple;

namespace DorraBex.Framework.Validation.Attributes
{
    public class DateAfterAttribute : ValidationAttribute
    {
        private readonly DateTime _date;
        public int Year { get; private set; }
        public int Month { get; private set; }
        public int Day { get; private set; }

        public DateAfterAttribute(int year, int month, int day)
        {
            Year = year;
            Month = month;
            Day = day;
            // An impossible combination, such as month 13, makes the DateTime constructor throw
            // when the attribute is constructed.
            _date = new DateTime(year, month, day);
        }

        internal override IValidationRule CreateRuleFor(Type modelType, PropertyInfo propertyInfo, LambdaExpression inputLambda)
        {
            var ctr = typeof(DateAfterValidationRule<>)
                .MakeGenericType(modelType)
                .GetConstructor(new[] { inputLambda.GetType(), typeof(DateTime) });
            if (ctr is null)
            {
                throw new InvalidOperationException("Failed to find rule constructor matching expected types.");
            }

            // The two-argument rule constructor is used, so the rule falls back to its default
            // message naming the cutoff date.
            return (IValidationRule)ctr.Invoke(new object[] { inputLambda, _date });
        }
    }
}
