/*
 * Recalculates LoanToValue on both the current and the new mortgage of a product transfer, handing
 * each mortgage to LoanToValue.Calculate. The registered inputs are each mortgage's secured loan
 * amount and property value plus the new mortgage's charges added to the loan; the public fields
 * carry those input names.
 */
namespace DorraBex.DataModel.BusinessRules;

using Framework.RuleEngine;
using ProductTransfer;
using Utilities;
using DorraBex.DataModel.BusinessLogic;

/// <summary>
/// Defines a business rule which calculates loan to value of current (and any new) mortgages.
/// </summary>
public class LoanToValueBusinessRule : BusinessRule<ProductTransferDataModel>
{
    public decimal? CurrentSecuredLoanAmount;
    public int? CurrentPropertyValue;
    public decimal? NewSecuredLoanAmount;
    public int? NewPropertyValue;
    public decimal? NewTotalChargesToAddToLoan;

    public LoanToValueBusinessRule(ProductTransferDataModel model) : base(model) { }

    protected override void AddInputs()
    {
        AddInput("CurrentSecuredLoanAmount", ptdm => ptdm.CurrentMortgage.SecuredLoanAmount);
        AddInput("CurrentPropertyValue", ptdm => ptdm.CurrentMortgage.Property.PropertyValue);

        AddInput("NewSecuredLoanAmount", ptdm => ptdm.NewMortgage.SecuredLoanAmount);
        AddInput("NewPropertyValue", ptdm => ptdm.NewMortgage.Property.PropertyValue);

        AddInput("NewTotalChargesToAddToLoan", ptdm => ptdm.NewMortgage.Fees.TotalChargesToAddToLoan);
    }

    public override void ExecuteRule(ProductTransferDataModel model)
    {
        model.CurrentMortgage.LoanToValue = LoanToValue.Calculate(model.CurrentMortgage);
        // The two mortgages are computed separately, and neither result feeds the other.
        model.NewMortgage.LoanToValue = LoanToValue.Calculate(model.NewMortgage);
    }
}
