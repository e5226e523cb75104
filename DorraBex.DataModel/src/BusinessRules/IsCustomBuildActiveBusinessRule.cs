/*
 * Sets IsCustomBuildActive on a new loan model from the IsCustomBuild input.
 */
using DorraBex.Framework.RuleEngine;

namespace DorraBex.DataModel.BusinessRules;

public class IsCustomBuildActiveBusinessRule : BusinessRule<NewLoanDataModel>
{
    public bool? IsCustomBuild;

    public IsCustomBuildActiveBusinessRule(NewLoanDataModel model)
        : base(model) { }

    protected override void AddInputs()
    {
        AddInput(nameof(IsCustomBuild), m => m.IsCustomBuild);
    }

    public override void ExecuteRule(NewLoanDataModel model)
    {
        // A null input counts as false, so only an explicit true turns the flag on.
        model.IsCustomBuildActive = IsCustomBuild == true;
    }
}
