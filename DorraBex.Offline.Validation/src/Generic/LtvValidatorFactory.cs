/*
 * Chooses the LTV rule set, buy-to-let or residential, from the validator's runtime type and, for
 * KFI and AIP property validators, from their own buy-to-let flag. FAF validators always get the
 * residential rules and BTL FAF validators the buy-to-let ones. Any other type yields null, which
 * callers must handle.
 */
using DorraBex.Offline.Validation.AIPValidation;
using DorraBex.Offline.Validation.BTLFAFValidation;
using DorraBex.Offline.Validation.FAFValidation;
using DorraBex.Offline.Validation.KFIValidation;

namespace DorraBex.Offline.Validation.Generic
{
    public class LtvValidatorFactory
    {
        /// <summary>
        /// The private constructor stops instances from being created, so the class is used only
        /// through its static method.
        /// </summary>
        private LtvValidatorFactory()
        {  }

        public static LtvValidator CreateLtvValidator(Validator validator)
        {
            LtvValidator ltvValidator = null;
            if (validator is KFIValidator)
            {
                ltvValidator = CreateLtvValidator(validator as KFIValidator);
            }
            else if (validator is AIPPropertyValidator)
            {
                ltvValidator = CreateLtvValidator(validator as AIPPropertyValidator);
            }
            else if (validator is FAFValidator)
            {
                ltvValidator = new ResidentialLtvValidator();
            }
            else if (validator is BTLFAFValidator)
            {
                ltvValidator = new BtlLtvValidator();
            }

            return ltvValidator;
        }

        private static LtvValidator CreateLtvValidator(KFIValidator validator)
        {
            LtvValidator ltvValidator = null;
            // Only a true flag selects buy-to-let; any other value falls back to the residential
            // rules.
            if (validator.IsBtl == true)
            {
                ltvValidator = new BtlLtvValidator();
            }
            else
            {
                ltvValidator = new ResidentialLtvValidator();
            }

            return ltvValidator;
        }

        private static LtvValidator CreateLtvValidator(AIPPropertyValidator validator)
        {
            LtvValidator ltvValidator = null;
            if (validator.IsBuyToLet == true)
            {
                ltvValidator = new BtlLtvValidator();
            }
            else
            {
                ltvValidator = new ResidentialLtvValidator();
            }

            return ltvValidator;
        }
    }
}
