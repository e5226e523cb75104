/*
 * Shows the monthly outgoings rows of one expenditure category at a time and keeps that category's
 * total in step with an IOutgoings model. The constructor builds all rows, Initialise supplies the
 * model, and setting ExpenditureType hides the rows of other categories and retitles the page. On
 * load, detailed outgoings hook the "expenditure" event manager, so every validated field sums the
 * current category's rows again and writes the total both to the model and to the read-only total
 * box. For Childcare & Education the maintenance row's amount is also split out into
 * ChildMaintenance.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DorraBex.Client.Utilities;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Offline.XmlManager;

namespace DorraBex.Forms.Controls.Financial
{
    public class Expenditure : SubTab, IRecurseScope
    {
        private ExpenditureType _expenditureType;
        /// <summary>
        /// Null until Initialise is called, and OnLoadInitialisation dereferences it straight away,
        /// so load before Initialise throws.
        /// </summary>
        private IOutgoings _outgoings;

        private TableLayoutPanel expenditures;
        /// <summary>
        /// Each row gets its category in InitializeComponent, and only rows added to the
        /// expenditures table are seen by the filtering and summing below.
        /// </summary>
        private SingleExpenditure CouncilTax;
        private SingleExpenditure Utilities;
        private SingleExpenditure Telephone;
        private Panel pnlTotal;
        private TextBox txtTotalAmount;
        private Label lblPoundSign;
        private Label lblTotal;
        private SingleExpenditure TvAndInternet;
        private SingleExpenditure Food;
        private SingleExpenditure Drink;
        private SingleExpenditure Tobacco;
        private SingleExpenditure ClothingAndFootwear;
        private Label lblMessage;
        private SingleExpenditure School;
        private SingleExpenditure College;
        private SingleExpenditure UniversityFeesAndChildcare;
        private SingleExpenditure MaintenanceCsaPayment;
        private SingleExpenditure VehicleTax;
        private SingleExpenditure Insurance;
        private SingleExpenditure MaintenanceCosts;
        private SingleExpenditure Fuel;
        private SingleExpenditure PublicTransport;
        private SingleExpenditure TravelSeasonTicket;
        private SingleExpenditure Pensions;
        private SingleExpenditure Investments;
        private SingleExpenditure LifeAndHealthInsurance;
        private SingleExpenditure HouseholdInsurances;
        private SingleExpenditure BuildingsAndContentsInsurance;
        private Label lblHeadingAmount;
        private Label lblHeadingDeductedFromSalary;
        private Label lblSupportingInformation;

        public Expenditure()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the model that receives totals; nothing is computed here, so the first total is
        /// written on load.
        /// </summary>
        public void Initialise(IOutgoings outgoings)
        {
            _outgoings = outgoings;
        }

        protected override void OnLoadInitialisation()
        {
            // Initialise must run before load, because _outgoings is read here. When detailed
            // outgoings are not required, no handler is attached and totals are never sent.
            if (!_outgoings.RequiresDetailedOutgoings)
                return;

            // The same "expenditure" manager is fetched by key, so fields raising FieldValidated
            // on it drive this page's totals.
            XmlEventManager eventManager =
                xmlManagerDictionary.getXmlManagerDictionary().GetEventManager("expenditure");

            // Every validated field under "expenditure" recomputes the whole sum, not just the
            // field that changed.
            eventManager.FieldValidated += data => UpdateExpenditureTotals();
            // Runs once straight away so the model and the total box reflect amounts already
            // present before any field is validated.
            UpdateExpenditureTotals();
        }

        /// <summary>
        /// With Housekeeping selected, Food 200 and Drink 30 give 230, which is passed to
        /// SetExpenditureTotal and shown as "230"; rows of other categories add nothing.
        /// </summary>
        private void UpdateExpenditureTotals()
        {
            // Rows are filtered by category rather than by Visible, so hidden rows from other
            // categories never count. Amounts are whole pounds, summed as int.
            int totalAmountOfCurrentExpenditure =
                expenditures
                    .Controls.OfType<SingleExpenditure>()
                    .Where(expenditureControl => expenditureControl.ExpenditureType == ExpenditureType)
                    .Aggregate(0, (current, expenditureControl) => current + expenditureControl.Amount);

            _outgoings.SetExpenditureTotal(ExpenditureType, totalAmountOfCurrentExpenditure);
            // The on-screen total still includes maintenance, unlike the value stored in
            // ChildcareAndEducation.
            txtTotalAmount.Text = totalAmountOfCurrentExpenditure.ToString();

            if (ExpenditureType == ExpenditureType.ChildcareAndEducation)
            {
                // First throws if no row is named "MaintenanceCsaPayment", so renaming that
                // control breaks the Childcare & Education total.
                int maintenanceCsaPaymentAmount = expenditures.Controls.OfType<SingleExpenditure>()
                    .First(c => c.Name == "MaintenanceCsaPayment").Amount;

                _outgoings.ChildMaintenance = maintenanceCsaPaymentAmount;
                // The total passed above includes maintenance, so it is taken back out here and
                // kept only as ChildMaintenance. With School 100 and maintenance 50, the page
                // shows 150, ChildMaintenance is 50 and ChildcareAndEducation is lowered by 50.
                // Keep this after SetExpenditureTotal.
                _outgoings.ChildcareAndEducation -= maintenanceCsaPaymentAmount;
            }
        }

        /// <summary>
        /// Besides driving visibility and the title, this value is the filter
        /// UpdateExpenditureTotals sums by.
        /// </summary>
        public ExpenditureType ExpenditureType
        {
            get { return _expenditureType; }
            set
            {
                // Setting the category re-filters the visible rows and retitles the page, so each
                // page instance shows one category.
                _expenditureType = value;
                UpdateExpenditureVisibility();
                UpdateTitle();
            }
        }

        /// <summary>
        /// Only SingleExpenditure rows are touched, so the total panel in the same table stays
        /// visible for every category.
        /// </summary>
        private void UpdateExpenditureVisibility()
        {
            foreach (var expenditure in expenditures.Controls.OfType<SingleExpenditure>())
            {
                expenditure.Visible = expenditure.ExpenditureType == ExpenditureType;
            }
        }

        /// <summary>
        /// For CarAndTravel the heading becomes "EXPENDITURE - CAR &amp; TRAVEL" after the
        /// upper-casing at the end.
        /// </summary>
        private void UpdateTitle()
        {
            lblHeading.Text = "EXPENDITURE - ";
            // Without this, the "&" in the titles would be taken as a mnemonic prefix and not
            // shown.
            lblHeading.UseMnemonic = false;

            switch (ExpenditureType)
            {
                case ExpenditureType.HouseholdAndCommunications:
                    lblHeading.Text += "Household & Communications";
                    break;
                case ExpenditureType.Housekeeping:
                    lblHeading.Text += "Housekeeping";
                    break;
                case ExpenditureType.ChildcareAndEducation:
                    lblHeading.Text += "Childcare & Education";
                    break;
                case ExpenditureType.CarAndTravel:
                    lblHeading.Text += "Car & Travel";
                    break;
                case ExpenditureType.InsurancePensionsAndInvestments:
                    lblHeading.Text += "Insurance, Pensions & Investments";
                    break;
            }

            // A category with no case above leaves the heading as "EXPENDITURE - ".
            lblHeading.Text = lblHeading.Text.ToUpper();
        }

        /// <summary>
        /// Disposes the designer component container when disposing explicitly, then lets the base
        /// class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rows sit one per table row from 0 to 23, with row 4 holding no control and the total
        /// panel in row 24; the last row style takes the remaining height. The Name
        /// "MaintenanceCsaPayment" set here is the one UpdateExpenditureTotals looks up.
        /// </summary>
        private void InitializeComponent()
        {
            this.expenditures = new System.Windows.Forms.TableLayoutPanel();
            this.CouncilTax = new DorraBex.Forms.Controls.Financial.SingleExpenditure();
            this.Utilities = new DorraBex.Forms.Controls.Financial.SingleExpenditure();
            this.Telephone = new DorraBex.Forms.Controls.Financial.SingleExpenditure();
            this.pnlTotal = new System.Windows.Forms.Panel();
            this.txtTotalAmount = new System.Windows.Forms.TextBox();
            this.lblPoundSign = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.TvAndInternet = new DorraBex.Forms.Controls.Financial.SingleExpenditure();
            this.Food = new DorraBex.Forms.Controls.Financial.SingleExpenditure();
            this.Drink = new DorraBex.Forms.Controls.Financial.SingleExpenditure();
            this.Tobacco = new DorraBex.Forms.Controls.Financial.SingleExpenditure();
            this.ClothingAndFootwear = new DorraBex.Forms.Controls.Financial.SingleExpenditure();
            this.School = new DorraBex.Forms.Controls.Financial.SingleExpenditure();
            this.College = new DorraBex.Forms.Controls.Financial.SingleExpenditure();
            this.UniversityFeesAndChildcare = new DorraBex.Forms.Controls.Financial.SingleExpenditure();
            this.MaintenanceCsaPayment = new DorraBex.Forms.Controls.Financial.SingleExpenditure();
            this.VehicleTax = new DorraBex.Forms.Controls.Financial.SingleExpenditure();
            this.Insurance = new DorraBex.Forms.Controls.Financial.SingleExpenditure();
            this.MaintenanceCosts = new DorraBex.Forms.Controls.Financial.SingleExpenditure();
            this.Fuel = new DorraBex.Forms.Controls.Financial.SingleExpenditure();
            this.PublicTransport = new DorraBex.Forms.Controls.Financial.SingleExpenditure();
            this.TravelSeasonTicket = new DorraBex.Forms.Controls.Financial.SingleExpenditure();
            this.Pensions = new DorraBex.Forms.Controls.Financial.SingleExpenditure();
            this.Investments = new DorraBex.Forms.Controls.Financial.SingleExpenditure();
            this.LifeAndHealthInsurance = new DorraBex.Forms.Controls.Financial.SingleExpenditure();
            this.HouseholdInsurances = new DorraBex.Forms.Controls.Financial.SingleExpenditure();
            this.BuildingsAndContentsInsurance = new DorraBex.Forms.Controls.Financial.SingleExpenditure();
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblHeadingAmount = new System.Windows.Forms.Label();
            this.lblHeadingDeductedFromSalary = new System.Windows.Forms.Label();
            this.lblSupportingInformation = new System.Windows.Forms.Label();
            this.expenditures.SuspendLayout();
            this.pnlTotal.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSubHeading
            // 
            this.lblSubHeading.Text = "We now require a more detailed breakdown of your customer\'s monthly expenditure. P" +
    "lease complete this accurately.";
            // 
            // expenditures
            // 
            this.expenditures.ColumnCount = 1;
            this.expenditures.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.expenditures.Controls.Add(this.CouncilTax, 0, 0);
            this.expenditures.Controls.Add(this.Utilities, 0, 1);
            this.expenditures.Controls.Add(this.Telephone, 0, 2);
            this.expenditures.Controls.Add(this.pnlTotal, 0, 24);
            this.expenditures.Controls.Add(this.TvAndInternet, 0, 3);
            this.expenditures.Controls.Add(this.Food, 0, 5);
            this.expenditures.Controls.Add(this.Drink, 0, 6);
            this.expenditures.Controls.Add(this.Tobacco, 0, 7);
            this.expenditures.Controls.Add(this.ClothingAndFootwear, 0, 8);
            this.expenditures.Controls.Add(this.School, 0, 9);
            this.expenditures.Controls.Add(this.College, 0, 10);
            this.expenditures.Controls.Add(this.UniversityFeesAndChildcare, 0, 11);
            this.expenditures.Controls.Add(this.MaintenanceCsaPayment, 0, 12);
            this.expenditures.Controls.Add(this.VehicleTax, 0, 13);
            this.expenditures.Controls.Add(this.Insurance, 0, 14);
            this.expenditures.Controls.Add(this.MaintenanceCosts, 0, 15);
            this.expenditures.Controls.Add(this.Fuel, 0, 16);
            this.expenditures.Controls.Add(this.PublicTransport, 0, 17);
            this.expenditures.Controls.Add(this.TravelSeasonTicket, 0, 18);
            this.expenditures.Controls.Add(this.Pensions, 0, 19);
            this.expenditures.Controls.Add(this.Investments, 0, 20);
            this.expenditures.Controls.Add(this.LifeAndHealthInsurance, 0, 21);
            this.expenditures.Controls.Add(this.HouseholdInsurances, 0, 22);
            this.expenditures.Controls.Add(this.BuildingsAndContentsInsurance, 0, 23);
            this.expenditures.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.expenditures.Location = new System.Drawing.Point(5, 101);
            this.expenditures.Name = "expenditures";
            this.expenditures.RowCount = 25;
            this.expenditures.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.expenditures.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.expenditures.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.expenditures.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.expenditures.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.expenditures.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.expenditures.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.expenditures.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.expenditures.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.expenditures.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.expenditures.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.expenditures.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.expenditures.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.expenditures.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.expenditures.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.expenditures.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.expenditures.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.expenditures.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.expenditures.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.expenditures.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.expenditures.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.expenditures.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.expenditures.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.expenditures.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.expenditures.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.expenditures.Size = new System.Drawing.Size(562, 900);
            this.expenditures.TabIndex = 0;
            // 
            // CouncilTax
            // 
            this.CouncilTax.ExpenditureType = DorraBex.Offline.Forms.Shared.Model.ExpenditureType.HouseholdAndCommunications;
            this.CouncilTax.Label = "Council Tax";
            this.CouncilTax.Location = new System.Drawing.Point(0, 0);
            this.CouncilTax.Margin = new System.Windows.Forms.Padding(0);
            this.CouncilTax.Name = "CouncilTax";
            this.CouncilTax.Size = new System.Drawing.Size(553, 26);
            this.CouncilTax.TabIndex = 0;
            // 
            // Utilities
            // 
            this.Utilities.ExpenditureType = DorraBex.Offline.Forms.Shared.Model.ExpenditureType.HouseholdAndCommunications;
            this.Utilities.Label = "Utilities (electricity, gas, water etc.)";
            this.Utilities.Location = new System.Drawing.Point(0, 26);
            this.Utilities.Margin = new System.Windows.Forms.Padding(0);
            this.Utilities.Name = "Utilities";
            this.Utilities.Size = new System.Drawing.Size(553, 26);
            this.Utilities.TabIndex = 1;
            // 
            // Telephone
            // 
            this.Telephone.ExpenditureType = DorraBex.Offline.Forms.Shared.Model.ExpenditureType.HouseholdAndCommunications;
            this.Telephone.Label = "Telephone";
            this.Telephone.Location = new System.Drawing.Point(0, 52);
            this.Telephone.Margin = new System.Windows.Forms.Padding(0);
            this.Telephone.Name = "Telephone";
            this.Telephone.Size = new System.Drawing.Size(553, 26);
            this.Telephone.TabIndex = 2;
            // 
            // pnlTotal
            // 
            this.pnlTotal.AutoSize = true;
            this.pnlTotal.Controls.Add(this.txtTotalAmount);
            this.pnlTotal.Controls.Add(this.lblPoundSign);
            this.pnlTotal.Controls.Add(this.lblTotal);
            this.pnlTotal.Location = new System.Drawing.Point(3, 601);
            this.pnlTotal.Name = "pnlTotal";
            this.pnlTotal.Size = new System.Drawing.Size(254, 27);
            this.pnlTotal.TabIndex = 3;
            // 
            // txtTotalAmount
            // 
            this.txtTotalAmount.Location = new System.Drawing.Point(173, 4);
            this.txtTotalAmount.Name = "txtTotalAmount";
            this.txtTotalAmount.ReadOnly = true;
            this.txtTotalAmount.Size = new System.Drawing.Size(78, 20);
            this.txtTotalAmount.TabIndex = 5;
            // 
            // lblPoundSign
            // 
            this.lblPoundSign.AutoSize = true;
            this.lblPoundSign.Location = new System.Drawing.Point(154, 7);
            this.lblPoundSign.Name = "lblPoundSign";
            this.lblPoundSign.Size = new System.Drawing.Size(13, 13);
            this.lblPoundSign.TabIndex = 4;
            this.lblPoundSign.Text = "£";
            // 
            // lblTotal
            // 
            this.lblTotal.Location = new System.Drawing.Point(-3, 0);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(151, 26);
            this.lblTotal.TabIndex = 3;
            this.lblTotal.Text = "Total";
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TvAndInternet
            // 
            this.TvAndInternet.ExpenditureType = DorraBex.Offline.Forms.Shared.Model.ExpenditureType.HouseholdAndCommunications;
            this.TvAndInternet.Label = "TV & Internet";
            this.TvAndInternet.Location = new System.Drawing.Point(0, 78);
            this.TvAndInternet.Margin = new System.Windows.Forms.Padding(0);
            this.TvAndInternet.Name = "TvAndInternet";
            this.TvAndInternet.Size = new System.Drawing.Size(553, 26);
            this.TvAndInternet.TabIndex = 4;
            // 
            // Food
            // 
            this.Food.ExpenditureType = DorraBex.Offline.Forms.Shared.Model.ExpenditureType.Housekeeping;
            this.Food.Label = "Food";
            this.Food.Location = new System.Drawing.Point(0, 104);
            this.Food.Margin = new System.Windows.Forms.Padding(0);
            this.Food.Name = "Food";
            this.Food.Size = new System.Drawing.Size(553, 26);
            this.Food.TabIndex = 6;
            // 
            // Drink
            // 
            this.Drink.ExpenditureType = DorraBex.Offline.Forms.Shared.Model.ExpenditureType.Housekeeping;
            this.Drink.Label = "Drink";
            this.Drink.Location = new System.Drawing.Point(0, 130);
            this.Drink.Margin = new System.Windows.Forms.Padding(0);
            this.Drink.Name = "Drink";
            this.Drink.Size = new System.Drawing.Size(553, 26);
            this.Drink.TabIndex = 7;
            // 
            // Tobacco
            // 
            this.Tobacco.ExpenditureType = DorraBex.Offline.Forms.Shared.Model.ExpenditureType.Housekeeping;
            this.Tobacco.Label = "Tobacco";
            this.Tobacco.Location = new System.Drawing.Point(0, 156);
            this.Tobacco.Margin = new System.Windows.Forms.Padding(0);
            this.Tobacco.Name = "Tobacco";
            this.Tobacco.Size = new System.Drawing.Size(553, 26);
            this.Tobacco.TabIndex = 8;
            // 
            // ClothingAndFootwear
            // 
            this.ClothingAndFootwear.ExpenditureType = DorraBex.Offline.Forms.Shared.Model.ExpenditureType.Housekeeping;
            this.ClothingAndFootwear.Label = "Clothing & Footwear";
            this.ClothingAndFootwear.Location = new System.Drawing.Point(0, 182);
            this.ClothingAndFootwear.Margin = new System.Windows.Forms.Padding(0);
            this.ClothingAndFootwear.Name = "ClothingAndFootwear";
            this.ClothingAndFootwear.Size = new System.Drawing.Size(553, 26);
            this.ClothingAndFootwear.TabIndex = 9;
            // 
            // School
            // 
            this.School.ExpenditureType = DorraBex.Offline.Forms.Shared.Model.ExpenditureType.ChildcareAndEducation;
            this.School.Label = "School";
            this.School.Location = new System.Drawing.Point(0, 208);
            this.School.Margin = new System.Windows.Forms.Padding(0);
            this.School.Name = "School";
            this.School.Size = new System.Drawing.Size(553, 26);
            this.School.TabIndex = 9;
            // 
            // College
            // 
            this.College.ExpenditureType = DorraBex.Offline.Forms.Shared.Model.ExpenditureType.ChildcareAndEducation;
            this.College.Label = "College";
            this.College.Location = new System.Drawing.Point(0, 234);
            this.College.Margin = new System.Windows.Forms.Padding(0);
            this.College.Name = "College";
            this.College.Size = new System.Drawing.Size(553, 26);
            this.College.TabIndex = 9;
            // 
            // UniversityFeesAndChildcare
            // 
            this.UniversityFeesAndChildcare.ExpenditureType = DorraBex.Offline.Forms.Shared.Model.ExpenditureType.ChildcareAndEducation;
            this.UniversityFeesAndChildcare.Label = "University fees & Childcare";
            this.UniversityFeesAndChildcare.Location = new System.Drawing.Point(0, 260);
            this.UniversityFeesAndChildcare.Margin = new System.Windows.Forms.Padding(0);
            this.UniversityFeesAndChildcare.Name = "UniversityFeesAndChildcare";
            this.UniversityFeesAndChildcare.Size = new System.Drawing.Size(553, 26);
            this.UniversityFeesAndChildcare.TabIndex = 9;
            // 
            // MaintenanceCsaPayment
            // 
            this.MaintenanceCsaPayment.ExpenditureType = DorraBex.Offline.Forms.Shared.Model.ExpenditureType.ChildcareAndEducation;
            this.MaintenanceCsaPayment.Label = "Maintenance/CSA payment";
            this.MaintenanceCsaPayment.Location = new System.Drawing.Point(0, 286);
            this.MaintenanceCsaPayment.Margin = new System.Windows.Forms.Padding(0);
            this.MaintenanceCsaPayment.Name = "MaintenanceCsaPayment";
            this.MaintenanceCsaPayment.Size = new System.Drawing.Size(553, 26);
            this.MaintenanceCsaPayment.TabIndex = 9;
            // 
            // VehicleTax
            // 
            this.VehicleTax.ExpenditureType = DorraBex.Offline.Forms.Shared.Model.ExpenditureType.CarAndTravel;
            this.VehicleTax.Label = "Vehicle Tax";
            this.VehicleTax.Location = new System.Drawing.Point(0, 312);
            this.VehicleTax.Margin = new System.Windows.Forms.Padding(0);
            this.VehicleTax.Name = "VehicleTax";
            this.VehicleTax.Size = new System.Drawing.Size(553, 26);
            this.VehicleTax.TabIndex = 9;
            // 
            // Insurance
            // 
            this.Insurance.ExpenditureType = DorraBex.Offline.Forms.Shared.Model.ExpenditureType.CarAndTravel;
            this.Insurance.Label = "Insurance";
            this.Insurance.Location = new System.Drawing.Point(0, 338);
            this.Insurance.Margin = new System.Windows.Forms.Padding(0);
            this.Insurance.Name = "Insurance";
            this.Insurance.Size = new System.Drawing.Size(553, 26);
            this.Insurance.TabIndex = 9;
            // 
            // MaintenanceCosts
            // 
            this.MaintenanceCosts.ExpenditureType = DorraBex.Offline.Forms.Shared.Model.ExpenditureType.CarAndTravel;
            this.MaintenanceCosts.Label = "Maintenance costs";
            this.MaintenanceCosts.Location = new System.Drawing.Point(0, 364);
            this.MaintenanceCosts.Margin = new System.Windows.Forms.Padding(0);
            this.MaintenanceCosts.Name = "MaintenanceCosts";
            this.MaintenanceCosts.Size = new System.Drawing.Size(553, 26);
            this.MaintenanceCosts.TabIndex = 9;
            // 
            // Fuel
            // 
            this.Fuel.ExpenditureType = DorraBex.Offline.Forms.Shared.Model.ExpenditureType.CarAndTravel;
            this.Fuel.Label = "Fuel";
            this.Fuel.Location = new System.Drawing.Point(0, 390);
            this.Fuel.Margin = new System.Windows.Forms.Padding(0);
            this.Fuel.Name = "Fuel";
            this.Fuel.Size = new System.Drawing.Size(553, 26);
            this.Fuel.TabIndex = 9;
            // 
            // PublicTransport
            // 
            this.PublicTransport.ExpenditureType = DorraBex.Offline.Forms.Shared.Model.ExpenditureType.CarAndTravel;
            this.PublicTransport.Label = "Public transport";
            this.PublicTransport.Location = new System.Drawing.Point(0, 416);
            this.PublicTransport.Margin = new System.Windows.Forms.Padding(0);
            this.PublicTransport.Name = "PublicTransport";
            this.PublicTransport.Size = new System.Drawing.Size(553, 26);
            this.PublicTransport.TabIndex = 9;
            // 
            // TravelSeasonTicket
            // 
            this.TravelSeasonTicket.ExpenditureType = DorraBex.Offline.Forms.Shared.Model.ExpenditureType.CarAndTravel;
            this.TravelSeasonTicket.Label = "Travel season ticket";
            this.TravelSeasonTicket.Location = new System.Drawing.Point(0, 442);
            this.TravelSeasonTicket.Margin = new System.Windows.Forms.Padding(0);
            this.TravelSeasonTicket.Name = "TravelSeasonTicket";
            this.TravelSeasonTicket.Size = new System.Drawing.Size(553, 26);
            this.TravelSeasonTicket.TabIndex = 9;
            // 
            // Pensions
            // 
            this.Pensions.ExpenditureType = DorraBex.Offline.Forms.Shared.Model.ExpenditureType.InsurancePensionsAndInvestments;
            this.Pensions.Label = "Pensions";
            this.Pensions.Location = new System.Drawing.Point(0, 468);
            this.Pensions.Margin = new System.Windows.Forms.Padding(0);
            this.Pensions.Name = "Pensions";
            this.Pensions.Size = new System.Drawing.Size(553, 26);
            this.Pensions.TabIndex = 9;
            // 
            // Investments
            // 
            this.Investments.ExpenditureType = DorraBex.Offline.Forms.Shared.Model.ExpenditureType.InsurancePensionsAndInvestments;
            this.Investments.Label = "Investments";
            this.Investments.Location = new System.Drawing.Point(0, 494);
            this.Investments.Margin = new System.Windows.Forms.Padding(0);
            this.Investments.Name = "Investments";
            this.Investments.Size = new System.Drawing.Size(553, 26);
            this.Investments.TabIndex = 9;
            // 
            // LifeAndHealthInsurance
            // 
            this.LifeAndHealthInsurance.ExpenditureType = DorraBex.Offline.Forms.Shared.Model.ExpenditureType.InsurancePensionsAndInvestments;
            this.LifeAndHealthInsurance.Label = "Life & Health Insurance";
            this.LifeAndHealthInsurance.Location = new System.Drawing.Point(0, 520);
            this.LifeAndHealthInsurance.Margin = new System.Windows.Forms.Padding(0);
            this.LifeAndHealthInsurance.Name = "LifeAndHealthInsurance";
            this.LifeAndHealthInsurance.Size = new System.Drawing.Size(553, 26);
            this.LifeAndHealthInsurance.TabIndex = 9;
            // 
            // HouseholdInsurances
            // 
            this.HouseholdInsurances.ExpenditureType = DorraBex.Offline.Forms.Shared.Model.ExpenditureType.InsurancePensionsAndInvestments;
            this.HouseholdInsurances.Label = "Household Insurances (boiler, pet etc)";
            this.HouseholdInsurances.Location = new System.Drawing.Point(0, 546);
            this.HouseholdInsurances.Margin = new System.Windows.Forms.Padding(0);
            this.HouseholdInsurances.Name = "HouseholdInsurances";
            this.HouseholdInsurances.Size = new System.Drawing.Size(553, 26);
            this.HouseholdInsurances.TabIndex = 9;
            // 
            // BuildingsAndContentsInsurance
            // 
            this.BuildingsAndContentsInsurance.ExpenditureType = DorraBex.Offline.Forms.Shared.Model.ExpenditureType.InsurancePensionsAndInvestments;
            this.BuildingsAndContentsInsurance.Label = "Buildings & Contents Insurance";
            this.BuildingsAndContentsInsurance.Location = new System.Drawing.Point(0, 572);
            this.BuildingsAndContentsInsurance.Margin = new System.Windows.Forms.Padding(0);
            this.BuildingsAndContentsInsurance.Name = "BuildingsAndContentsInsurance";
            this.BuildingsAndContentsInsurance.Size = new System.Drawing.Size(553, 26);
            this.BuildingsAndContentsInsurance.TabIndex = 9;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.Location = new System.Drawing.Point(8, 40);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(515, 26);
            this.lblMessage.TabIndex = 3;
            this.lblMessage.Text = "Please enter values in whole pounds, decimal points will not be recognised.\r\nIf a " +
    "joint application, please include the full amount of any outgoings that are shar" +
    "ed with the other applicant.";
            // 
            // lblHeadingAmount
            // 
            this.lblHeadingAmount.AutoSize = true;
            this.lblHeadingAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingAmount.Location = new System.Drawing.Point(195, 77);
            this.lblHeadingAmount.Name = "lblHeadingAmount";
            this.lblHeadingAmount.Size = new System.Drawing.Size(43, 13);
            this.lblHeadingAmount.TabIndex = 1029;
            this.lblHeadingAmount.Text = "Amount";
            // 
            // lblHeadingDeductedFromSalary
            // 
            this.lblHeadingDeductedFromSalary.AutoSize = true;
            this.lblHeadingDeductedFromSalary.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingDeductedFromSalary.Location = new System.Drawing.Point(261, 72);
            this.lblHeadingDeductedFromSalary.Name = "lblHeadingDeductedFromSalary";
            this.lblHeadingDeductedFromSalary.Size = new System.Drawing.Size(59, 26);
            this.lblHeadingDeductedFromSalary.TabIndex = 1029;
            this.lblHeadingDeductedFromSalary.Text = "Deducted\r\nfrom Salary";
            // 
            // lblSupportingInformation
            // 
            this.lblSupportingInformation.AutoSize = true;
            this.lblSupportingInformation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSupportingInformation.Location = new System.Drawing.Point(363, 77);
            this.lblSupportingInformation.Name = "lblSupportingInformation";
            this.lblSupportingInformation.Size = new System.Drawing.Size(113, 13);
            this.lblSupportingInformation.TabIndex = 1029;
            this.lblSupportingInformation.Text = "Supporting Information";
            // 
            // Expenditure
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblSupportingInformation);
            this.Controls.Add(this.lblHeadingDeductedFromSalary);
            this.Controls.Add(this.lblHeadingAmount);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.expenditures);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "Expenditure";
            this.Size = new System.Drawing.Size(760, 1000);
            this.SubTitle = "We now require a more detailed breakdown of your customer\'s monthly expenditure. P" +
    "lease complete this accurately.";
            this.Controls.SetChildIndex(this.expenditures, 0);
            this.Controls.SetChildIndex(this.lblMessage, 0);
            this.Controls.SetChildIndex(this.lblHeading, 0);
            this.Controls.SetChildIndex(this.lblSubHeading, 0);
            this.Controls.SetChildIndex(this.lblHeadingAmount, 0);
            this.Controls.SetChildIndex(this.lblHeadingDeductedFromSalary, 0);
            this.Controls.SetChildIndex(this.lblSupportingInformation, 0);
            this.expenditures.ResumeLayout(false);
            this.expenditures.PerformLayout();
            this.pnlTotal.ResumeLayout(false);
            this.pnlTotal.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
