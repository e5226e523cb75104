/*
 * Sets IsSharedOwnershipActive on a new loan model from its IsSharedOwnership value, read through
 * the rule's registered input.
 */
using DorraBex.Framework.RuleEngine;

namespace DorraBex.DataModel.BusinessRules;

public class IsSharedOwnershipActiveBusinessRule : BusinessRule<NewLoanDataModel>
{
    public bool? IsSharedOwnership;

    public IsSharedOwnershipActiveBusinessRule(NewLoanDataModel model)
        : base(model) { }

    protected override void AddInputs()
    {
        AddInput(nameof(IsSharedOwnership), m => m.IsSharedOwnership);
    }

    public override void ExecuteRule(NewLoanDataModel model)
    {
        // Both null and false give false, and only an explicit true sets the flag.
        model.IsSharedOwnershipActive = IsSharedOwnership == true;
    }
}
