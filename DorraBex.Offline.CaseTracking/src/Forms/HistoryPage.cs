/*
 * Builds a read-only Windows Forms window that shows one record's case tracking details. Either
 * constructor runs the designer setup, stores the records and then calls Initialise. Initialise
 * fills the labels and decides whether the property block shows. It then either builds and binds a
 * three-column history grid or shows fixed instructions. Column widths are measured from the
 * history rows before the list is bound, and stage header rows are selected only after binding,
 * while Print passes the master case and the displayed record to a printer object.
 */
namespace DorraBex.Offline.CaseTracking.Forms {
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DorraBex.Offline.CaseTracking.DataGrids;
    using DorraBex.Offline.Forms.Shared;
    using DorraBex.Offline.Storage;

    /// <summary>
    /// Read-only window for one case's tracking details. It shows applicant, product and loan
    /// fields, an optional property block, and either a grid of progress stages or, when there are
    /// none, instructions for fetching them.
    /// </summary>
    public class HistoryPage : Form {
        private readonly Container _components;

        /// <summary>
        /// Created in code by Initialise rather than by the designer, so it is null until
        /// Initialise runs and is added to Controls there.
        /// </summary>
        private DataGridNoClick _dataGrid;
        /// <summary>
        /// The record whose fields, history and stage header indexes are shown: the property on the
        /// first constructor path and the case itself on the second.
        /// </summary>
        private readonly CaseInfo _doc;
        /// <summary>
        /// Supplies the type and club labels, and is always the case passed to the printer.
        /// </summary>
        private readonly Case _master;
        /// <summary>
        /// Read only by BtnPrintClick, to choose which record is printed.
        /// </summary>
        private readonly Property _property;
        /// <summary>
        /// Set by SetPropLabel when any property field has text, and read once afterwards to reveal
        /// the property group box.
        /// </summary>
        private bool _showPropDetails;
        /// <summary>
        /// Filled once from _doc.GetHistory; the same list is measured for column widths and then
        /// bound as the grid's data source.
        /// </summary>
        private System.Collections.ArrayList _history;

        private Label lblHeadingApplicationID;
        private Label lblHeadingType;
        private Label lblHeadingClub;
        private Label lblHeadingApplicant1;
        private Label lblHeadingApplicant2;
        private Label lblHeadingProduct;
        private Label lblHeadingLoanAmount;
        private Label lblApplicationID;
        private Label lblType;
        private Label lblRouteName;
        private Label lblApplicant1;
        private Label lblApplicant2;
        private Label lblProduct;
        private Label lblLoanAmount;
        private Label lblHeading;
        private BriterioButton btnClose;
        private BriterioButton btnPrint;
        private GroupBox grpbxPropDetails;
        private Panel pnlPropDetails;
        private Label lblProposedMarketValue;
        private Label lblHeadingRetention;
        private Label lblRetention;
        private Label lblHeadingProposedMarketValue;
        private Label lblPresentMarketValue;
        private Label lblHeadingPresentMarketValue;
        private Label lblUnexpiredTerm;
        private Label lblHeadingUnexpiredTerm;
        private Label lblGroundRent;
        private Label lblHeadingGroundRent;
        private Label lblTenure;
        private Label lblHeadingTenure;
        private Label lblBedrooms;
        private Label lblHeadingBedrooms;
        private Label lblLivingRooms;
        private Label lblHeadingLivingRooms;
        private Label lblYearBuilt;
        private Label lblHeadingYearBuilt;
        private Label lblPropStyle;
        private Label lblHeadingPropStyle;
        private Label lblPropType;
        private Label lblHeadingPropType;
        private RaldaroRichTextBox rtfNoCaseTrack;
        private Label lblHeadingRepaymentMethod;
        private Label lblHeadingTerm;
        private Label lblRepaymentMethod;
        private Label lblTerm;
        private Label lblDocumentReturnAddress;

        public HistoryPage(Case masterCase, Property property) {
            // Runs first so the designer controls exist before Initialise writes to them.
            InitializeComponent();
            // The property supplies the displayed fields and the history, while the master case
            // still supplies the type and club labels.
            _doc = property;
            _master = masterCase;
            _property = property;
            // Called last, after _doc and _master are set, because it reads both.
            Initialise();
        }

        /// <summary>
        /// _property stays null on this path, so Print uses the case itself.
        /// </summary>
        public HistoryPage(Case selectedCase, Form frame) {
            InitializeComponent();
            _doc = selectedCase;
            _master = selectedCase;
            // Set before Initialise, making the window an MDI child of the given frame.
            MdiParent = frame;
            Initialise();
        }

        /// <summary>
        /// Padding in pixels added to every measured column width; it is public and static, so
        /// changing it affects every grid built after the change.
        /// </summary>
        public static int HeaderSpacer = 10;

        public static int PageWidth = 670;

        /// <summary>
        /// Fills the form in a fixed order: header and applicant labels, product and loan labels,
        /// property fields, history fetch, property block visibility, then either the grid setup or
        /// the instruction text.
        /// </summary>
        private void Initialise() {
            // Fixed instructions shown when the case has no tracking rows.
            rtfNoCaseTrack.Rtf = @"{\rtf1\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fswiss\fcharset0 Arial;}{\f1\fnil\fcharset2 Symbol;}}{\*\generator Msftedit 5.41.15.1503;}\viewkind4\uc1\pard\b\f0\fs20 To return \b0 Full Summary Details,\par\b please do the following:-\b0\par\pard{\pntext\f1\'B7\tab}{\*\pn\pnlvlblt\pnf1\pnindent0{\pntxtb\'B7}}\fi-720\li720 ""Close"" \b this screen, to\par\pard\tab return to the Case\par\tab Management grid,\par\pard{\pntext\f1\'B7\tab}{\*\pn\pnlvlblt\pnf1\pnindent0{\pntxtb\'B7}}\fi-720\li720 Highlight the same case,\par\pard\tab and select \b0 ""Case Track""\par\tab\b again.\par\pard{\pntext\f1\'B7\tab}{\*\pn\pnlvlblt\pnf1\pnindent0{\pntxtb\'B7}}\fi-720\li720 Select \b0 ""Case track selected\par\pard\tab rows in the grid""\b , and OK.\par\pard{\pntext\f1\'B7\tab}{\*\pn\pnlvlblt\pnf1\pnindent0{\pntxtb\'B7}}\fi-720\li720 Wait a short while for the \par\pard\tab response to be received.\par\pard{\pntext\f1\'B7\tab}{\*\pn\pnlvlblt\pnf1\pnindent0{\pntxtb\'B7}}\fi-720\li720 Highlight the desired case\par\pard\tab again, and either \b0 double\par\tab click \b on the row, or click\b0\par\tab ""Details""\par}";
            // Moves focus away whenever the read-only instruction box receives it.
            rtfNoCaseTrack.GotFocus += PreventFocusOnControl;

            // The grid starts hidden and is shown only when the history has rows.
            _dataGrid = new DataGridNoClick {
                DataMember = "",
                HeaderForeColor = SystemColors.ControlText,
                Location = new Point(418, 30),
                Name = "dataGrid",
                Size = new Size(361, 355),
                TabIndex = 0,
                Visible = false,
                RowHeaderWidth = 7
            };

            Controls.Add(_dataGrid);

            // A title or forename gets a trailing space only when it is present. For example,
            // "Mr", "John" and "Smith" give "Mr John Smith", while a missing title gives "John
            // Smith".
            var applicant1Title = string.IsNullOrEmpty(_doc.Applicant1Title) ? string.Empty : _doc.Applicant1Title + " ";
            var applicant1Forename = string.IsNullOrEmpty(_doc.Applicant1Forename) ? string.Empty : _doc.Applicant1Forename + " ";

            // With no case ID, the window title and heading use the applicant's name and the ID
            // label shows "(No ID)".
            if (_doc.CaseID != string.Empty) {
                Text = "Case History: " + _doc.CaseID;
                lblHeading.Text = "Case Tracking Details for case " + _doc.CaseID;
                lblApplicationID.Text = _doc.CaseID;
            }
            else {
                var displayName = applicant1Title + applicant1Forename + _doc.Applicant1Surname;
                Text = "Case History: " + displayName;
                lblHeading.Text = "Case Tracking Details for " + displayName;
                lblApplicationID.Text = "(No ID)";
            }

            // These two labels come from _master on both paths, so a property record never
            // supplies the type or club.
            lblType.Text = _master.DisplayType;
            lblRouteName.Text = _master.Club;
            lblApplicant1.Text = applicant1Title +
                                 applicant1Forename + _doc.Applicant1Surname;

            var app2Title = string.IsNullOrEmpty(_doc.Applicant2Title) ? string.Empty : _doc.Applicant2Title + " ";
            var app2Forename = string.IsNullOrEmpty(_doc.Applicant2Forename) ? string.Empty : _doc.Applicant2Forename + " ";

            // If the title, forename and surname are all empty or null, the result is empty and
            // takes the hide branch below.
            var displayAppsTwo = app2Title + app2Forename + _doc.Applicant2Surname;
            // When applicant 2 has no title, forename or surname, both the heading and the value
            // are hidden rather than left blank.
            if (displayAppsTwo.Length > 0) {
                lblApplicant2.Text = displayAppsTwo;
            }
            else {
                lblHeadingApplicant2.Visible = false;
                lblApplicant2.Visible = false;
            }

            if (!string.IsNullOrEmpty(_doc.Product))
            {
                // When the product is empty or null, the label keeps its designer text, which is
                // empty, and any interest rate is ignored.
                lblProduct.Text = string.Format("{0}", _doc.Product);

                // The interest rate is appended only when a product exists. For example, "Fixed"
                // and "4.5%" give "Fixed - 4.5%".
                if (!string.IsNullOrEmpty(_doc.ProductInterestRate))
                {
                    lblProduct.Text = string.Format("{0} - {1}", lblProduct.Text, _doc.ProductInterestRate);
                }
            }

            // NaN marks a missing loan amount. Both loan labels start hidden in the designer and
            // are shown only here. For example, 125000.5 shows as "£125000.50".
            if (!float.IsNaN(_doc.LoanAmount)) {
                lblHeadingLoanAmount.Visible = true;
                lblLoanAmount.Visible = true;
                // The "0.00" format rounds to two places and uses the current culture's decimal
                // separator, so 99.999 shows as "£100.00".
                lblLoanAmount.Text = "£" + _doc.LoanAmount.ToString("0.00");
            }

            // These labels are set without checks, so an empty value leaves a blank field next to
            // a visible heading.
            lblRepaymentMethod.Text = _doc.RepaymentMethod;
            lblTerm.Text = _doc.Term;

            // Reset before the SetPropLabel calls, because any non-empty property field turns it
            // on.
            _showPropDetails = false;

            SetPropLabel(_doc.PropertyType, lblPropType);
            SetPropLabel(_doc.PropertyStyle, lblPropStyle);
            SetPropLabel(_doc.YearBuilt, lblYearBuilt);
            SetPropLabel(_doc.LivingRooms, lblLivingRooms);
            SetPropLabel(_doc.Bedrooms, lblBedrooms);
            SetPropLabel(_doc.Tenure, lblTenure);
            SetPropLabel(_doc.GroundRent, lblGroundRent, true);
            SetPropLabel(_doc.UnexpiredTerm, lblUnexpiredTerm);
            SetPropLabel(_doc.PresentMarketValue, lblPresentMarketValue, true);
            SetPropLabel(_doc.ProposedMarketValue, lblProposedMarketValue, true);
            SetPropLabel(_doc.Retention, lblRetention, true);

            // Fetched after the property labels and before the visibility check; the list is used
            // for width measurement and as the data source below.
            _history = _doc.GetHistory();

            // Must run after all SetPropLabel calls. The group box starts hidden in the designer
            // and only appears if at least one property field had text.
            if (_showPropDetails) {
                grpbxPropDetails.Visible = true;
            }

            if (_history.Count > 0) {
                _dataGrid.Visible = true;
                rtfNoCaseTrack.Visible = false;
                var myGridTableStyle = new DataGridTableStyle();
                // DataGrid applies a table style only when MappingName matches the bound list's
                // type name. The history is an ArrayList, so changing the collection type would
                // silently drop these column styles.
                myGridTableStyle.MappingName = "ArrayList";
                // Cleared so the new style holds only the three columns added below.
                myGridTableStyle.GridColumnStyles.Clear();

                // Text is measured with the grid's own Graphics and Font, so the widths match how
                // the grid draws text.
                var workingArea = _dataGrid.CreateGraphics();
                string columnDisplayText;
                float width;
                SizeF sizeF;

                // Each column is as wide as the widest of its header and its cell texts, plus
                // HeaderSpacer. For example, a widest stage measuring 83.4 rounds to 83 and
                // becomes 93.
                columnDisplayText = "Stage";
                sizeF = workingArea.MeasureString(columnDisplayText, _dataGrid.Font);
                width = sizeF.Width;
                // Each history element is cast to Status, so the list must hold only Status
                // objects or the loop throws InvalidCastException.
                foreach (Status history in _history) {
                    sizeF = workingArea.MeasureString(history.Stage, _dataGrid.Font);
                    var newWidth = sizeF.Width;

                    if (newWidth > width) {
                        width = newWidth;
                    }
                }
                var dataGridStage = new
                DataGridNoEditColumn();
                // The column shows data only if MappingName matches a public property name on
                // Status.
                dataGridStage.MappingName = "Stage";
                dataGridStage.HeaderText = columnDisplayText;
                // Convert.ToInt32 rounds halves to even, so 83.5 gives 84 and 82.5 gives 82 before
                // the spacer is added.
                dataGridStage.Width = Convert.ToInt32(width) + HeaderSpacer;
                myGridTableStyle.GridColumnStyles.Add(dataGridStage);

                // Same pattern as the Stage column: start from the header text width and keep the
                // widest cell text.
                columnDisplayText = "Date";
                sizeF = workingArea.MeasureString(columnDisplayText, _dataGrid.Font);
                width = sizeF.Width;
                foreach (Status history in _history) {
                    // Widths are measured on the dd/MM/yyyy form of each date, so the measured
                    // text keeps a fixed length.
                    sizeF = workingArea.MeasureString(history.Date.ToString("dd/MM/yyyy"), _dataGrid.Font);
                    var newWidth = sizeF.Width;

                    if (newWidth > width) {
                        width = newWidth;
                    }
                }
                var dataGridDate = new
                DataGridNoEditColumn();
                dataGridDate.MappingName = "Date";
                dataGridDate.HeaderText = columnDisplayText;
                dataGridDate.Width = Convert.ToInt32(width) + HeaderSpacer;
                myGridTableStyle.GridColumnStyles.Add(dataGridDate);

                columnDisplayText = "Status";
                sizeF = workingArea.MeasureString(columnDisplayText, _dataGrid.Font);
                width = sizeF.Width;
                foreach (Status history in _history) {
                    sizeF = workingArea.MeasureString(history.CompletionStatus, _dataGrid.Font);
                    var newWidth = sizeF.Width;

                    if (newWidth > width) {
                        width = newWidth;
                    }
                }
                var dataGridStatus = new
                DataGridNoEditColumn();
                // The column binds to the CompletionStatus property even though its header reads
                // "Status".
                dataGridStatus.MappingName = "CompletionStatus";
                dataGridStatus.HeaderText = columnDisplayText;
                dataGridStatus.Width = Convert.ToInt32(width) + HeaderSpacer;
                myGridTableStyle.GridColumnStyles.Add(dataGridStatus);

                // Keeps the grid's header font family and size but forces bold.
                myGridTableStyle.HeaderFont = new Font(_dataGrid.HeaderFont.FontFamily, _dataGrid.HeaderFont.Size, FontStyle.Bold);

                var gridBackgroundColor = Color.FromArgb(248, 240, 236);
                var headerForeColor = Color.FromArgb(80, 31, 91);

                // Grid lines use the same colour as the header background.
                myGridTableStyle.GridLineColor = gridBackgroundColor;
                myGridTableStyle.HeaderBackColor = gridBackgroundColor;
                myGridTableStyle.HeaderForeColor = headerForeColor;

                myGridTableStyle.SelectionBackColor = Color.PapayaWhip;
                myGridTableStyle.SelectionForeColor = Color.Black;

                myGridTableStyle.RowHeadersVisible = true;
                // The table style has its own row header width of 1, separate from the width of 7
                // given to the grid itself.
                myGridTableStyle.RowHeaderWidth = 1;
                myGridTableStyle.ReadOnly = true;

                // Clearing first leaves this style as the only one in the grid's collection.
                _dataGrid.TableStyles.Clear();
                _dataGrid.TableStyles.Add(myGridTableStyle);
                _dataGrid.Enabled = true;
                // With navigation off, the grid stays on the flat history list and shows no links
                // to child tables.
                _dataGrid.AllowNavigation = false;
                _dataGrid.BackColor = SystemColors.Window;
                _dataGrid.BackgroundColor = SystemColors.Window;
                _dataGrid.BorderStyle = BorderStyle.None;
                _dataGrid.CaptionVisible = false;
                _dataGrid.FlatMode = true;
                _dataGrid.SelectionBackColor = Color.LightPink;
                // Bound after the table style is added, so the grid lays out its columns with that
                // style.
                _dataGrid.DataSource = _history;
                _dataGrid.Refresh();
                // Runs after DataSource is set, because Select needs the rows to exist. Each
                // returned index is selected, so stage header rows show in the selection colour.
                HighlightStageHeaders();
            }
            else {
                // With no history the grid stays hidden and the instruction text takes its place.
                _dataGrid.Visible = false;
                rtfNoCaseTrack.Visible = true;
            }
        }

        /// <summary>
        /// Shorthand for values shown without a pound sign.
        /// </summary>
        private void SetPropLabel(string text, Control label) {
            SetPropLabel(text, label, false);
        }

        /// <summary>
        /// Empty or null text leaves the label unchanged and does not reveal the property block.
        /// When pound is true, a "£" is prefixed, so "250" becomes "£250".
        /// </summary>
        private void SetPropLabel(string text, Control label, bool pound) {
            if (string.IsNullOrEmpty(text)) {
                return;
            }
            
            // This method only ever sets the flag to true, so a single non-empty field is enough
            // to reveal the property block.
            _showPropDetails = true;
            label.Text = string.Format("{0}{1}", pound ? "£" : "", text);
        }

        private void HighlightStageHeaders() {
            // The indexes refer to rows of the list bound to the grid.
            var indexes = _doc.GetStageHeaderIndexes();
            foreach (int index in indexes) {
                _dataGrid.Select(index);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Only the component container is disposed here. The controls are released by the base
            // Form.
            if (disposing) {
                if (_components != null) {
                    _components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the loan amount labels and the property group box start hidden, and
        /// Initialise reveals them only when there is data for them.
        /// </summary>
        private void InitializeComponent() {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(HistoryPage));
            this.lblHeadingApplicationID = new System.Windows.Forms.Label();
            this.lblHeadingType = new System.Windows.Forms.Label();
            this.lblHeadingClub = new System.Windows.Forms.Label();
            this.lblHeadingApplicant1 = new System.Windows.Forms.Label();
            this.lblHeadingApplicant2 = new System.Windows.Forms.Label();
            this.lblHeadingProduct = new System.Windows.Forms.Label();
            this.lblHeadingLoanAmount = new System.Windows.Forms.Label();
            this.lblApplicationID = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.lblRouteName = new System.Windows.Forms.Label();
            this.lblApplicant1 = new System.Windows.Forms.Label();
            this.lblApplicant2 = new System.Windows.Forms.Label();
            this.lblProduct = new System.Windows.Forms.Label();
            this.lblLoanAmount = new System.Windows.Forms.Label();
            this.lblHeading = new System.Windows.Forms.Label();
            this.btnClose = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.btnPrint = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.grpbxPropDetails = new System.Windows.Forms.GroupBox();
            this.pnlPropDetails = new System.Windows.Forms.Panel();
            this.lblProposedMarketValue = new System.Windows.Forms.Label();
            this.lblHeadingRetention = new System.Windows.Forms.Label();
            this.lblRetention = new System.Windows.Forms.Label();
            this.lblHeadingProposedMarketValue = new System.Windows.Forms.Label();
            this.lblPresentMarketValue = new System.Windows.Forms.Label();
            this.lblHeadingPresentMarketValue = new System.Windows.Forms.Label();
            this.lblUnexpiredTerm = new System.Windows.Forms.Label();
            this.lblHeadingUnexpiredTerm = new System.Windows.Forms.Label();
            this.lblGroundRent = new System.Windows.Forms.Label();
            this.lblHeadingGroundRent = new System.Windows.Forms.Label();
            this.lblTenure = new System.Windows.Forms.Label();
            this.lblHeadingTenure = new System.Windows.Forms.Label();
            this.lblBedrooms = new System.Windows.Forms.Label();
            this.lblHeadingBedrooms = new System.Windows.Forms.Label();
            this.lblLivingRooms = new System.Windows.Forms.Label();
            this.lblHeadingLivingRooms = new System.Windows.Forms.Label();
            this.lblYearBuilt = new System.Windows.Forms.Label();
            this.lblHeadingYearBuilt = new System.Windows.Forms.Label();
            this.lblPropStyle = new System.Windows.Forms.Label();
            this.lblHeadingPropStyle = new System.Windows.Forms.Label();
            this.lblPropType = new System.Windows.Forms.Label();
            this.lblHeadingPropType = new System.Windows.Forms.Label();
            this.rtfNoCaseTrack = new DorraBex.Offline.Forms.Shared.RaldaroRichTextBox();
            this.lblHeadingRepaymentMethod = new System.Windows.Forms.Label();
            this.lblHeadingTerm = new System.Windows.Forms.Label();
            this.lblRepaymentMethod = new System.Windows.Forms.Label();
            this.lblTerm = new System.Windows.Forms.Label();
            this.lblDocumentReturnAddress = new System.Windows.Forms.Label();
            this.grpbxPropDetails.SuspendLayout();
            this.pnlPropDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHeadingApplicationID
            // 
            this.lblHeadingApplicationID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingApplicationID.Location = new System.Drawing.Point(22, 32);
            this.lblHeadingApplicationID.Name = "lblHeadingApplicationID";
            this.lblHeadingApplicationID.Size = new System.Drawing.Size(108, 16);
            this.lblHeadingApplicationID.TabIndex = 2;
            this.lblHeadingApplicationID.Text = "Application ID";
            // 
            // lblHeadingType
            // 
            this.lblHeadingType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingType.Location = new System.Drawing.Point(22, 104);
            this.lblHeadingType.Name = "lblHeadingType";
            this.lblHeadingType.Size = new System.Drawing.Size(108, 16);
            this.lblHeadingType.TabIndex = 4;
            this.lblHeadingType.Text = "Form";
            // 
            // lblHeadingClub
            // 
            this.lblHeadingClub.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingClub.Location = new System.Drawing.Point(22, 84);
            this.lblHeadingClub.Name = "lblHeadingClub";
            this.lblHeadingClub.Size = new System.Drawing.Size(108, 16);
            this.lblHeadingClub.TabIndex = 7;
            this.lblHeadingClub.Text = "Club / Network";
            // 
            // lblHeadingApplicant1
            // 
            this.lblHeadingApplicant1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingApplicant1.Location = new System.Drawing.Point(22, 52);
            this.lblHeadingApplicant1.Name = "lblHeadingApplicant1";
            this.lblHeadingApplicant1.Size = new System.Drawing.Size(108, 16);
            this.lblHeadingApplicant1.TabIndex = 8;
            this.lblHeadingApplicant1.Text = "Applicant 1";
            // 
            // lblHeadingApplicant2
            // 
            this.lblHeadingApplicant2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingApplicant2.Location = new System.Drawing.Point(22, 68);
            this.lblHeadingApplicant2.Name = "lblHeadingApplicant2";
            this.lblHeadingApplicant2.Size = new System.Drawing.Size(108, 16);
            this.lblHeadingApplicant2.TabIndex = 9;
            this.lblHeadingApplicant2.Text = "Applicant 2";
            // 
            // lblHeadingProduct
            // 
            this.lblHeadingProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingProduct.Location = new System.Drawing.Point(22, 120);
            this.lblHeadingProduct.Name = "lblHeadingProduct";
            this.lblHeadingProduct.Size = new System.Drawing.Size(108, 16);
            this.lblHeadingProduct.TabIndex = 10;
            this.lblHeadingProduct.Text = "Product";
            // 
            // lblHeadingLoanAmount
            // 
            this.lblHeadingLoanAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingLoanAmount.Location = new System.Drawing.Point(22, 153);
            this.lblHeadingLoanAmount.Name = "lblHeadingLoanAmount";
            this.lblHeadingLoanAmount.Size = new System.Drawing.Size(108, 16);
            this.lblHeadingLoanAmount.TabIndex = 11;
            this.lblHeadingLoanAmount.Text = "Loan Amount";
            this.lblHeadingLoanAmount.Visible = false;
            // 
            // lblApplicationID
            // 
            this.lblApplicationID.Location = new System.Drawing.Point(152, 32);
            this.lblApplicationID.Name = "lblApplicationID";
            this.lblApplicationID.Size = new System.Drawing.Size(265, 15);
            this.lblApplicationID.TabIndex = 14;
            // 
            // lblType
            // 
            this.lblType.Location = new System.Drawing.Point(152, 104);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(265, 15);
            this.lblType.TabIndex = 15;
            // 
            // lblRouteName
            // 
            this.lblRouteName.Location = new System.Drawing.Point(152, 84);
            this.lblRouteName.Name = "lblRouteName";
            this.lblRouteName.Size = new System.Drawing.Size(265, 15);
            this.lblRouteName.TabIndex = 20;
            // 
            // lblApplicant1
            // 
            this.lblApplicant1.Location = new System.Drawing.Point(152, 52);
            this.lblApplicant1.Name = "lblApplicant1";
            this.lblApplicant1.Size = new System.Drawing.Size(265, 15);
            this.lblApplicant1.TabIndex = 21;
            // 
            // lblApplicant2
            // 
            this.lblApplicant2.Location = new System.Drawing.Point(152, 68);
            this.lblApplicant2.Name = "lblApplicant2";
            this.lblApplicant2.Size = new System.Drawing.Size(265, 15);
            this.lblApplicant2.TabIndex = 22;
            // 
            // lblProduct
            // 
            this.lblProduct.Location = new System.Drawing.Point(152, 120);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(265, 32);
            this.lblProduct.TabIndex = 23;
            // 
            // lblLoanAmount
            // 
            this.lblLoanAmount.Location = new System.Drawing.Point(152, 153);
            this.lblLoanAmount.Name = "lblLoanAmount";
            this.lblLoanAmount.Size = new System.Drawing.Size(265, 15);
            this.lblLoanAmount.TabIndex = 24;
            this.lblLoanAmount.Visible = false;
            // 
            // lblHeading
            // 
            this.lblHeading.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeading.Location = new System.Drawing.Point(22, 6);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Size = new System.Drawing.Size(750, 22);
            this.lblHeading.TabIndex = 26;
            this.lblHeading.Text = "Case Tracking Details";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(690, 490);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(82, 20);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.BtnCloseClick);
            // 
            // btnPrint
            // 
            this.btnPrint.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.Location = new System.Drawing.Point(604, 490);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(82, 20);
            this.btnPrint.TabIndex = 0;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.BtnPrintClick);
            // 
            // grpbxPropDetails
            // 
            this.grpbxPropDetails.Controls.Add(this.pnlPropDetails);
            this.grpbxPropDetails.Location = new System.Drawing.Point(20, 395);
            this.grpbxPropDetails.Name = "grpbxPropDetails";
            this.grpbxPropDetails.Size = new System.Drawing.Size(752, 86);
            this.grpbxPropDetails.TabIndex = 525;
            this.grpbxPropDetails.TabStop = false;
            this.grpbxPropDetails.Text = "Property Details";
            this.grpbxPropDetails.Visible = false;
            // 
            // pnlPropDetails
            // 
            this.pnlPropDetails.AutoScroll = true;
            this.pnlPropDetails.Controls.Add(this.lblProposedMarketValue);
            this.pnlPropDetails.Controls.Add(this.lblHeadingRetention);
            this.pnlPropDetails.Controls.Add(this.lblRetention);
            this.pnlPropDetails.Controls.Add(this.lblHeadingProposedMarketValue);
            this.pnlPropDetails.Controls.Add(this.lblPresentMarketValue);
            this.pnlPropDetails.Controls.Add(this.lblHeadingPresentMarketValue);
            this.pnlPropDetails.Controls.Add(this.lblUnexpiredTerm);
            this.pnlPropDetails.Controls.Add(this.lblHeadingUnexpiredTerm);
            this.pnlPropDetails.Controls.Add(this.lblGroundRent);
            this.pnlPropDetails.Controls.Add(this.lblHeadingGroundRent);
            this.pnlPropDetails.Controls.Add(this.lblTenure);
            this.pnlPropDetails.Controls.Add(this.lblHeadingTenure);
            this.pnlPropDetails.Controls.Add(this.lblBedrooms);
            this.pnlPropDetails.Controls.Add(this.lblHeadingBedrooms);
            this.pnlPropDetails.Controls.Add(this.lblLivingRooms);
            this.pnlPropDetails.Controls.Add(this.lblHeadingLivingRooms);
            this.pnlPropDetails.Controls.Add(this.lblYearBuilt);
            this.pnlPropDetails.Controls.Add(this.lblHeadingYearBuilt);
            this.pnlPropDetails.Controls.Add(this.lblPropStyle);
            this.pnlPropDetails.Controls.Add(this.lblHeadingPropStyle);
            this.pnlPropDetails.Controls.Add(this.lblPropType);
            this.pnlPropDetails.Controls.Add(this.lblHeadingPropType);
            this.pnlPropDetails.Location = new System.Drawing.Point(8, 16);
            this.pnlPropDetails.Name = "pnlPropDetails";
            this.pnlPropDetails.Size = new System.Drawing.Size(734, 63);
            this.pnlPropDetails.TabIndex = 527;
            // 
            // lblProposedMarketValue
            // 
            this.lblProposedMarketValue.Location = new System.Drawing.Point(196, 64);
            this.lblProposedMarketValue.Name = "lblProposedMarketValue";
            this.lblProposedMarketValue.Size = new System.Drawing.Size(130, 16);
            this.lblProposedMarketValue.TabIndex = 58;
            // 
            // lblHeadingRetention
            // 
            this.lblHeadingRetention.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingRetention.Location = new System.Drawing.Point(0, 80);
            this.lblHeadingRetention.Name = "lblHeadingRetention";
            this.lblHeadingRetention.Size = new System.Drawing.Size(120, 16);
            this.lblHeadingRetention.TabIndex = 57;
            this.lblHeadingRetention.Text = "Retention";
            // 
            // lblRetention
            // 
            this.lblRetention.Location = new System.Drawing.Point(120, 80);
            this.lblRetention.Name = "lblRetention";
            this.lblRetention.Size = new System.Drawing.Size(206, 16);
            this.lblRetention.TabIndex = 56;
            // 
            // lblHeadingProposedMarketValue
            // 
            this.lblHeadingProposedMarketValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingProposedMarketValue.Location = new System.Drawing.Point(0, 64);
            this.lblHeadingProposedMarketValue.Name = "lblHeadingProposedMarketValue";
            this.lblHeadingProposedMarketValue.Size = new System.Drawing.Size(196, 16);
            this.lblHeadingProposedMarketValue.TabIndex = 55;
            this.lblHeadingProposedMarketValue.Text = "Proposed Market Value (post works)";
            // 
            // lblPresentMarketValue
            // 
            this.lblPresentMarketValue.Location = new System.Drawing.Point(120, 48);
            this.lblPresentMarketValue.Name = "lblPresentMarketValue";
            this.lblPresentMarketValue.Size = new System.Drawing.Size(206, 16);
            this.lblPresentMarketValue.TabIndex = 54;
            // 
            // lblHeadingPresentMarketValue
            // 
            this.lblHeadingPresentMarketValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingPresentMarketValue.Location = new System.Drawing.Point(0, 48);
            this.lblHeadingPresentMarketValue.Name = "lblHeadingPresentMarketValue";
            this.lblHeadingPresentMarketValue.Size = new System.Drawing.Size(120, 16);
            this.lblHeadingPresentMarketValue.TabIndex = 53;
            this.lblHeadingPresentMarketValue.Text = "Present Market Value";
            // 
            // lblUnexpiredTerm
            // 
            this.lblUnexpiredTerm.Location = new System.Drawing.Point(446, 64);
            this.lblUnexpiredTerm.Name = "lblUnexpiredTerm";
            this.lblUnexpiredTerm.Size = new System.Drawing.Size(268, 16);
            this.lblUnexpiredTerm.TabIndex = 52;
            // 
            // lblHeadingUnexpiredTerm
            // 
            this.lblHeadingUnexpiredTerm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingUnexpiredTerm.Location = new System.Drawing.Point(326, 64);
            this.lblHeadingUnexpiredTerm.Name = "lblHeadingUnexpiredTerm";
            this.lblHeadingUnexpiredTerm.Size = new System.Drawing.Size(120, 16);
            this.lblHeadingUnexpiredTerm.TabIndex = 51;
            this.lblHeadingUnexpiredTerm.Text = "Unexpired Term";
            // 
            // lblGroundRent
            // 
            this.lblGroundRent.Location = new System.Drawing.Point(446, 48);
            this.lblGroundRent.Name = "lblGroundRent";
            this.lblGroundRent.Size = new System.Drawing.Size(268, 16);
            this.lblGroundRent.TabIndex = 50;
            // 
            // lblHeadingGroundRent
            // 
            this.lblHeadingGroundRent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingGroundRent.Location = new System.Drawing.Point(326, 48);
            this.lblHeadingGroundRent.Name = "lblHeadingGroundRent";
            this.lblHeadingGroundRent.Size = new System.Drawing.Size(120, 16);
            this.lblHeadingGroundRent.TabIndex = 49;
            this.lblHeadingGroundRent.Text = "Ground Rent";
            // 
            // lblTenure
            // 
            this.lblTenure.Location = new System.Drawing.Point(446, 32);
            this.lblTenure.Name = "lblTenure";
            this.lblTenure.Size = new System.Drawing.Size(268, 16);
            this.lblTenure.TabIndex = 48;
            // 
            // lblHeadingTenure
            // 
            this.lblHeadingTenure.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingTenure.Location = new System.Drawing.Point(326, 32);
            this.lblHeadingTenure.Name = "lblHeadingTenure";
            this.lblHeadingTenure.Size = new System.Drawing.Size(120, 16);
            this.lblHeadingTenure.TabIndex = 47;
            this.lblHeadingTenure.Text = "Tenure";
            // 
            // lblBedrooms
            // 
            this.lblBedrooms.Location = new System.Drawing.Point(446, 16);
            this.lblBedrooms.Name = "lblBedrooms";
            this.lblBedrooms.Size = new System.Drawing.Size(268, 16);
            this.lblBedrooms.TabIndex = 46;
            // 
            // lblHeadingBedrooms
            // 
            this.lblHeadingBedrooms.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingBedrooms.Location = new System.Drawing.Point(326, 16);
            this.lblHeadingBedrooms.Name = "lblHeadingBedrooms";
            this.lblHeadingBedrooms.Size = new System.Drawing.Size(120, 16);
            this.lblHeadingBedrooms.TabIndex = 45;
            this.lblHeadingBedrooms.Text = "Bedrooms";
            // 
            // lblLivingRooms
            // 
            this.lblLivingRooms.Location = new System.Drawing.Point(446, 0);
            this.lblLivingRooms.Name = "lblLivingRooms";
            this.lblLivingRooms.Size = new System.Drawing.Size(268, 16);
            this.lblLivingRooms.TabIndex = 44;
            // 
            // lblHeadingLivingRooms
            // 
            this.lblHeadingLivingRooms.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingLivingRooms.Location = new System.Drawing.Point(326, 0);
            this.lblHeadingLivingRooms.Name = "lblHeadingLivingRooms";
            this.lblHeadingLivingRooms.Size = new System.Drawing.Size(120, 16);
            this.lblHeadingLivingRooms.TabIndex = 43;
            this.lblHeadingLivingRooms.Text = "Living Rooms";
            // 
            // lblYearBuilt
            // 
            this.lblYearBuilt.Location = new System.Drawing.Point(92, 32);
            this.lblYearBuilt.Name = "lblYearBuilt";
            this.lblYearBuilt.Size = new System.Drawing.Size(234, 16);
            this.lblYearBuilt.TabIndex = 40;
            // 
            // lblHeadingYearBuilt
            // 
            this.lblHeadingYearBuilt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingYearBuilt.Location = new System.Drawing.Point(0, 32);
            this.lblHeadingYearBuilt.Name = "lblHeadingYearBuilt";
            this.lblHeadingYearBuilt.Size = new System.Drawing.Size(92, 16);
            this.lblHeadingYearBuilt.TabIndex = 39;
            this.lblHeadingYearBuilt.Text = "Year Built";
            // 
            // lblPropStyle
            // 
            this.lblPropStyle.Location = new System.Drawing.Point(92, 16);
            this.lblPropStyle.Name = "lblPropStyle";
            this.lblPropStyle.Size = new System.Drawing.Size(234, 16);
            this.lblPropStyle.TabIndex = 38;
            // 
            // lblHeadingPropStyle
            // 
            this.lblHeadingPropStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingPropStyle.Location = new System.Drawing.Point(0, 16);
            this.lblHeadingPropStyle.Name = "lblHeadingPropStyle";
            this.lblHeadingPropStyle.Size = new System.Drawing.Size(92, 16);
            this.lblHeadingPropStyle.TabIndex = 37;
            this.lblHeadingPropStyle.Text = "Property Style";
            // 
            // lblPropType
            // 
            this.lblPropType.Location = new System.Drawing.Point(92, 0);
            this.lblPropType.Name = "lblPropType";
            this.lblPropType.Size = new System.Drawing.Size(234, 16);
            this.lblPropType.TabIndex = 36;
            // 
            // lblHeadingPropType
            // 
            this.lblHeadingPropType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingPropType.Location = new System.Drawing.Point(0, 0);
            this.lblHeadingPropType.Name = "lblHeadingPropType";
            this.lblHeadingPropType.Size = new System.Drawing.Size(92, 16);
            this.lblHeadingPropType.TabIndex = 35;
            this.lblHeadingPropType.Text = "Property Type";
            // 
            // rtfNoCaseTrack
            // 
            this.rtfNoCaseTrack.AutoHeight = false;
            this.rtfNoCaseTrack.BackColor = System.Drawing.SystemColors.Window;
            this.rtfNoCaseTrack.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfNoCaseTrack.CausesValidation = false;
            this.rtfNoCaseTrack.ForeColor = System.Drawing.SystemColors.WindowText;
            this.rtfNoCaseTrack.Location = new System.Drawing.Point(510, 32);
            this.rtfNoCaseTrack.Name = "rtfNoCaseTrack";
            this.rtfNoCaseTrack.ReadOnly = true;
            this.rtfNoCaseTrack.ReplacementFocusControl = null;
            this.rtfNoCaseTrack.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.rtfNoCaseTrack.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtfNoCaseTrack.Size = new System.Drawing.Size(262, 288);
            this.rtfNoCaseTrack.TabIndex = 10;
            this.rtfNoCaseTrack.Text = "";
            // 
            // lblHeadingRepaymentMethod
            // 
            this.lblHeadingRepaymentMethod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingRepaymentMethod.Location = new System.Drawing.Point(22, 169);
            this.lblHeadingRepaymentMethod.Name = "lblHeadingRepaymentMethod";
            this.lblHeadingRepaymentMethod.Size = new System.Drawing.Size(108, 16);
            this.lblHeadingRepaymentMethod.TabIndex = 12;
            this.lblHeadingRepaymentMethod.Text = "Repayment Method";
            // 
            // lblHeadingTerm
            // 
            this.lblHeadingTerm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingTerm.Location = new System.Drawing.Point(22, 185);
            this.lblHeadingTerm.Name = "lblHeadingTerm";
            this.lblHeadingTerm.Size = new System.Drawing.Size(108, 16);
            this.lblHeadingTerm.TabIndex = 13;
            this.lblHeadingTerm.Text = "Term";
            // 
            // lblRepaymentMethod
            // 
            this.lblRepaymentMethod.Location = new System.Drawing.Point(152, 169);
            this.lblRepaymentMethod.Name = "lblRepaymentMethod";
            this.lblRepaymentMethod.Size = new System.Drawing.Size(265, 15);
            this.lblRepaymentMethod.TabIndex = 25;
            // 
            // lblTerm
            // 
            this.lblTerm.Location = new System.Drawing.Point(152, 185);
            this.lblTerm.Name = "lblTerm";
            this.lblTerm.Size = new System.Drawing.Size(265, 15);
            this.lblTerm.TabIndex = 19;
            // 
            // lblDocumentReturnAddress
            // 
            this.lblDocumentReturnAddress.Location = new System.Drawing.Point(20, 485);
            this.lblDocumentReturnAddress.Name = "lblDocumentReturnAddress";
            this.lblDocumentReturnAddress.Size = new System.Drawing.Size(400, 32);
            this.lblDocumentReturnAddress.TabIndex = 522;
            this.lblDocumentReturnAddress.Text = "Return all requested documents to: Mortgage Processing, Example Lender,\r\nSample Ho" +
    "use, 1 Example Street, Exampletown, EX1 1AA";
            // 
            // HistoryPage
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(792, 566);
            this.Controls.Add(this.grpbxPropDetails);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.lblApplicant2);
            this.Controls.Add(this.lblApplicant1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblHeading);
            this.Controls.Add(this.lblLoanAmount);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.lblRouteName);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.lblApplicationID);
            this.Controls.Add(this.lblHeadingLoanAmount);
            this.Controls.Add(this.lblHeadingProduct);
            this.Controls.Add(this.lblHeadingApplicant2);
            this.Controls.Add(this.lblHeadingApplicant1);
            this.Controls.Add(this.lblHeadingClub);
            this.Controls.Add(this.lblHeadingType);
            this.Controls.Add(this.lblHeadingApplicationID);
            this.Controls.Add(this.rtfNoCaseTrack);
            this.Controls.Add(this.lblHeadingRepaymentMethod);
            this.Controls.Add(this.lblHeadingTerm);
            this.Controls.Add(this.lblRepaymentMethod);
            this.Controls.Add(this.lblTerm);
            this.Controls.Add(this.lblDocumentReturnAddress);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "HistoryPage";
            this.grpbxPropDetails.ResumeLayout(false);
            this.pnlPropDetails.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Closing the form is also triggered by Enter and Escape, because this button is both
        /// AcceptButton and CancelButton.
        /// </summary>
        private void BtnCloseClick(object sender, EventArgs e) {
            Close();
        }

        private void BtnPrintClick(object sender, EventArgs e) {
            // Prints the property record when the window was opened for a property, otherwise the
            // case. The second constructor never sets _property, so that path always prints the
            // case.
            CaseInfo print = _property ?? _doc;
            // The printer always receives _master as its case, together with whichever record was
            // chosen above.
            var printer = new CasetrackPrinter(_master, print);
            printer.Print();
        }

        private void PreventFocusOnControl(object sender, EventArgs e) {
            lblDocumentReturnAddress.Focus();
        }
    }
}
