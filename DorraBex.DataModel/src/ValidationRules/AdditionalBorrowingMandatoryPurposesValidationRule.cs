/*
 * Validates the amount and purpose of each additional borrowing purpose row, yielding one result
 * per field per row, tagged with the row index. The first row must have both values filled; any
 * later row passes when both are filled or both are empty, so blank extra rows are allowed.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Utilities;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.DataModel.ValidationRules
{
    public class AdditionalBorrowingMandatoryPurposesValidationRule : ValidationRule<AdditionalBorrowing>
    {
        public decimal?[] Amount;
        public BorrowingPurpose?[]  Purpose;
        
        protected override void AddInputs()
        {
            base.AddInput(StringFrom.Expr(() => Amount ), ab => ab.Purposes.AnyInstance.Amount);
            base.AddInput(StringFrom.Expr(() => Purpose ), ab => ab.Purposes.AnyInstance.Purpose);
        }

        protected override void AddOutputs()
        {
            base.AddOutput(StringFrom.Expr(() => Amount), ab => ab.Purposes.AnyInstance.Amount);
            base.AddOutput(StringFrom.Expr(() => Purpose), ab => ab.Purposes.AnyInstance.Purpose);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            // Purpose is read at the same index, so it must hold at least as many entries as
            // Amount; zero rows yield no results.
            for (int i = 0; i < Amount.Length; i++)
            {
                if (i == 0)
                {
                    yield return CreateResult(StringFrom.Expr(() => Amount), Amount[i].HasValue, index: i);
                    yield return CreateResult(StringFrom.Expr(() => Purpose), Purpose[i].HasValue, index: i);
                    continue;
                }

                var isValid = Amount[i].HasValue == Purpose[i].HasValue;

                // For row 1 with Amount 5000 and no Purpose, isValid is false, so Amount passes
                // and only Purpose is flagged.
                yield return CreateResult(StringFrom.Expr(() => Amount), isValid || Amount[i].HasValue, index: i);
                yield return CreateResult(StringFrom.Expr(() => Purpose), isValid || Purpose[i].HasValue, index: i);
            }
        }

        public override string ErrorMessage
        {
            get { return "Please complete this mandatory field"; }
        }
    }
}
