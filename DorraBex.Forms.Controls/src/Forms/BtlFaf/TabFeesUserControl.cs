/*
 * Builds a fixed fee-payment panel on top of SubTabNamelessContainer: the constructor runs
 * InitializeComponent, which creates, positions and adds every control, and fills the public
 * fields. Other code then reads or toggles those fields. The fees-to-pay and fees-collected boxes
 * are disabled, so the user cannot type into them. The pay-now button, the manual-override button
 * and the override-code box all start hidden. OnLoadInitialisation does nothing here.
 */
namespace DorraBex.Forms.Controls.Forms.BtlFaf
{
    using System.Windows.Forms;

    using DorraBex.Offline.Forms.Shared;
    using DorraBex.Offline.Forms.TabControlLib;
    using DorraBex.Shared.Utilities;
    using DorraBex.Utilities;

    /// <summary>
    /// Fees
    /// </summary>
    public class TabFeesUserControl : SubTabNamelessContainer
    {
        #region Fields

        /// <summary>
        /// Fees Collected.
        /// </summary>
        public TextBox txtFeesCollected;

        /// <summary>
        /// Pay Now Button
        /// </summary>
        public BriterioButton btnFeesPayNow;

        /// <summary>
        /// Manual Override Button.
        /// </summary>
        public BriterioButton btnFeesManualOverride;

        /// <summary>
        /// Label is shown
        /// </summary>
        public Label lblFeesCollected;

        /// <summary>
        /// Fees to pay
        /// </summary>
        public TextBox txtFeesToPay;

        /// <summary>
        /// Label is for Fees
        /// </summary>
        public Label lblFeesToPay;

        /// <summary>
        /// Cardholder Question.
        /// </summary>
        public CardholderQuestion grpFeesCardholder;

        /// <summary>
        /// Label for Fees
        /// </summary>
        public Label lblFeesCardholder;

        /// <summary>
        /// Fees Override Code
        /// </summary>
        public TextBox txtFeesOverrideCode;

        /// <summary>
        /// Label of Fees override.
        /// </summary>
        public Label label109;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TabFeesUserControl" /> class.
        /// </summary>
        public TabFeesUserControl()
        {
            // Every public field stays null until this call returns, so nothing may touch them
            // earlier; it also blanks the inherited heading and subheading text.
            this.InitializeComponent();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// On Load Initialisation
        /// </summary>
        protected override void OnLoadInitialisation()
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Whether or not to release the current being on display.</param>
        protected override void Dispose(bool disposing)
        {
            // The disposing flag is true only for an explicit Dispose call, so managed components
            // are released then and not during finalization; the null check covers a container
            // that was never created.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // Runs last so the base class releases its own resources after this class's
            // components.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label109 = new System.Windows.Forms.Label();
            this.txtFeesCollected = new System.Windows.Forms.TextBox();
            this.btnFeesPayNow = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.btnFeesManualOverride = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.lblFeesCollected = new System.Windows.Forms.Label();
            this.txtFeesToPay = new System.Windows.Forms.TextBox();
            this.lblFeesToPay = new System.Windows.Forms.Label();
            this.grpFeesCardholder = new DorraBex.Offline.Forms.Shared.CardholderQuestion();
            this.lblFeesCardholder = new System.Windows.Forms.Label();
            this.txtFeesOverrideCode = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblHeading
            // 
            this.lblHeading.Text = "";
            // 
            // lblSubHeading
            // 
            this.lblSubHeading.Text = "";
            // 
            // label109
            // 
            this.label109.BackColor = System.Drawing.SystemColors.Window;
            this.label109.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label109.Location = new System.Drawing.Point(24, 14);
            this.label109.Name = "label109";
            this.label109.Size = new System.Drawing.Size(224, 16);
            this.label109.TabIndex = 1031;
            this.label109.Text = "PAYMENT METHOD";
            // 
            // txtFeesCollected
            // 
            this.txtFeesCollected.BackColor = System.Drawing.SystemColors.Control;
            this.txtFeesCollected.Enabled = false;
            this.txtFeesCollected.Location = new System.Drawing.Point(464, 113);
            this.txtFeesCollected.Name = "txtFeesCollected";
            this.txtFeesCollected.Size = new System.Drawing.Size(100, 20);
            this.txtFeesCollected.TabIndex = 1027;
            // 
            // btnFeesPayNow
            // 
            this.btnFeesPayNow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFeesPayNow.Location = new System.Drawing.Point(20, 306);
            this.btnFeesPayNow.Name = "btnFeesPayNow";
            this.btnFeesPayNow.Size = new System.Drawing.Size(253, 20);
            this.btnFeesPayNow.TabIndex = 1029;
            this.btnFeesPayNow.Text = "Pa&y Fee Now";
            this.btnFeesPayNow.UseVisualStyleBackColor = true;
            this.btnFeesPayNow.Visible = false;
            // 
            // btnFeesManualOverride
            // 
            this.btnFeesManualOverride.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFeesManualOverride.Location = new System.Drawing.Point(628, 11);
            this.btnFeesManualOverride.Name = "btnFeesManualOverride";
            this.btnFeesManualOverride.Size = new System.Drawing.Size(130, 20);
            this.btnFeesManualOverride.TabIndex = 1028;
            this.btnFeesManualOverride.Text = "&Manual Fee Override";
            this.btnFeesManualOverride.UseVisualStyleBackColor = true;
            this.btnFeesManualOverride.Visible = false;
            // 
            // lblFeesCollected
            // 
            this.lblFeesCollected.AutoSize = true;
            this.lblFeesCollected.Location = new System.Drawing.Point(378, 116);
            this.lblFeesCollected.Name = "lblFeesCollected";
            this.lblFeesCollected.Size = new System.Drawing.Size(77, 13);
            this.lblFeesCollected.TabIndex = 1026;
            this.lblFeesCollected.Text = "Fees Collected";
            // 
            // txtFeesToPay
            // 
            this.txtFeesToPay.BackColor = System.Drawing.SystemColors.Control;
            this.txtFeesToPay.Enabled = false;
            this.txtFeesToPay.Location = new System.Drawing.Point(259, 113);
            this.txtFeesToPay.Name = "txtFeesToPay";
            this.txtFeesToPay.Size = new System.Drawing.Size(100, 20);
            this.txtFeesToPay.TabIndex = 1025;
            // 
            // lblFeesToPay
            // 
            this.lblFeesToPay.AutoSize = true;
            this.lblFeesToPay.Location = new System.Drawing.Point(165, 116);
            this.lblFeesToPay.Name = "lblFeesToPay";
            this.lblFeesToPay.Size = new System.Drawing.Size(87, 13);
            this.lblFeesToPay.TabIndex = 1024;
            this.lblFeesToPay.Text = "Total fees to Pay";
            // 
            // grpFeesCardholder
            // 
            this.grpFeesCardholder.Applicant1Checked = false;
            this.grpFeesCardholder.Applicant2Checked = false;
            this.grpFeesCardholder.BackColor = System.Drawing.Color.Transparent;
            this.grpFeesCardholder.ControlText = "0";
            this.grpFeesCardholder.HaveApplicant2 = false;
            this.grpFeesCardholder.Location = new System.Drawing.Point(296, 159);
            this.grpFeesCardholder.Name = "grpFeesCardholder";
            this.grpFeesCardholder.NeitherChecked = false;
            this.grpFeesCardholder.Size = new System.Drawing.Size(240, 20);
            this.grpFeesCardholder.TabIndex = 1023;
            // 
            // lblFeesCardholder
            // 
            this.lblFeesCardholder.AutoSize = true;
            this.lblFeesCardholder.Location = new System.Drawing.Point(197, 161);
            this.lblFeesCardholder.Name = "lblFeesCardholder";
            this.lblFeesCardholder.Size = new System.Drawing.Size(87, 13);
            this.lblFeesCardholder.TabIndex = 1022;
            this.lblFeesCardholder.Text = "Is the Cardholder";
            // 
            // txtFeesOverrideCode
            // 
            this.txtFeesOverrideCode.BackColor = System.Drawing.SystemColors.Control;
            this.txtFeesOverrideCode.Enabled = false;
            this.txtFeesOverrideCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 4F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFeesOverrideCode.Location = new System.Drawing.Point(481, 116);
            this.txtFeesOverrideCode.Name = "txtFeesOverrideCode";
            this.txtFeesOverrideCode.Size = new System.Drawing.Size(49, 14);
            this.txtFeesOverrideCode.TabIndex = 1030;
            this.txtFeesOverrideCode.Visible = false;
            // 
            // TabFeesUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblFeesCardholder);
            this.Controls.Add(this.grpFeesCardholder);
            this.Controls.Add(this.lblFeesToPay);
            this.Controls.Add(this.txtFeesToPay);
            this.Controls.Add(this.lblFeesCollected);
            this.Controls.Add(this.btnFeesManualOverride);
            this.Controls.Add(this.btnFeesPayNow);
            this.Controls.Add(this.txtFeesCollected);
            this.Controls.Add(this.label109);
            this.Controls.Add(this.txtFeesOverrideCode);
            this.Name = "TabFeesUserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.txtFeesOverrideCode, 0);
            this.Controls.SetChildIndex(this.lblHeading, 0);
            this.Controls.SetChildIndex(this.lblSubHeading, 0);
            this.Controls.SetChildIndex(this.label109, 0);
            this.Controls.SetChildIndex(this.txtFeesCollected, 0);
            this.Controls.SetChildIndex(this.btnFeesPayNow, 0);
            this.Controls.SetChildIndex(this.btnFeesManualOverride, 0);
            this.Controls.SetChildIndex(this.lblFeesCollected, 0);
            this.Controls.SetChildIndex(this.txtFeesToPay, 0);
            this.Controls.SetChildIndex(this.lblFeesToPay, 0);
            this.Controls.SetChildIndex(this.grpFeesCardholder, 0);
            this.Controls.SetChildIndex(this.lblFeesCardholder, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code

        #endregion Methods
    }
}
