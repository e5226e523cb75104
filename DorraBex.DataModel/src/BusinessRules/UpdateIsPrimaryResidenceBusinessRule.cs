namespace DorraBex.DataModel.BusinessRules;

using Framework.RuleEngine;
using Utilities;

/// <summary>
/// When shared ownership toggles `IsPrimaryResidence` must be set to the correct value.
/// </summary>
/// <seealso cref="BusinessRule{TModel}" />
internal class UpdateIsPrimaryResidenceBusinessRule : BusinessRule<NewLoanDataModel>
{
    public bool? IsUpfrontPrimaryResidence;

    /// <summary>
    /// Initializes a new instance of the <see cref="UpdateIsPrimaryResidenceBusinessRule"/> class.
    /// </summary>
    /// <param name="model">The data model.</param>
    public UpdateIsPrimaryResidenceBusinessRule(NewLoanDataModel model) : base(model) { }

    /// <inheritdoc />
    protected override void AddInputs()
    {
        AddInput("IsUpfrontPrimaryResidence", m => m.IsUpfrontPrimaryResidence);
    }

    /// <inheritdoc />
    public override void ExecuteRule(NewLoanDataModel model)
    {
        // && binds tighter than ||, so this is true when either shared ownership or custom build
        // is relevant and set.
        bool isSharedOwnershipOrCustomBuild = model.IsRelevant(nameof(model.IsSharedOwnership)) && model.IsSharedOwnership == true || model.IsRelevant(nameof(model.IsCustomBuild)) && model.IsCustomBuild == true;

        // When neither applies the residence flags are left untouched, not reset.
        if (isSharedOwnershipOrCustomBuild)
        {
            foreach (Mortgage mortgage in model.Mortgages)
            {
                // Every mortgage receives the same upfront answer, including null.
                mortgage.Property.IsPrimaryResidence = this.IsUpfrontPrimaryResidence;
            }
        }
    }
}
