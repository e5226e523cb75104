/*
 * Sets IsStraightBalanceSwap to true unless additional borrowing is required, the term is changing
 * or the repayment method is changing.
 */
namespace DorraBex.DataModel.BusinessRules;

using Framework.RuleEngine;
using ProductTransfer;

/// <summary>
/// Updates the <see cref="ProductTransferDataModel.IsStraightBalanceSwap"/> property based on <see cref="ProductTransferDataModel.RequiresAdditionalBorrowing"/>, <see cref="ProductTransferDataModel.IsTermChanging"/> and <see cref="ProductTransferDataModel.IsRepaymentMethodChanging"/>.
/// </summary>
public class StraightBalanceSwapBusinessRule : BusinessRule<ProductTransferDataModel>
{
    public bool? RequiresAdditionalBorrowing;
    public bool? IsTermChanging;
    public bool? IsRepaymentMethodChanging;

    public StraightBalanceSwapBusinessRule(ProductTransferDataModel model) : base(model) { }

    protected override void AddInputs()
    {
        AddInput("RequiresAdditionalBorrowing", m => m.RequiresAdditionalBorrowing);
        AddInput("IsTermChanging", m => m.IsTermChanging);
        AddInput("IsRepaymentMethodChanging", m => m.IsRepaymentMethodChanging);
    }

    public override void ExecuteRule(ProductTransferDataModel model)
    {
        // Always writes a non-null value, replacing any earlier one.
        model.IsStraightBalanceSwap = IsStraightBalanceSwap(model);
    }

    private bool IsStraightBalanceSwap(ProductTransferDataModel model)
    {
        // Only an explicit true blocks the swap, so null flags count as false and a model with all
        // three unset is a straight balance swap; the flags are read whether or not the model
        // marks them relevant.
        if (model.RequiresAdditionalBorrowing == true
            || model.IsTermChanging == true
            || model.IsRepaymentMethodChanging == true)
        {
            return false;
        }
        return true;
    }
}
