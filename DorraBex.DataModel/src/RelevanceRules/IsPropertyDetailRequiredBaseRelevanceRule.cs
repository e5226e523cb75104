/*
 * Abstract base that binds illustration type, form type, the custom-build flag and two
 * per-mortgage arrays. It gives subclasses IsPropertyDetailRequired, which returns one requirement
 * flag per mortgage. It declares no outputs and no DetermineRelevance of its own.
 */
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public abstract class IsPropertyDetailRequiredBaseRelevanceRule : RelevanceRule<NewLoanDataModel>
    {
        public IllustrationType? IllustrationType;
        public FormType? FormType;

        public bool? IsCustomBuild;
        public MortgageType?[] MortgageType;
        public bool?[] CompletePropertyDetailsNow;

        protected override void AddInputs()
        {
            AddInput(nameof(IllustrationType), m => m.Metadata.IllustrationType);
            AddInput(nameof(FormType), m => m.Metadata.FormType);
            AddInput(nameof(IsCustomBuild), m => m.IsCustomBuild);
            AddInput(nameof(MortgageType), m => m.Mortgages.AnyInstance.MortgageType);
            AddInput(nameof(CompletePropertyDetailsNow), m => m.Mortgages.AnyInstance.CompletePropertyDetailsNow);
        }

        protected bool[] IsPropertyDetailRequired()
        {
            // The result is sized from MortgageType, and CompletePropertyDetailsNow is read at the
            // same index, so that array must be at least as long.
            var isPropertyDetailRequiredList = new bool[MortgageType.Length];

            // If any one of the following conditions is met, set to true. Otherwise remain false.
            for (var index = 0; index < isPropertyDetailRequiredList.Length; index++)
            {
                // A null CompletePropertyDetailsNow or IsCustomBuild counts as false. For example,
                // a Residential, non-Faf form with a NewLoan mortgage whose details are not yet
                // completed gives false, and the same mortgage as a Remortgage gives true.
                isPropertyDetailRequiredList[index] = IllustrationType == Enums.IllustrationType.BuyToLet
                                                      || FormType == Enums.FormType.Faf
                                                      || MortgageType[index] == Enums.MortgageType.Remortgage
                                                      || CompletePropertyDetailsNow[index] == true
                                                      || IsCustomBuild == true;
            }

            return isPropertyDetailRequiredList;
        }
    }
}
