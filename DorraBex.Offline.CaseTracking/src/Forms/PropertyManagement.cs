/*
 * Shows the properties of one case in a grid and lets the user open details, pre-populate an
 * illustration or pick online offers for a single selected property. The constructor fixes the
 * form mode, and SetFormMode uses it to set the heading, which buttons are visible and where Close
 * sits. The caller then passes the case to SetPropertyData, which copies its properties into
 * m_data and binds them through CreateGrid. A mouse-up on a grid cell changes the selection and
 * calls UpdateButtonState, which sets the enabled buttons from the selection count, the selected
 * property's decision, an online offer lookup and the current user's rights. The click handlers
 * read the selection back from the grid's data source through GetSelectedProperty.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorraBex.Offline.CaseTracking.DataGrids;
using DorraBex.Offline.CaseTracking.Decisions.Forms;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Registration;
using DorraBex.Offline.Storage;
using DorraBex.Offline.UserData;
using DorraBex.Utilities;
using Case = DorraBex.Offline.Storage.Case;
using Property = DorraBex.Offline.Storage.Property;
using UserRole = DorraBex.Offline.UserData.UserRole;
using DorraBex.DataModel.Enums;
using DorraBex.Shared.Utilities.Enums;
using DorraBex.Offline.CaseTracking.CaseTracking;

namespace DorraBex.Offline.CaseTracking.Forms
{
    /// <summary>
    /// Lists the properties of one case in a read-only grid. Which buttons show depends on the form
    /// mode, and which are enabled depends on the current selection and the user's rights.
    /// </summary>
    public class PropertyManagement : Form
    {
        /// <summary>
        /// Heading used in every mode except DIPPrepop.
        /// </summary>
        private readonly string r_StandardTitle = "Buy To Let Property Details";
        private readonly string r_PrePopTitle = "Please select a property / mortgage to pre-populate an Illustration for.";
        public BriterioButton btnCaseTrack;

        /// <summary>
        /// The list bound to the grid and handed to every column style. Row i of the grid is
        /// element i of this list. It stays null until SetPropertyData runs.
        /// </summary>
        private ArrayList m_data;
        private readonly IShowForm m_mdiParent;
        /// <summary>
        /// Set once in the constructor. SetFormMode and btnDetails_Click branch on it, and
        /// DecisionDetails receives it.
        /// </summary>
        private readonly PropertyFormMode m_FormMode;
        /// <summary>
        /// Set by SetPropertyData. The Details, Illustration and Offer handlers use it for the
        /// history page, the storage key and the offer selector.
        /// </summary>
        private Case m_masterCase;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private readonly Container components = null;
        private BriterioButton btnClose;
        private Panel pnlHeader;
        private Panel pnlButtons;
        private Label lblHeading;
        private Button btnPrepopulate;
        private Button btnDetails;
        private Label lblApplicantName;
        private ScrolledDataGrid dataGrid;
        private BriterioButton btnOffer;
        internal Button btnPrint;

        public PropertyManagement(IShowForm mdiParent, PropertyFormMode formMode)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // UpdateButtonState runs before SetPropertyData. The grid has no data source yet, so
            // the selection count is 0 and the still-null m_data is never indexed. Details, Print
            // and Offer start disabled.
            m_FormMode = formMode;
            m_mdiParent = mdiParent;
            UpdateButtonState();
            SetFormMode();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal. The base class then
            // disposes the form's controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertyManagement));
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblApplicantName = new System.Windows.Forms.Label();
            this.lblHeading = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnOffer = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnDetails = new System.Windows.Forms.Button();
            this.btnPrepopulate = new System.Windows.Forms.Button();
            this.btnCaseTrack = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.btnClose = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.dataGrid = new DorraBex.Offline.CaseTracking.DataGrids.ScrolledDataGrid();
            this.pnlHeader.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlHeader.BackColor = System.Drawing.Color.Transparent;
            this.pnlHeader.Controls.Add(this.lblApplicantName);
            this.pnlHeader.Controls.Add(this.lblHeading);
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Padding = new System.Windows.Forms.Padding(5);
            this.pnlHeader.Size = new System.Drawing.Size(552, 48);
            this.pnlHeader.TabIndex = 3;
            // 
            // lblApplicantName
            // 
            this.lblApplicantName.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblApplicantName.Location = new System.Drawing.Point(5, 20);
            this.lblApplicantName.Name = "lblApplicantName";
            this.lblApplicantName.Size = new System.Drawing.Size(542, 23);
            this.lblApplicantName.TabIndex = 1;
            this.lblApplicantName.Text = "[Applicant Name: ]";
            // 
            // lblHeading
            // 
            this.lblHeading.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHeading.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeading.Location = new System.Drawing.Point(5, 5);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Size = new System.Drawing.Size(542, 19);
            this.lblHeading.TabIndex = 0;
            this.lblHeading.Text = "[Title text]";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlButtons.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlButtons.Controls.Add(this.btnOffer);
            this.pnlButtons.Controls.Add(this.btnPrint);
            this.pnlButtons.Controls.Add(this.btnDetails);
            this.pnlButtons.Controls.Add(this.btnPrepopulate);
            this.pnlButtons.Controls.Add(this.btnCaseTrack);
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Location = new System.Drawing.Point(0, 253);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(552, 40);
            this.pnlButtons.TabIndex = 4;
            // 
            // btnOffer
            // 
            this.btnOffer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOffer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnOffer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOffer.ForeColor = System.Drawing.Color.White;
            this.btnOffer.Location = new System.Drawing.Point(272, 9);
            this.btnOffer.Name = "btnOffer";
            this.btnOffer.Size = new System.Drawing.Size(75, 20);
            this.btnOffer.TabIndex = 29;
            this.btnOffer.Text = "Offer";
            this.btnOffer.UseVisualStyleBackColor = false;
            this.btnOffer.Click += new System.EventHandler(this.btnOffer_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrint.BackColor = System.Drawing.SystemColors.Control;
            this.btnPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrint.Enabled = false;
            this.btnPrint.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnPrint.Image")));
            this.btnPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrint.Location = new System.Drawing.Point(170, 7);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(55, 24);
            this.btnPrint.TabIndex = 28;
            this.btnPrint.Text = "Print";
            this.btnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnDetails
            // 
            this.btnDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDetails.BackColor = System.Drawing.SystemColors.Control;
            this.btnDetails.CausesValidation = false;
            this.btnDetails.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDetails.Enabled = false;
            this.btnDetails.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDetails.Image = ((System.Drawing.Image)(resources.GetObject("btnDetails.Image")));
            this.btnDetails.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDetails.Location = new System.Drawing.Point(98, 7);
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.Size = new System.Drawing.Size(66, 24);
            this.btnDetails.TabIndex = 25;
            this.btnDetails.Text = "Details";
            this.btnDetails.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDetails.UseVisualStyleBackColor = true;
            this.btnDetails.Click += new System.EventHandler(this.btnDetails_Click);
            // 
            // btnPrepopulate
            // 
            this.btnPrepopulate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrepopulate.BackColor = System.Drawing.SystemColors.Control;
            this.btnPrepopulate.CausesValidation = false;
            this.btnPrepopulate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrepopulate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnPrepopulate.Image = ((System.Drawing.Image)(resources.GetObject("btnPrepopulate.Image")));
            this.btnPrepopulate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrepopulate.Location = new System.Drawing.Point(11, 7);
            this.btnPrepopulate.Name = "btnPrepopulate";
            this.btnPrepopulate.Size = new System.Drawing.Size(81, 24);
            this.btnPrepopulate.TabIndex = 24;
            this.btnPrepopulate.Text = "Illustration";
            this.btnPrepopulate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPrepopulate.UseVisualStyleBackColor = true;
            this.btnPrepopulate.Click += new System.EventHandler(this.btnPrepopulate_Click);
            // 
            // btnCaseTrack
            // 
            this.btnCaseTrack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCaseTrack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnCaseTrack.CausesValidation = false;
            this.btnCaseTrack.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCaseTrack.ForeColor = System.Drawing.Color.White;
            this.btnCaseTrack.Location = new System.Drawing.Point(353, 9);
            this.btnCaseTrack.Name = "btnCaseTrack";
            this.btnCaseTrack.Size = new System.Drawing.Size(104, 20);
            this.btnCaseTrack.TabIndex = 20;
            this.btnCaseTrack.Text = "Case &Track All";
            this.btnCaseTrack.UseVisualStyleBackColor = false;
            this.btnCaseTrack.Click += new System.EventHandler(this.btnCaseTrack_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnClose.CausesValidation = false;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(463, 9);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(84, 20);
            this.btnClose.TabIndex = 22;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // dataGrid
            // 
            this.dataGrid.AllowNavigation = false;
            this.dataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dataGrid.CaptionVisible = false;
            this.dataGrid.DataMember = "";
            this.dataGrid.FlatMode = true;
            this.dataGrid.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid.Location = new System.Drawing.Point(0, 48);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.PreferredColumnWidth = 0;
            this.dataGrid.ReadOnly = true;
            this.dataGrid.RowHeaderWidth = 7;
            this.dataGrid.Size = new System.Drawing.Size(552, 245);
            this.dataGrid.TabIndex = 2;
            this.dataGrid.TabStop = false;
            this.dataGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGrid_MouseUp);
            // 
            // PropertyManagement
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(552, 293);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.dataGrid);
            this.Controls.Add(this.pnlHeader);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(404, 152);
            this.Name = "PropertyManagement";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Property Management";
            this.pnlHeader.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region Form Operation
        /// <summary>
        /// Archived hides Illustration and Case Track. DIPPrepop shows the pre-populate prompt,
        /// hides Details, Print and Case Track, and moves Close into the Details slot. FAFDetails
        /// hides Illustration.
        /// </summary>
        public void SetFormMode()
        {
            if(m_FormMode == PropertyFormMode.Archived)
            {
                lblHeading.Text = r_StandardTitle;
                btnPrepopulate.Visible = false;
                btnCaseTrack.Visible = false;
                btnPrint.Visible = (m_FormMode != PropertyFormMode.DIPPrepop);
                btnDetails.Visible = (m_FormMode != PropertyFormMode.DIPPrepop);
            }
            else
            {
                lblHeading.Text = m_FormMode == PropertyFormMode.DIPPrepop ? r_PrePopTitle : r_StandardTitle;

                // In every mode except Archived and FAFDetails, the Illustration button is
                // visible.
                btnPrepopulate.Visible = (m_FormMode != PropertyFormMode.FAFDetails);
                btnPrint.Visible = m_FormMode != PropertyFormMode.DIPPrepop;
                btnDetails.Visible = m_FormMode != PropertyFormMode.DIPPrepop;
                btnCaseTrack.Visible = (m_FormMode != PropertyFormMode.DIPPrepop);
                // For example, in DIPPrepop Close takes Details' spot at (98, 7), next to
                // Illustration. In other non-Archived modes it goes to (463, 8).
                btnClose.Location = m_FormMode == PropertyFormMode.DIPPrepop ? btnDetails.Location : new Point(463, 8);
            }
        }

        /// <summary>
        /// Each call replaces the stored case, the list and the grid style. For a BTLDIP case, the
        /// case and its first property must both be CaseInfo and the list must not be empty, or the
        /// cast or the [0] index throws. Button states are not recomputed here, so they next change
        /// on a cell click.
        /// </summary>
        public void SetPropertyData(Case masterCase)
        {
            m_masterCase = masterCase;

            // Copy the decision certificate onto the property so it is available in the details view.
            if(masterCase.Type == "BTLDIP")
            {
                ((CaseInfo) masterCase.PropertyList[0]).DecisionCertificate = ((CaseInfo) masterCase).DecisionCertificate;
            }

            // A new list on every call, so the column styles built next see only this case's
            // properties. Each element of PropertyList must be a Property, or the foreach cast
            // throws.
            m_data = new ArrayList();
            foreach(Property prop in masterCase.PropertyList)
            {
                m_data.Add(prop);
            }

            CreateGrid();
            // The header label shows only the first applicant.
            lblApplicantName.Text = "Applicant Name: " + masterCase.Applicant1DisplayName;
        }
        
        /// <summary>
        /// Counts selected rows. Returns 0 while the grid has no ArrayList data source.
        /// </summary>
        private int GetNumberSelectedProperties()
        {
            int selected = 0;
            if(dataGrid.DataSource is ArrayList properties && properties.Count > 0)
            {
                // Checks each row index against the grid's selection. For example, with three rows
                // and rows 0 and 2 selected, it returns 2.
                for(int i = 0; i < properties.Count; i++)
                {
                    if(dataGrid.IsSelected(i))
                    {
                        selected++;
                    }
                }
            }

            return selected;
        }

        /// <summary>
        /// Returns the first selected property in row order, or null when nothing is selected.
        /// </summary>
        private Property GetSelectedProperty()
        {
            if(dataGrid.DataSource is ArrayList properties)
            {
                for(var index = 0; index < properties.Count; index++)
                {
                    if(dataGrid.IsSelected(index))
                    {
                        // The "as" cast yields null if the element is not a Property, so callers
                        // see the same result as no selection.
                        return properties[index] as Property;
                    }
                }
            }
            return null;
        }
        #endregion


        #region Grid Methods
        /// <summary>
        /// Builds one table style with six columns: decision image, reference, house, street,
        /// status and status date. The column widths add up to 520 pixels. The header font is a
        /// bold copy of the grid's own header font.
        /// </summary>
        private void CreateGrid()
        {
            // MappingName must be the type name of the bound list, here "ArrayList". This is why
            // SetPropertyData copies into an ArrayList: a list of any other type would not pick up
            // this style.
            var style = new DataGridTableStyle { MappingName = "ArrayList", HeaderFont = new Font(dataGrid.HeaderFont.FontFamily, dataGrid.HeaderFont.Size, FontStyle.Bold) };

            string colName;

            //Image colum
            var imageCol = new DataGridDecisionColumn(m_data) { MappingName = "Decision", HeaderText = string.Empty, Width = 10 };
            style.GridColumnStyles.Add(imageCol);

            colName = "Reference No.";
            // Each column MappingName has to match a public property name on Property.
            var refCol = new DataGridTextColumn(m_data) { MappingName = "CaseID", HeaderText = colName, Width = 100 };
            style.GridColumnStyles.Add(refCol);

            colName = "House";
            refCol = new DataGridTextColumn(m_data) { MappingName = "PropertyAddress", HeaderText = colName, Width = 100 };
            style.GridColumnStyles.Add(refCol);

            colName = "Street";
            refCol = new DataGridTextColumn(m_data) { MappingName = "PropertyStreet", HeaderText = colName, Width = 100 };
            style.GridColumnStyles.Add(refCol);

            colName = "Status";
            refCol = new DataGridTextColumn(m_data) { MappingName = "Status", HeaderText = colName, Width = 100 };
            style.GridColumnStyles.Add(refCol);

            colName = "Status Updated";
            var statusDateCol = new DataGridDateColumn(m_data) { MappingName = "StatusDate", HeaderText = colName, Width = 110 };
            style.GridColumnStyles.Add(statusDateCol);

            // These colours are set only on the table style, so they apply once the style is bound
            // below.
            var peach = Color.FromArgb(248, 240, 236);
            var purple = Color.FromArgb(80, 31, 91);

            style.GridLineColor = peach;
            style.HeaderBackColor = peach;
            style.HeaderForeColor = purple;
            style.SelectionBackColor = Color.PeachPuff;
            style.SelectionForeColor = Color.Black;
            // This value, 11, takes effect while the style is active, instead of the 7 set on the
            // grid in InitializeComponent.
            style.RowHeaderWidth = 11;

            // Clearing first lets SetPropertyData run more than once. The grid's style collection
            // rejects a second style with the same MappingName.
            dataGrid.TableStyles.Clear();
            dataGrid.TableStyles.Add(style);
            // The data source is set after the style is added, so the grid finds the "ArrayList"
            // style when it binds.
            dataGrid.DataSource = m_data;
            dataGrid.Refresh();
        }

        /// <summary>
        /// A left click selects the row under the pointer. A right click toggles that row, which
        /// allows several rows to be selected. Clicks outside a cell change nothing.
        /// </summary>
        private void dataGrid_MouseUp(object sender, MouseEventArgs e)
        {
            // The hit test uses the cursor's current screen position converted to grid
            // coordinates, not the event's coordinates.
            var pos = dataGrid.PointToClient(Cursor.Position);
            var info = dataGrid.HitTest(pos);
            switch (info.Type)
            {
                case DataGrid.HitTestType.Cell:
                    {
                        switch (e.Button)
                        {
                            case MouseButtons.Left:
                                dataGrid.Select(info.Row);
                                break;
                            case MouseButtons.Right:
                                if (dataGrid.IsSelected(info.Row))
                                {
                                    dataGrid.UnSelect(info.Row);
                                }
                                else
                                {
                                    dataGrid.Select(info.Row);
                                }
                                break;
                        }
                        // Runs for any mouse button released over a cell, including ones the inner
                        // switch ignores. Clicks on headers or empty space skip it.
                        UpdateButtonState();
                        break;
                    }
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Example: with one row selected, a Refer decision and an Administrator whose KFI rights
        /// are off, Details and Print are enabled but Illustration ends up disabled.
        /// </summary>
        private void UpdateButtonState()
        {
            var decisioned = false;

            int selected = GetNumberSelectedProperties();

            // Details, Print and Offer need exactly one selected row. With none or several, all
            // three are disabled.
            if(selected == 1)
            {
                var property = GetSelectedProperty();
                // Only a Referred decision allows an illustration to be pre-populated.
                decisioned = property?.Decision == (int) Decision.Refer;
                btnDetails.Enabled = true;
                btnPrint.Enabled = true;

                // Enable / Disable got Offer Button
                btnOffer.Enabled = SearchIndex.Instance.GetAssociatedOnlineOffers(raldaroFormType.BTLDIP, property.CaseID, true).Count > 0;
            }
            else
            {
                btnDetails.Enabled = false;
                btnPrint.Enabled = false;
                btnOffer.Enabled = false;
            }

            // Users of any role other than Administrator skip both rights checks below.
            var curentUser = UserManager.ObsoleteCurrentUser;

            // Administrator rights can only take capability away here. Without KFI rights the
            // Illustration button stays off whatever the decision. Without case tracking rights,
            // Case Track is disabled.
            if(curentUser.usrRole == UserRole.Administrator)
            {
                if(!((Administrator) curentUser).AllowKFIFunctionality)
                {
                    decisioned = false;
                }

                if(!((Administrator) curentUser).AllowCaseTracking)
                {
                    // This method sets Case Track only to false and never back to true. Otherwise
                    // it keeps the value from the designer.
                    btnCaseTrack.Enabled = false;
                }
            }

            btnPrepopulate.Enabled = decisioned;

            // The grey text is set by hand so disabled buttons look disabled.
            btnDetails.ForeColor = btnDetails.Enabled ? Color.Black : Color.Gray;
            // Offer and Case Track are not greyed here. They keep the white text set in
            // InitializeComponent.
            btnPrepopulate.ForeColor = btnPrepopulate.Enabled ? Color.Black : Color.Gray;
            btnPrint.ForeColor = btnPrint.Enabled ? Color.Black : Color.Gray;
        }

        /// <summary>
        /// Details is enabled only when exactly one row is selected, so prop is normally that row.
        /// </summary>
        private void btnDetails_Click(object sender, EventArgs e)
        {
            var prop = GetSelectedProperty();
            // In FAFDetails mode Details shows the history. Otherwise it opens decision details
            // only once the property has been decisioned.
            if(m_FormMode == PropertyFormMode.FAFDetails)
            {
                var historyForm = new HistoryPage(m_masterCase, (Property) prop);
                historyForm.ShowDialog(this);
            }
            else
            {
                // A decision code above DECISION_NO_DECISION counts as a decision. Otherwise the
                // "awaiting decision" message is shown.
                if(prop != null && prop.Decision > CaseTrackingConstants.DECISION_NO_DECISION)
                {
                    var form = new DecisionDetails(prop, "BTLDIP", m_FormMode);
                    form.ShowDialog(this);
                }
                else
                {
                    BriterioMessageBox.Show("There is currently no decision for this DIP.", "Awaiting Decision", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// The button is enabled only for a single Referred property and a user with KFI rights.
        /// The null check still guards against an empty selection.
        /// </summary>
        private void btnPrepopulate_Click(object sender, EventArgs e)
        {
            var currentUser = UserManager.ObsoleteCurrentUser;
            var prop = GetSelectedProperty();
            var offlineIm = new StorageManager();
            if(prop != null)
            {
                // The KFI is generated from the case's storage key and the selected property's
                // record number, using a new StorageManager.
                var kfiKey = Storage.PrePopulation.GenerateKfi(offlineIm, m_masterCase.StorageKey, currentUser, prop.PropertyRecordNumber, raldaroFormType.BTLDIP);
                // An empty key means the illustration could not be generated. On success this form
                // closes once the KFI form is shown.
                if(kfiKey != string.Empty)
                {
                    m_mdiParent.ShowForm("KFI", kfiKey, false, true);
                    // This form closes only after the parent has been asked to show the KFI form.
                    Close();
                }
                else
                {
                    BriterioMessageBox.Show("Error pre-populating Illustration.", "Pre-populate Error");
                }
            }
        }

        /// <summary>
        /// Close is also the form's CancelButton, so pressing Escape runs the same handler.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
        }

        private void btnCaseTrack_Click(object sender, EventArgs e) { }

        /// <summary>
        /// Opens the offer selector modally for the case and the first selected row. The button is
        /// enabled only when exactly one row is selected and offers exist for it.
        /// </summary>
        private void btnOffer_Click(object sender, EventArgs e)
        {
            var onlineOffers = new OnlineOffersSelector(m_masterCase, GetSelectedProperty());
            onlineOffers.ShowDialog();
        }

        #endregion
    }
}
