/*
 * Makes each other property's first let date relevant when the applicant is a portfolio landlord
 * and that particular property is a buy-to-let.
 */
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace DorraBex.DataModel.RelevanceRules
{
    public class OtherPropertyFirstLetDateFieldRelevanceRule : RelevanceRule<FinancialHistory>
    {
		public bool? IsPortfolioLandlord;
        /// <summary>
        /// Holds one flag per other property in list order, read through the AnyInstance input
        /// path.
        /// </summary>
        public bool?[] IsBuyToLet;

        protected override void AddInputs()
        {
            AddInput<bool?>("IsPortfolioLandlord", m => m.IsPortfolioLandlord);
            AddInput<bool?>("IsBuyToLet", m => m.OtherProperties.Properties.AnyInstance.IsBuyToLet);
        }

        protected override void AddOutputs()
        {
            AddOutput<DateTime?>("FirstLetDate", m => m.OtherProperties.Properties.AnyInstance.FirstLetDate);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Yields one result per property, tagged with the property's index.
            for (var index = 0; index < IsBuyToLet.Length; index++)
            {
                // Example: a portfolio landlord with IsBuyToLet {true, null} makes the date
                // relevant for property 0 but not for property 1. If the applicant is not a
                // portfolio landlord, every index gives false.
                yield return CreateResult("FirstLetDate", IsPortfolioLandlord == true && IsBuyToLet[index] == true, index);
            }
        }
    }
}
