/*
 * Builds a Windows Forms panel for entering a past employment: status, start and end dates,
 * employer name, industry, occupation, employment type and job title, with a pager beneath them.
 * The heading comes from the inherited Title property, and all controls sit at fixed pixel
 * positions. The constructor first creates every control, then sets the pager's range. Each
 * SetChildIndex call moves its control to the front, so the pager, moved last, ends on top of the
 * z-order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Registration;
using DorraBex.Utilities;

namespace DorraBex.Forms.Controls.Employment
{
    /// <summary>
    /// Summary description for EmploymentHistory.
    /// </summary>
    public class EmploymentHistory : DorraBex.Forms.Controls.SubTabNamelessContainer
    {

        /// <summary>
        /// Start and end dates use the shared DateFields control rather than DateTimePicker, and
        /// both are given TabIndex 1033.
        /// </summary>
        private DorraBex.Offline.Forms.Shared.DateFields dfDateEmploymentStartedHis;
        /// <summary>
        /// The four combo boxes use DropDownList style, so the user can only pick listed items and
        /// cannot type free text.
        /// </summary>
        private System.Windows.Forms.Label lblEmploymentTypeHis;
        private System.Windows.Forms.ComboBox cmbEmploymentTypeHis;
        private System.Windows.Forms.Label lblDateEmploymentStartedHis;
        private System.Windows.Forms.Label lblOccupationTypeHis;
        private System.Windows.Forms.ComboBox cmbOccupationTypeHis;
        private System.Windows.Forms.Label lblIndustryTypeHis;
        private System.Windows.Forms.ComboBox cmbIndustryTypeHis;
        /// <summary>
        /// Employer name and job title each accept at most 30 characters.
        /// </summary>
        private System.Windows.Forms.TextBox tbEmployerNameHis;
        private System.Windows.Forms.Label lblEmployerTradingNameHis;
        private System.Windows.Forms.Label lblEmploymentStatusHis;
        private System.Windows.Forms.ComboBox cmbEmploymentStatusHis;
        private System.Windows.Forms.Label lblJobTitleHis;
        private System.Windows.Forms.TextBox txtJobTitleHis;
        private DorraBex.Offline.Forms.Shared.DateFields dfDateEmploymentEndedHis;
        private System.Windows.Forms.Label lblDateEmploymentEndedHis;
        /// <summary>
        /// Pager that moves between the stored past employments; the other fields on this panel
        /// show the employment it has selected.
        /// </summary>
        private DorraBex.Offline.Forms.Shared.OneOfXItems oneOfXItemsEmpHistory;

        public EmploymentHistory()
        {
            // Must run first, because it creates oneOfXItemsEmpHistory; calling SetItems before it
            // would hit a null reference.
            InitializeComponent();

            // Sets the pager to cover between 1 and 10 employments, which matches the designer
            // value innerCeiling = 10; change both together if the ceiling moves.
            oneOfXItemsEmpHistory.SetItems("Employment", "Employments", 1, 10);
        }

        /// <summary>
        /// Left empty on purpose, so this panel adds no load-time set-up of its own on top of the
        /// base container.
        /// </summary>
        protected override void OnLoadInitialisation()
        {
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only components is released here; child controls added to Controls are disposed by
            // the base class.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs whether or not disposing is true, so the base class always gets to release its
            // own resources.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dfDateEmploymentStartedHis = new DorraBex.Offline.Forms.Shared.DateFields();
            this.lblEmploymentTypeHis = new System.Windows.Forms.Label();
            this.cmbEmploymentTypeHis = new System.Windows.Forms.ComboBox();
            this.lblDateEmploymentStartedHis = new System.Windows.Forms.Label();
            this.lblOccupationTypeHis = new System.Windows.Forms.Label();
            this.cmbOccupationTypeHis = new System.Windows.Forms.ComboBox();
            this.lblIndustryTypeHis = new System.Windows.Forms.Label();
            this.cmbIndustryTypeHis = new System.Windows.Forms.ComboBox();
            this.tbEmployerNameHis = new System.Windows.Forms.TextBox();
            this.lblEmployerTradingNameHis = new System.Windows.Forms.Label();
            this.lblEmploymentStatusHis = new System.Windows.Forms.Label();
            this.cmbEmploymentStatusHis = new System.Windows.Forms.ComboBox();
            this.oneOfXItemsEmpHistory = new DorraBex.Offline.Forms.Shared.OneOfXItems();
            this.txtJobTitleHis = new System.Windows.Forms.TextBox();
            this.lblJobTitleHis = new System.Windows.Forms.Label();
            this.dfDateEmploymentEndedHis = new DorraBex.Offline.Forms.Shared.DateFields();
            this.lblDateEmploymentEndedHis = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // dfDateEmploymentStartedHis
            // 
            this.dfDateEmploymentStartedHis.BackColor = System.Drawing.SystemColors.Window;
            this.dfDateEmploymentStartedHis.ControlText = "";
            this.dfDateEmploymentStartedHis.Location = new System.Drawing.Point(182, 80);
            this.dfDateEmploymentStartedHis.Name = "dfDateEmploymentStartedHis";
            this.dfDateEmploymentStartedHis.Size = new System.Drawing.Size(188, 20);
            this.dfDateEmploymentStartedHis.TabIndex = 1033;
            // 
            // lblEmploymentTypeHis
            // 
            this.lblEmploymentTypeHis.Location = new System.Drawing.Point(16, 240);
            this.lblEmploymentTypeHis.Name = "lblEmploymentTypeHis";
            this.lblEmploymentTypeHis.Size = new System.Drawing.Size(102, 16);
            this.lblEmploymentTypeHis.TabIndex = 1040;
            this.lblEmploymentTypeHis.Text = "Employment Type";
            // 
            // cmbEmploymentTypeHis
            // 
            this.cmbEmploymentTypeHis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEmploymentTypeHis.Location = new System.Drawing.Point(136, 240);
            this.cmbEmploymentTypeHis.Name = "cmbEmploymentTypeHis";
            this.cmbEmploymentTypeHis.Size = new System.Drawing.Size(234, 21);
            this.cmbEmploymentTypeHis.TabIndex = 1034;
            // 
            // lblDateEmploymentStartedHis
            // 
            this.lblDateEmploymentStartedHis.Location = new System.Drawing.Point(16, 80);
            this.lblDateEmploymentStartedHis.Name = "lblDateEmploymentStartedHis";
            this.lblDateEmploymentStartedHis.Size = new System.Drawing.Size(102, 16);
            this.lblDateEmploymentStartedHis.TabIndex = 1039;
            this.lblDateEmploymentStartedHis.Text = "Date Started";
            // 
            // lblOccupationTypeHis
            // 
            this.lblOccupationTypeHis.Location = new System.Drawing.Point(16, 208);
            this.lblOccupationTypeHis.Name = "lblOccupationTypeHis";
            this.lblOccupationTypeHis.Size = new System.Drawing.Size(102, 16);
            this.lblOccupationTypeHis.TabIndex = 1038;
            this.lblOccupationTypeHis.Text = "Occupation Type";
            // 
            // cmbOccupationTypeHis
            // 
            this.cmbOccupationTypeHis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOccupationTypeHis.Location = new System.Drawing.Point(136, 208);
            this.cmbOccupationTypeHis.Name = "cmbOccupationTypeHis";
            this.cmbOccupationTypeHis.Size = new System.Drawing.Size(234, 21);
            this.cmbOccupationTypeHis.TabIndex = 1032;
            // 
            // lblIndustryTypeHis
            // 
            this.lblIndustryTypeHis.Location = new System.Drawing.Point(16, 176);
            this.lblIndustryTypeHis.Name = "lblIndustryTypeHis";
            this.lblIndustryTypeHis.Size = new System.Drawing.Size(102, 16);
            this.lblIndustryTypeHis.TabIndex = 1037;
            this.lblIndustryTypeHis.Text = "Industry Type";
            // 
            // cmbIndustryTypeHis
            // 
            this.cmbIndustryTypeHis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIndustryTypeHis.Location = new System.Drawing.Point(136, 176);
            this.cmbIndustryTypeHis.Name = "cmbIndustryTypeHis";
            this.cmbIndustryTypeHis.Size = new System.Drawing.Size(234, 21);
            this.cmbIndustryTypeHis.TabIndex = 1031;
            // 
            // tbEmployerNameHis
            // 
            this.tbEmployerNameHis.Location = new System.Drawing.Point(136, 144);
            this.tbEmployerNameHis.MaxLength = 30;
            this.tbEmployerNameHis.Name = "tbEmployerNameHis";
            this.tbEmployerNameHis.Size = new System.Drawing.Size(234, 20);
            this.tbEmployerNameHis.TabIndex = 1030;
            // 
            // lblEmployerTradingNameHis
            // 
            this.lblEmployerTradingNameHis.Location = new System.Drawing.Point(16, 136);
            this.lblEmployerTradingNameHis.Name = "lblEmployerTradingNameHis";
            this.lblEmployerTradingNameHis.Size = new System.Drawing.Size(98, 28);
            this.lblEmployerTradingNameHis.TabIndex = 1036;
            this.lblEmployerTradingNameHis.Text = "Employer / Trading Name";
            // 
            // lblEmploymentStatusHis
            // 
            this.lblEmploymentStatusHis.Location = new System.Drawing.Point(16, 48);
            this.lblEmploymentStatusHis.Name = "lblEmploymentStatusHis";
            this.lblEmploymentStatusHis.Size = new System.Drawing.Size(102, 16);
            this.lblEmploymentStatusHis.TabIndex = 1035;
            this.lblEmploymentStatusHis.Text = "Employment Status";
            // 
            // cmbEmploymentStatusHis
            // 
            this.cmbEmploymentStatusHis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEmploymentStatusHis.Location = new System.Drawing.Point(136, 48);
            this.cmbEmploymentStatusHis.Name = "cmbEmploymentStatusHis";
            this.cmbEmploymentStatusHis.Size = new System.Drawing.Size(234, 21);
            this.cmbEmploymentStatusHis.TabIndex = 1029;
            // 
            // oneOfXItemsEmpHistory
            // 
            this.oneOfXItemsEmpHistory.BackColor = System.Drawing.SystemColors.Window;
            this.oneOfXItemsEmpHistory.innerCeiling = 10;
            this.oneOfXItemsEmpHistory.Location = new System.Drawing.Point(28, 301);
            this.oneOfXItemsEmpHistory.Name = "oneOfXItemsEmpHistory";
            this.oneOfXItemsEmpHistory.Setup = false;
            this.oneOfXItemsEmpHistory.Size = new System.Drawing.Size(336, 24);
            this.oneOfXItemsEmpHistory.SkipRefresh = false;
            this.oneOfXItemsEmpHistory.TabIndex = 1041;
            // 
            // txtJobTitleHis
            // 
            this.txtJobTitleHis.Location = new System.Drawing.Point(136, 272);
            this.txtJobTitleHis.MaxLength = 30;
            this.txtJobTitleHis.Name = "txtJobTitleHis";
            this.txtJobTitleHis.Size = new System.Drawing.Size(234, 20);
            this.txtJobTitleHis.TabIndex = 1030;
            // 
            // lblJobTitleHis
            // 
            this.lblJobTitleHis.Location = new System.Drawing.Point(16, 272);
            this.lblJobTitleHis.Name = "lblJobTitleHis";
            this.lblJobTitleHis.Size = new System.Drawing.Size(98, 16);
            this.lblJobTitleHis.TabIndex = 1036;
            this.lblJobTitleHis.Text = "Job Title";
            // 
            // dfDateEmploymentEndedHis
            // 
            this.dfDateEmploymentEndedHis.BackColor = System.Drawing.SystemColors.Window;
            this.dfDateEmploymentEndedHis.ControlText = "";
            this.dfDateEmploymentEndedHis.Location = new System.Drawing.Point(182, 112);
            this.dfDateEmploymentEndedHis.Name = "dfDateEmploymentEndedHis";
            this.dfDateEmploymentEndedHis.Size = new System.Drawing.Size(188, 20);
            this.dfDateEmploymentEndedHis.TabIndex = 1033;
            // 
            // lblDateEmploymentEndedHis
            // 
            this.lblDateEmploymentEndedHis.Location = new System.Drawing.Point(16, 112);
            this.lblDateEmploymentEndedHis.Name = "lblDateEmploymentEndedHis";
            this.lblDateEmploymentEndedHis.Size = new System.Drawing.Size(102, 16);
            this.lblDateEmploymentEndedHis.TabIndex = 1039;
            this.lblDateEmploymentEndedHis.Text = "Date Ended";
            // 
            // EmploymentHistory
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.oneOfXItemsEmpHistory);
            this.Controls.Add(this.dfDateEmploymentStartedHis);
            this.Controls.Add(this.lblEmploymentTypeHis);
            this.Controls.Add(this.cmbEmploymentTypeHis);
            this.Controls.Add(this.lblDateEmploymentStartedHis);
            this.Controls.Add(this.lblOccupationTypeHis);
            this.Controls.Add(this.cmbOccupationTypeHis);
            this.Controls.Add(this.lblIndustryTypeHis);
            this.Controls.Add(this.cmbIndustryTypeHis);
            this.Controls.Add(this.tbEmployerNameHis);
            this.Controls.Add(this.lblEmployerTradingNameHis);
            this.Controls.Add(this.lblEmploymentStatusHis);
            this.Controls.Add(this.cmbEmploymentStatusHis);
            this.Controls.Add(this.txtJobTitleHis);
            this.Controls.Add(this.lblJobTitleHis);
            this.Controls.Add(this.dfDateEmploymentEndedHis);
            this.Controls.Add(this.lblDateEmploymentEndedHis);
            this.Name = "EmploymentHistory";
            this.SubTitle = "";
            this.Title = "EMPLOYMENT DETAILS – EMPLOYMENT HISTORY";
            this.Controls.SetChildIndex(this.lblDateEmploymentEndedHis, 0);
            this.Controls.SetChildIndex(this.dfDateEmploymentEndedHis, 0);
            this.Controls.SetChildIndex(this.lblJobTitleHis, 0);
            this.Controls.SetChildIndex(this.txtJobTitleHis, 0);
            this.Controls.SetChildIndex(this.cmbEmploymentStatusHis, 0);
            this.Controls.SetChildIndex(this.lblEmploymentStatusHis, 0);
            this.Controls.SetChildIndex(this.lblEmployerTradingNameHis, 0);
            this.Controls.SetChildIndex(this.tbEmployerNameHis, 0);
            this.Controls.SetChildIndex(this.cmbIndustryTypeHis, 0);
            this.Controls.SetChildIndex(this.lblIndustryTypeHis, 0);
            this.Controls.SetChildIndex(this.cmbOccupationTypeHis, 0);
            this.Controls.SetChildIndex(this.lblOccupationTypeHis, 0);
            this.Controls.SetChildIndex(this.lblDateEmploymentStartedHis, 0);
            this.Controls.SetChildIndex(this.cmbEmploymentTypeHis, 0);
            this.Controls.SetChildIndex(this.lblEmploymentTypeHis, 0);
            this.Controls.SetChildIndex(this.dfDateEmploymentStartedHis, 0);
            this.Controls.SetChildIndex(this.oneOfXItemsEmpHistory, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
