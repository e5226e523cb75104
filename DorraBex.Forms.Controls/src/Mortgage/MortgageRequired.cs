/*
 * Shows the mortgage-required questions built in InitializeComponent and ties them to a form
 * illustration, a validation coordinator and a list of properties. Callers must call Initialise
 * after construction, since every field is null until then. Initialise hides the Consumer Buy to
 * Let row outside buy-to-let illustrations, sets the Let to Buy validation scope for each
 * property, and subscribes to the "property" manager's context changes. On each context change,
 * the Let to Buy row is shown and validated only when the selected property is a remortgage on a
 * buy-to-let FAF. The obsolete properties at the end hand the private controls to outside code.
 */
using System;
using System.Windows.Forms;
using DorraBex.Client.Utilities;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.Offline.XmlManager;
using DorraBex.DataModel.Enums;

namespace DorraBex.Forms.Controls.Mortgage
{
    public partial class MortgageRequired : UserControl, INamelessContainer
    {
        /// <summary>
        /// Read for IllustrationType and FormType, which decide whether the Let to Buy and Consumer
        /// Buy to Let rows apply at all.
        /// </summary>
        private IFormIllustration _formIllustration;
        /// <summary>
        /// Receives every scope change, so a hidden row is also taken out of validation.
        /// </summary>
        private validationCoordinator _validationCoordinator;
        /// <summary>
        /// Supplies selectedIndex, which indexes _properties, and JobInProgress, which suppresses
        /// the warning popup.
        /// </summary>
        private xmlDataManager _propertyManager;
        /// <summary>
        /// Indexed with the same numbers as the property manager's selectedIndex; each item's
        /// mortgage type drives Let to Buy relevance.
        /// </summary>
        private IPropertyList<IProperty> _properties;

        /// <summary>
        /// Only builds the controls. No events are wired and no field is set until Initialise runs.
        /// </summary>
        public MortgageRequired()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initialise the MortgageRequired Control
        /// </summary>
        public void Initialise(IFormIllustration formIllustration, validationCoordinator validationCoordinator, IPropertyList<IProperty> properties)
        {
            // These three assignments must come before the calls below, because IsBuyToLetFaf and
            // IsLetToBuyRelevant read them.
            _validationCoordinator = validationCoordinator;
            _formIllustration = formIllustration;
            _properties = properties;

            // The manager is looked up by the key "property" in a shared dictionary rather than
            // passed in.
            _propertyManager = xmlManagerDictionary.getXmlManagerDictionary().getXmlManager("property");
            // The callback argument is ignored. Every context change re-evaluates the Let to Buy
            // row for the property at selectedIndex.
            _propertyManager.contextChanging += (callback) => PropertyContextChanged();

            // Hooked to Changing, so the warning can appear as soon as the user answers Yes.
            ynConsumerBuyToLet.Changing += DisplayWarningPopUp;

            // For any illustration type other than BuyToLet, the row is hidden and the question is
            // dropped from validation. For BuyToLet, the row keeps its InitializeComponent
            // visibility and its scope is left alone.
            if (_formIllustration.IllustrationType != IllustrationType.BuyToLet)
            {
                pnlConsumerBuyToLet.Visible = false;
                _validationCoordinator.ObsoleteSetFieldScope(ynConsumerBuyToLet, false);
            }

            // Always starts hidden; only UpdateControlVisibility can show it. Scope is set below
            // for every property, so a remortgage property can be in scope while the row stays
            // hidden until the first context change.
            pnlLetToBuy.Visible = false;
            SetFieldScopeForAllProperties();
        }

        /// <summary>
        /// Outside a buy-to-let FAF this leaves the Let to Buy scope untouched for all
        /// properties.
        /// </summary>
        private void SetFieldScopeForAllProperties()
        {
            // Checked once before the loop. Inside it, IsLetToBuyRelevant's own IsBuyToLetFaf call
            // is always true, so relevance depends only on the mortgage type. Example: types
            // NewLoan, Remortgage, null give scopes false, true, false for indexes 0, 1, 2.
            if (IsBuyToLetFaf())
            {
                // An empty list makes no calls, so no property gets a Let to Buy scope.
                for (int propertyIndex = 0; propertyIndex < _properties.Count; propertyIndex++)
                {
                    bool letToBuyIsRelevant = IsLetToBuyRelevant(propertyIndex);
                    _validationCoordinator.ObsoleteSetFieldScope(ynLetToBuy, letToBuyIsRelevant, propertyIndex);
                }
            }
        }

        /// <summary>
        /// Runs on every contextChanging event raised by the property manager after Initialise.
        /// </summary>
        private void PropertyContextChanged()
        {
            UpdateControlVisibility();
        }

        private void UpdateControlVisibility()
        {
            // Outside a buy-to-let FAF, nothing changes here, so the row stays hidden as
            // Initialise left it.
            if (IsBuyToLetFaf())
            {
                // The selected property's position in _properties; the validation scope is set for
                // this index only.
                int propertyIndex = _propertyManager.selectedIndex;
                bool letToBuyIsRelevant = IsLetToBuyRelevant(propertyIndex);
                _validationCoordinator.ObsoleteSetFieldScope(ynLetToBuy, letToBuyIsRelevant, propertyIndex);
                // Visibility and scope come from one boolean, so the row is validated exactly when
                // it is shown for this property.
                pnlLetToBuy.Visible = letToBuyIsRelevant;
            }
        }

        /// <summary>
        /// Both conditions must hold. A buy-to-let on any other form type, or a FAF of any
        /// other illustration type, gives false.
        /// </summary>
        private bool IsBuyToLetFaf()
        {
            return _formIllustration.FormType == FormType.Faf
                && _formIllustration.IllustrationType == IllustrationType.BuyToLet;
        }

        /// <summary>
        /// A null mortgage type counts as a new loan, so an unset type never makes the question
        /// relevant. Only a remortgage on a buy-to-let FAF does.
        /// </summary>
        private bool IsLetToBuyRelevant(int propertyIndex)
        {
            IProperty property = _properties[propertyIndex];
            // A Remortgage type on a buy-to-let FAF gives true. NewLoan, null (read as NewLoan)
            // and any other type give false.
            return property.MortgageDetails.TypeOfMortgage.GetValueOrDefault(Offline.Forms.Shared.Model.MortgageType.NewLoan) == Offline.Forms.Shared.Model.MortgageType.Remortgage
                && IsBuyToLetFaf();
        }

        /// <summary>
        /// Fires on every Changing event of the Consumer Buy to Let question, whichever way the
        /// answer moves.
        /// </summary>
        private void DisplayWarningPopUp(object sender, YesNoEventArgs args)
        {
            // While the property manager reports a job in progress, the change shows no warning.
            if (_propertyManager.JobInProgress)
            {
                return;
            }

            // Reads the control's current state, not args. Only a Yes answer shows the warning; No
            // or a cleared answer shows nothing.
            if (ynConsumerBuyToLet.YesChecked)
            {
                BriterioMessageBox.Show(
                    "Please ensure you have the appropriate FCA permissions to submit Consumer Buy to Let business.",
                    "Consumer Buy to Let Information",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
            }
        }

        #region Required for generate to ViewModel stepping stone

        /// <summary>
        /// Each property in this region returns the private field itself, so callers act on the
        /// live control on screen. The Obsolete attribute makes the compiler warn at every use.
        /// </summary>
        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public NamelessPanel pnlCapitalAndInterestControl
        {
            get { return this.pnlCapitalAndInterest; }
        }

        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public NamelessPanel pnlOutstandingMortgageBalanceControl
        {
            get { return this.pnlOutstandingMortgageBalance; }
        }

        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public NamelessPanel pnlLast6monthsPurchaseControl
        {
            get { return this.pnlLast6monthsPurchase; }
        }

        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public NamelessPanel pnlNewLoanOrRemortgageBtlControl
        {
            get { return this.pnlNewLoanOrRemortgageBtl; }
        }

        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public NamelessPanel pnlPrimaryResidenceControl
        {
            get { return this.pnlPrimaryResidence; }
        }

        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public NamelessPanel pnlPurchasePriceControl
        {
            get { return this.pnlPurchasePrice; }
        }
        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public NamelessPanel pnlPurposeOfLoanControl
        {
            get { return this.pnlPurposeOfLoan; }
        }
        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public NamelessPanel pnlRepaymentMethodControl
        {
            get { return this.pnlRepaymentMethod; }
        }
        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public NamelessPanel pnlSecuredLoanAmountControl
        {
            get { return this.pnlSecuredLoanAmount; }
        }
        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public NamelessPanel pnlTermOfLoanControl
        {
            get { return this.pnlTermOfLoan; }
        }
        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public NamelessPanel pnlTotalLoanControl
        {
            get { return this.pnlTotalLoan; }
        }
        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public NewLoanOrRemortgage newLoanOrRemortgageBtlControl
        {
            get { return this.newLoanOrRemortgageBtl; }
        }
        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public YesNo yesNoLast6monthsPurchaseControl
        {
            get { return this.yesNoLast6monthsPurchase; }
        }
        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public YesNo ynPrimaryResidenceControl
        {
            get { return this.ynPrimaryResidence; }
        }
        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public ComboBox cmbPurposeOfLoanControl
        {
            get { return this.cmbPurposeOfLoan; }
        }
        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public ComboBox cmbRepaymentMethodControl
        {
            get { return this.cmbRepaymentMethod; }
        }
        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public Label lblPrimaryResidenceLtvControl
        {
            get { return this.lblPrimaryResidenceLtv; }
        }
        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public Label lblPurchasePriceControl
        {
            get { return this.lblPurchasePrice; }
        }
        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public Label lblPurposeOfLoanWarningControl
        {
            get { return this.lblPurposeOfLoanWarning; }
        }
        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public Label lblOutstandingMortgageBalanceControl
        {
            get { return this.lblOutstandingMortgageBalance; }
        }
        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public TextBox tbOutstandingMortgageBalanceControl
        {
            get { return this.tbOutstandingMortgageBalance; }
        }
        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public TextBox tbPurchasePriceControl
        {
            get { return this.tbPurchasePrice; }
        }
        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public TextBox tbSecuredLoanAmountControl
        {
            get { return this.tbSecuredLoanAmount; }
        }
        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public TextBox tbTermOfLoanControl
        {
            get { return this.tbTermOfLoan; }
        }
        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public TextBox tbTotalLoanControl
        {
            get { return this.tbTotalLoan; }
        }
        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public TextBox txtCapitalAndInterestControl
        {
            get { return this.txtCapitalAndInterest; }
        }
        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public TextBox txtInterestOnlyControl
        {
            get { return this.txtInterestOnly; }
        }

        /// <summary>
        /// Like the others, no logic in this class changes this panel, so its visibility and
        /// contents are left to callers.
        /// </summary>
        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public NamelessPanel pnlDateOfExchangeControl
        {
            get { return this.pnlDateOfExchange; }
        }

        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public NamelessPanel pnlLeaseBasedOnHcaControl
        {
            get { return this.pnlLeaseBasedOnHca; }
        }

        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public YesNo ynIsLeaseBasedOnPost2010HcaControl
        {
            get { return this.ynIsLeaseBasedOnPost2010Hca; }
        }

        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public NamelessPanel pnlCashbackIncentiveControl
        {
            get { return this.pnlCashbackIncentive; }
        }

        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public YesNo ynCashbackIncentiveControl
        {
            get { return this.ynCashbackIncentive; }
        }

        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public Label lblCashbackIncentiveControl
        {
            get { return this.lblCashbackIncentive; }
        }

        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public NamelessPanel pnlFreeLegalsServiceControl
        {
            get { return this.pnlFreeLegalsService; }
        }

        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public YesNo ynFreeLegalServiceControl
        {
            get { return this.ynFreeLegalService; }
        }

        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public Label lblFreeLegalServiceControl
        {
            get { return this.lblFreeLegalService; }
        }


        /// <summary>
        /// Initialise already hides this panel outside buy-to-let illustrations. A caller that
        /// shows it there makes the row visible while the question stays out of validation scope.
        /// </summary>
        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public NamelessPanel pnlConsumerBuyToLetControl
        {
            get { return this.pnlConsumerBuyToLet; }
        }

        /// <summary>
        /// UpdateControlVisibility sets this panel's Visible on every property context change in a
        /// buy-to-let FAF, which overwrites any value a caller set through this property.
        /// </summary>
        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public NamelessPanel pnlLetToBuyControl
        {
            get { return this.pnlLetToBuy; }
        }

        /// <summary>
        /// This label sits directly in the flow panel rather than in its own row panel, so hiding
        /// it removes one line from the top-down flow.
        /// </summary>
        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public Label lblCustomBuildDeferredCapitalLabelControl
        {
            get { return this.lblCustomBuildDeferredCapitalLabel; }
        }

        /// <summary>
        /// Neither this panel nor the build cost panel below is touched by this class's own logic.
        /// Any showing or hiding of the land purchase rows comes from callers.
        /// </summary>
        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public NamelessPanel pnlLandPurchasePriceControl
        {
            get { return this.pnlLandPurchasePrice; }
        }
        [System.Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public NamelessPanel pnlBuildCostControl
        {
            get { return this.pnlBuildCost; }
        }

        #endregion

    }
}
