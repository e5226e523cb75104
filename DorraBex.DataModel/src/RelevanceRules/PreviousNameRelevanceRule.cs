/*
 * Makes a person's previous title, forename and surname relevant only when they say they have a
 * previous name. All three results share the same test, so the fields are relevant together or not
 * at all.
 */
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace DorraBex.DataModel.RelevanceRules
{
    public class PreviousNameRelevanceRule : RelevanceRule<Person>
    {
        public bool? HavePreviousName;

        protected override void AddInputs()
        {
            AddInput<bool?>("HavePreviousName", m => m.HavePreviousName);
        }

        protected override void AddOutputs()
        {
            AddOutput<Title?>("PreviousTitle", m => m.PreviousTitle);
            AddOutput<string>("PreviousForename", m => m.PreviousForename);
            AddOutput<string>("PreviousSurname", m => m.PreviousSurname);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // A null HavePreviousName counts as no.
            yield return CreateResult("PreviousTitle", HavePreviousName == true);
            yield return CreateResult("PreviousForename", HavePreviousName == true);
            yield return CreateResult("PreviousSurname", HavePreviousName == true);
        }
    }
}
