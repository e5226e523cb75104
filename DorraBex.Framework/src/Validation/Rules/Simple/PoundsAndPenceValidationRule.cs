/*
 * Validation rule that checks a nullable decimal's Precision() count against a Pence option, with
 * a message matching that option; null passes.
 */
using System;
using System.Linq.Expressions;
using DorraBex.Framework.Model;
using DorraBex.Utilities.NumberUtils;

namespace DorraBex.Framework.Validation.Rules.Simple
{
    public class PoundsAndPenceValidationRule<T> : SimpleValidationRule<T, decimal?> where T : ModelBase
    {
        private readonly Pence _penceOptions;

        public PoundsAndPenceValidationRule(Expression<Func<T, decimal?>> selectorExpr, Pence penceOptions) : base(selectorExpr)
        {
            Name = "Pounds And Pence Rule";
            _penceOptions = penceOptions;
        }

        protected override bool Validate(decimal? value)
        {
            if (value is null)
                return true;

            bool result = false;

            // Optional accepts 0 to 2 places, Required accepts 1 or 2, and None accepts only 0.
            // For example, 12.5 passes Optional and Required but fails None. Any other option
            // value leaves result false.
            switch (_penceOptions)
            {
                case Pence.Optional:
                    result = value.Precision() == 0 || value.Precision() == 1 || value.Precision() == 2;
                    break;

                case Pence.Required:
                    result = value.Precision() == 1 || value.Precision() == 2;
                    break;

                case Pence.None:
                    result = value.Precision() == 0;
                    break;
            }

            return result;
        }

        public override string ErrorMessage
        {
            get
            {
                var message = string.Empty;

                // The message switch follows the same three cases, and an option outside them
                // yields an empty message.
                switch (_penceOptions)
                {
                    case Pence.Optional:
                        message = "Please enter amount up to 2 decimal places";
                        break;

                    case Pence.Required:
                        message = "Please enter amount including pence";
                        break;

                    case Pence.None:
                        message = "Please enter amount in whole pounds only";
                        break;
                }

                return message;
            }
        }
    }
}
