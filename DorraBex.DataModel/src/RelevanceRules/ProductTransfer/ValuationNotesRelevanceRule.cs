/*
 * Shows the valuation notes field when a higher new property valuation moves the loan-to-value
 * into a different band. GetLtvBand maps each LTV onto the bands from the helper. The helper
 * defaults to the shared instance unless another one is assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorraBex.Components;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;
using DorraBex.Shared.Utilities.DataModel;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class ValuationNotesRelevanceRule : RelevanceRule<ProductTransferDataModel>
    {
        public decimal? CurrentMortgageLtv;
        public decimal? NewMortgageLtv;
        public int? CurrentPropertyValuation;
        public int? NewPropertyValuation;
        private ILTVBandHelper _ltvBandHelper;

        protected override void AddInputs()
        {
            AddInput<int?>("CurrentPropertyValuation", m => m.CurrentMortgage.Property.PropertyValue);
            AddInput<int?>("NewPropertyValuation", m => m.NewMortgage.Property.PropertyValue);
            AddInput<decimal?>("CurrentMortgageLtv", m => m.CurrentMortgage.LoanToValue);
            AddInput<decimal?>("NewMortgageLtv", m => m.NewMortgage.LoanToValue);
        }

        protected override void AddOutputs()
        {
            AddOutput<string>("ValuationNotes", m => m.ValuationNotes);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            var relevance = false;

            // This is a lifted comparison: if either valuation is null the test is false and the
            // notes stay hidden. An equal or lower new valuation also leaves them hidden.
            if (NewPropertyValuation > CurrentPropertyValuation && CurrentMortgageLtv.HasValue && NewMortgageLtv.HasValue)
            {
                var currLtvBand = GetLtvBand(CurrentMortgageLtv);
                var newLtvBand = GetLtvBand(NewMortgageLtv);

                if (!currLtvBand.Equals(newLtvBand))
                {
                    relevance = true;
                }
            }

            return new[]
            {
                CreateResult("ValuationNotes", relevance)
            };
        }

        private LTVBand GetLtvBand(decimal? ltv)
        {
            const int multiplier = 100;
            // Scales the LTV by 100 before matching it against band bounds, so 0.75 is looked up
            // as 75.
            ltv = ltv * multiplier;

            var ltvBands = LtvBandHelper.LTVBands;
            // The lower bound is inclusive and the upper bound exclusive. SingleOrDefault throws
            // if overlapping bands let more than one band match.
            var ltvBand = ltvBands.SingleOrDefault(l => l.LowerValue <= ltv && l.UpperValue > ltv);
            if (ltvBand != null) return ltvBand;

            // A value above every band's upper bound falls back to the last band, and any other
            // unmatched value falls back to the first.
            if (ltv > ltvBands.Max(l => l.UpperValue))
            {
                return ltvBands.Last();
            }

            return ltvBands.First();
        }

        /// <summary>
        /// Assigning null sends later lookups back to the shared instance.
        /// </summary>
        public ILTVBandHelper LtvBandHelper { get => _ltvBandHelper ?? LTVBandHelper.Instance; set => _ltvBandHelper = value; }
    }
}
