/*
 * Presents one part of a product transfer by pairing the current loan element with the new one the
 * user edits. Most properties read or write the new element directly. The existing element
 * supplies the current term, the months remainder of that term, and the repayment method left out
 * of the choices. Two flags, TermChange and RepaymentMethodChange, drive visibility, and when
 * either flips, HandleLocalPropertyChanged resets the matching value on the new element.
 * Interest-only edits recompute the capital repayment amount.
 */
namespace DorraBex.ViewModels.ProductTransfer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    using DataModel;
    using DataModel.Enums;
    using Framework.Validation.Attributes;

    using Utilities;
    using Utilities.NumberUtils;

    using DorraBex.Utilities.StringUtils;

    using ViewModels.Shared;

    public class RequiredChangeElementViewModel : ViewModelBase, IIndexedItem
    {
        /// <summary>
        /// Term, RepaymentMethod and InterestOnlyAmount write straight into this element, and
        /// CapitalRepaymentAmount is computed onto it.
        /// </summary>
        private readonly LoanElement _newElement;
        private string _description;
        private bool _termChange;
        private int _termMonths;
        private bool _repaymentMethodChange;
        private string _termMonthsText;

        public LoanElement ExistingElement { get; private set; }

        /// <summary>
        /// Subscribes to the existing element so later edits to its term keep TermMonths in step,
        /// and seeds TermMonths now.
        /// </summary>
        public RequiredChangeElementViewModel(string description, LoanElement existingElement, LoanElement newElement) : base(newElement)
        {
            _newElement = newElement;
            Description = description;
            ExistingElement = existingElement;
            ExistingElement.PropertyChanged += ExistingElementOnPropertyChanged;
            UpdateTermMonths();

            // The flags start true wherever the two elements already differ. They are written to
            // the fields rather than through the setters, so SetField is not invoked during
            // construction.
            _termChange = ExistingElement.Term != _newElement.Term;
            _repaymentMethodChange = ExistingElement.RepaymentMethod != _newElement.RepaymentMethod;
        }

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                SetField(ref _description, value, () => Description);
            }
        }

        public string CurrentTerm
        {
            get
            {
                // A null existing term is passed on as 0.
                return ExistingElement.Term.GetValueOrDefault().ToYearsAndMonthsString();
            }
        }

        #region New Term

        public bool TermChange
        {
            get
            {
                return _termChange;
            }
            set
            {
                SetField(ref _termChange, value, () => TermChange);
            }
        }

        /// <summary>
        /// Whole years of the new term. The getter truncates months/12, so 305 months reads as 25.
        /// The setter adds back TermMonths, so with TermMonths 5, setting 20 stores 245; setting
        /// null stores null because the lifted arithmetic propagates it.
        /// </summary>
        [Passthrough]
        [Label("New mortgage term in whole years")]
        public int? Term
        {
            get
            {
                if (_newElement.Term != null)
                {
                    return (int)Math.Truncate(_newElement.Term.GetValueOrDefault() / 12m);
                }

                return null;
            }
            set
            {
                _newElement.Term = (value * 12) + TermMonths;
            }
        }

        /// <summary>
        /// Months remainder of the existing term. Only the years are entered, so this carries the
        /// existing months into the new term.
        /// </summary>
        public int TermMonths
        {
            get { return _termMonths; }
            set
            {
                SetField(ref _termMonths, value, () => TermMonths);
            }
        }

        /// <summary>
        /// Just returns a string of the passed in months, but included on the UI
        /// for consistency purposes (without passing in additional converters etc.)
        /// </summary>
        public string TermMonthsText
        {
            get
            {
                return _termMonthsText;
            }
            set
            {
                SetField(ref _termMonthsText, value, () => TermMonthsText);
            }
        }

        public bool TermVisible
        {
            get
            {
                return TermChange;
            }
        }
        #endregion

        #region New Repayment Method

        public bool RepaymentMethodChange
        {
            get
            {
                return _repaymentMethodChange;
            }
            set
            {
                SetField(ref _repaymentMethodChange, value, () => RepaymentMethodChange);
            }
        }

        [Passthrough]
        [Label("New repayment amount")]
        public RepaymentMethod? RepaymentMethod
        {
            get
            {
                return _newElement.RepaymentMethod;
            }
            set
            {
                _newElement.RepaymentMethod = value;
            }
        }

        public bool RepaymentMethodVisible
        {
            get
            {
                return RepaymentMethodChange;
            }
        }

        public List<KeyValuePair<RepaymentMethod, string>> RepaymentMethodItemSource
        {
            get
            {
                // We need to filter out the current value if we're using a modern OS, but this filtering
                // seems to kill updates from the UI if we're running under Windows XP. So only use it for
                // modern OSs.
                if (Environment.OSVersion.Version < new Version(6, 0, 0, 0))
                {
                    return Enum.GetValues(typeof(RepaymentMethod))
                        .Cast<RepaymentMethod>()
                        .Select(rm => new KeyValuePair<RepaymentMethod, string>(rm, Enum<RepaymentMethod>.Description(rm)))
                        .ToList();
                }

                // When the existing method is null, GetValueOrDefault yields the enum's default
                // value, and that value is the one excluded.
                return Enum.GetValues(typeof(RepaymentMethod))
                    .Cast<RepaymentMethod>()
                    .Where(rm => rm != ExistingElement.RepaymentMethod.GetValueOrDefault())
                    .Select(rm => new KeyValuePair<RepaymentMethod, string>(rm, Enum<RepaymentMethod>.Description(rm)))
                    .ToList();
            }
        }

        #endregion

        #region New Interest Only Amount

        [Passthrough]
        [Label("Interest only amount")]
        public decimal? InterestOnlyAmount
        {
            get
            {
                return _newElement.InterestOnlyAmount;
            }
            set
            {
                _newElement.InterestOnlyAmount = value;
            }
        }

        public bool InterestOnlyAmountVisible
        {
            get
            {
                // Visibility comes from the new element's IsRelevant, queried by the
                // InterestOnlyAmount property name.
                return _newElement.IsRelevant(StringFrom.Expr(() => _newElement.InterestOnlyAmount));
            }
        }

        #endregion

        #region New Capital Repayment Amount
        /// <summary>
        /// Display-only text in the current culture's currency format, or
        /// Formatting.MissingDataSymbol when no amount has been calculated.
        /// </summary>
        [Passthrough]
        [Label("Capital repayment amount")]
        public string CapitalRepaymentAmount
        {
            get
            {
                if (_newElement.CapitalRepaymentAmount == null)
                {
                    return Formatting.MissingDataSymbol;
                }

                return _newElement.CapitalRepaymentAmount.Value.ToString("C");
            }
            private set
            {
            }
        }

        public bool CapitalRepaymentAmountVisible
        {
            get
            {
                return _newElement.IsRelevant(StringFrom.Expr(() => _newElement.CapitalRepaymentAmount));
            }
        }

        #endregion

        private void ExistingElementOnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == StringFrom.Expr(() => ExistingElement.Term))
            {
                UpdateTermMonths();
            }
        }

        private void UpdateTermMonths()
        {
            // A null existing term leaves TermMonths at its previous value.
            if (ExistingElement.Term == null)
            {
                return;
            }

            int months;
            // Only the remainder is kept, so 305 months gives 5.
            Math.DivRem(ExistingElement.Term.Value, 12, out months);
            TermMonths = months;
        }

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == StringFrom.Expr(() => TermChange))
            {
                OnPropertyChanged(StringFrom.Expr(() => TermVisible));
                // Switching the term change on clears the new term so a value must be entered.
                // Switching it off restores the existing term, months included.
                _newElement.Term = TermChange ? null : ExistingElement.Term;

            }

            if (args.PropertyName == StringFrom.Expr(() => RepaymentMethodChange))
            {
                OnPropertyChanged(StringFrom.Expr(() => RepaymentMethodVisible));
                // Switching on keeps what the new element already holds, since RepaymentMethod
                // reads it back; switching off copies the existing method over.
                _newElement.RepaymentMethod = RepaymentMethodChange ? RepaymentMethod : ExistingElement.RepaymentMethod;
            }

            if (args.PropertyName == StringFrom.Expr(() => InterestOnlyAmount))
            {
                // The capital part is the loan amount less the interest-only part, floored at
                // zero: 150000 with 50000 interest-only gives 100000, and with 200000 gives 0. If
                // either value is null, the capital amount is cleared.
                if (_newElement.Amount != null && _newElement.InterestOnlyAmount != null)
                {
                    _newElement.CapitalRepaymentAmount = Math.Max(_newElement.Amount.Value - _newElement.InterestOnlyAmount.Value, 0);
                }
                else
                {
                    _newElement.CapitalRepaymentAmount = null;
                }
            }

            if (args.PropertyName == StringFrom.Expr(() => TermMonths))
            {
                // TermMonths 5 produces "(and 5 months)".
                TermMonthsText = string.Format("(and {0} months)", TermMonths);
            }
        }

        /// <summary>
        /// Uses the setters so the same handling as a user toggle puts the existing term and
        /// repayment method back on the new element.
        /// </summary>
        internal void Clear()
        {
            TermChange = false;
            RepaymentMethodChange = false;
        }

        /// <summary>
        /// Position in the parent's RequiredChanges collection, rewritten by the parent on every
        /// change to that collection.
        /// </summary>
        public int Index { get; set; }
    }
}
