/*
 * A Windows Forms tab panel built on SubTabNamelessContainer lays out an incentives section: a
 * bold heading, a yes/no question, a multiline details box and a cash amount box. The constructor
 * calls InitializeComponent, which creates every control as a public field and sets the base
 * headings and titles to empty text. The heading, amount box and yes/no control start visible,
 * while the question label, the details pair and the amount label start hidden, and nothing here
 * shows them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DorraBex.Offline.Forms.Shared;


namespace DorraBex.Forms.Controls.Forms.Dip
{
	public class TabIncentivesUserControl : SubTabNamelessContainer
	{
        /// <summary>
        /// MaxLength 7 caps the amount at seven characters, for example 9999999.
        /// </summary>
        public System.Windows.Forms.TextBox tbIncentivesAmount;
        public System.Windows.Forms.Label lblHeadingIncentives;
        /// <summary>
        /// Starts hidden even though its text box tbIncentivesAmount starts visible.
        /// </summary>
        public System.Windows.Forms.Label lblIncentivesAmount;
        /// <summary>
        /// Holds up to 180 characters over several lines and starts hidden, like its label.
        /// </summary>
        public System.Windows.Forms.TextBox tbPropertyDiscountDetails;
        public System.Windows.Forms.Label lblPropertyDiscountDetails;
        /// <summary>
        /// Both YesChecked and NoChecked start false, so a new form has no answer until the user
        /// picks one.
        /// </summary>
        public YesNo yesNoPropertyCustomerReceiveDiscounts;
        /// <summary>
        /// Starts hidden while the yes/no control beside it starts visible.
        /// </summary>
        public System.Windows.Forms.Label lblPropertyCustomerReceiveDiscounts;

		/// <summary>
		/// Every control field stays null until InitializeComponent runs here.
		/// </summary>
		public TabIncentivesUserControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

        #region Class Overrides

        /// <summary>
        /// Left empty so that loading this tab adds no setup beyond the designer layout.
        /// </summary>
        protected override void OnLoadInitialisation()
        {
        }
        #endregion Class Overrides
        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, managed objects are left alone and only the base cleanup
            // runs.
            if(disposing)
            {
                // The components field may be null when no designer components were created, so it
                // is checked first.
                if(components != null)
                {
                    components.Dispose();
                }
            }
            // Runs last so the base class cleans up after this class's components.
            base.Dispose(disposing);
        }

        #endregion

		#region Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tbIncentivesAmount = new System.Windows.Forms.TextBox();
            this.lblHeadingIncentives = new System.Windows.Forms.Label();
            this.lblIncentivesAmount = new System.Windows.Forms.Label();
            this.tbPropertyDiscountDetails = new System.Windows.Forms.TextBox();
            this.lblPropertyDiscountDetails = new System.Windows.Forms.Label();
            this.yesNoPropertyCustomerReceiveDiscounts = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblPropertyCustomerReceiveDiscounts = new System.Windows.Forms.Label();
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
            // tbIncentivesAmount
            // 
            this.tbIncentivesAmount.Location = new System.Drawing.Point(176, 88);
            this.tbIncentivesAmount.MaxLength = 7;
            this.tbIncentivesAmount.Name = "tbIncentivesAmount";
            this.tbIncentivesAmount.Size = new System.Drawing.Size(192, 20);
            this.tbIncentivesAmount.TabIndex = 1016;
            // 
            // lblHeadingIncentives
            // 
            this.lblHeadingIncentives.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblHeadingIncentives.Location = new System.Drawing.Point(22, 14);
            this.lblHeadingIncentives.Name = "lblHeadingIncentives";
            this.lblHeadingIncentives.Size = new System.Drawing.Size(722, 16);
            this.lblHeadingIncentives.TabIndex = 1015;
            this.lblHeadingIncentives.Text = "PROPERTY BUILDING INCENTIVES";
            // 
            // lblIncentivesAmount
            // 
            this.lblIncentivesAmount.BackColor = System.Drawing.SystemColors.Window;
            this.lblIncentivesAmount.Location = new System.Drawing.Point(24, 90);
            this.lblIncentivesAmount.Name = "lblIncentivesAmount";
            this.lblIncentivesAmount.Size = new System.Drawing.Size(208, 16);
            this.lblIncentivesAmount.TabIndex = 1014;
            this.lblIncentivesAmount.Text = "Cash Incentive Amount";
            this.lblIncentivesAmount.Visible = false;
            // 
            // tbPropertyDiscountDetails
            // 
            this.tbPropertyDiscountDetails.Location = new System.Drawing.Point(176, 122);
            this.tbPropertyDiscountDetails.MaxLength = 180;
            this.tbPropertyDiscountDetails.Multiline = true;
            this.tbPropertyDiscountDetails.Name = "tbPropertyDiscountDetails";
            this.tbPropertyDiscountDetails.Size = new System.Drawing.Size(192, 50);
            this.tbPropertyDiscountDetails.TabIndex = 1010;
            this.tbPropertyDiscountDetails.Visible = false;
            // 
            // lblPropertyDiscountDetails
            // 
            this.lblPropertyDiscountDetails.BackColor = System.Drawing.SystemColors.Window;
            this.lblPropertyDiscountDetails.Location = new System.Drawing.Point(24, 122);
            this.lblPropertyDiscountDetails.Name = "lblPropertyDiscountDetails";
            this.lblPropertyDiscountDetails.Size = new System.Drawing.Size(142, 50);
            this.lblPropertyDiscountDetails.TabIndex = 1012;
            this.lblPropertyDiscountDetails.Text = "Please itemise any cash and non-cash incentives, including value";
            this.lblPropertyDiscountDetails.Visible = false;
            // 
            // yesNoPropertyCustomerReceiveDiscounts
            // 
            this.yesNoPropertyCustomerReceiveDiscounts.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoPropertyCustomerReceiveDiscounts.ControlText = "";
            this.yesNoPropertyCustomerReceiveDiscounts.Location = new System.Drawing.Point(272, 48);
            this.yesNoPropertyCustomerReceiveDiscounts.Name = "yesNoPropertyCustomerReceiveDiscounts";
            this.yesNoPropertyCustomerReceiveDiscounts.NoChecked = false;
            this.yesNoPropertyCustomerReceiveDiscounts.Size = new System.Drawing.Size(96, 24);
            this.yesNoPropertyCustomerReceiveDiscounts.TabIndex = 1009;
            this.yesNoPropertyCustomerReceiveDiscounts.YesChecked = false;
            // 
            // lblPropertyCustomerReceiveDiscounts
            // 
            this.lblPropertyCustomerReceiveDiscounts.BackColor = System.Drawing.SystemColors.Window;
            this.lblPropertyCustomerReceiveDiscounts.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblPropertyCustomerReceiveDiscounts.Location = new System.Drawing.Point(24, 48);
            this.lblPropertyCustomerReceiveDiscounts.Name = "lblPropertyCustomerReceiveDiscounts";
            this.lblPropertyCustomerReceiveDiscounts.Size = new System.Drawing.Size(226, 28);
            this.lblPropertyCustomerReceiveDiscounts.TabIndex = 1011;
            this.lblPropertyCustomerReceiveDiscounts.Text = "Will your customer receive any cash or non-cash incentives as part of this purcha" +
                "se?";
            this.lblPropertyCustomerReceiveDiscounts.Visible = false;
            // 
            // TabIncentivesUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblPropertyCustomerReceiveDiscounts);
            this.Controls.Add(this.yesNoPropertyCustomerReceiveDiscounts);
            this.Controls.Add(this.lblPropertyDiscountDetails);
            this.Controls.Add(this.tbPropertyDiscountDetails);
            this.Controls.Add(this.lblHeadingIncentives);
            this.Controls.Add(this.tbIncentivesAmount);
            this.Controls.Add(this.lblIncentivesAmount);
            this.Name = "TabIncentivesUserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.lblIncentivesAmount, 0);
            this.Controls.SetChildIndex(this.lblHeading, 0);
            this.Controls.SetChildIndex(this.lblSubHeading, 0);
            this.Controls.SetChildIndex(this.tbIncentivesAmount, 0);
            this.Controls.SetChildIndex(this.lblHeadingIncentives, 0);
            this.Controls.SetChildIndex(this.tbPropertyDiscountDetails, 0);
            this.Controls.SetChildIndex(this.lblPropertyDiscountDetails, 0);
            this.Controls.SetChildIndex(this.yesNoPropertyCustomerReceiveDiscounts, 0);
            this.Controls.SetChildIndex(this.lblPropertyCustomerReceiveDiscounts, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion
	}
}
