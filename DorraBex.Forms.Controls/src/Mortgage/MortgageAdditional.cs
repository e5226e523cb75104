using System;
using System.Windows.Forms;
using DorraBex.Client.Utilities;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Forms.Controls.Mortgage
{
    /// <summary>
    /// The right-hand column of the FAF mortgage tab: shared ownership, additional borrowing, the
    /// right to buy discount and whether an application has been declined before.
    /// </summary>
    public class MortgageAdditional : UserControl, INamelessContainer
    {
        public NamelessFlowLayoutPanel pnlMortgageAdditional;
        public SharedOwnership sharedOwnership;
        public AdditionalBorrowing additionalBorrowing1;
        public NamelessPanel pnlRTBDiscount;
        public Label lblRTBDiscount;
        public TextBox txtRTBDiscount;
        public NamelessPanel pnlAppDeclined;
        public Label lblAppDeclined;
        public YesNo yesNoAppDeclined;

        public event EventHandler AppDeclinedYesClicked;
        public event EventHandler AppDeclinedNoClicked;

        public MortgageAdditional()
        {
            InitializeComponent();

            yesNoAppDeclined.YesClicked += delegate
            {
                if (AppDeclinedYesClicked != null)
                    AppDeclinedYesClicked(this, EventArgs.Empty);
            };
            yesNoAppDeclined.NoClicked += delegate
            {
                if (AppDeclinedNoClicked != null)
                    AppDeclinedNoClicked(this, EventArgs.Empty);
            };
        }

        private void InitializeComponent()
        {
            this.pnlMortgageAdditional = new NamelessFlowLayoutPanel();
            this.sharedOwnership = new SharedOwnership();
            this.additionalBorrowing1 = new AdditionalBorrowing();
            this.pnlRTBDiscount = new NamelessPanel();
            this.lblRTBDiscount = new Label();
            this.txtRTBDiscount = new TextBox();
            this.pnlAppDeclined = new NamelessPanel();
            this.lblAppDeclined = new Label();
            this.yesNoAppDeclined = new YesNo();
            this.pnlMortgageAdditional.SuspendLayout();
            this.pnlRTBDiscount.SuspendLayout();
            this.pnlAppDeclined.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMortgageAdditional
            // 
            this.pnlMortgageAdditional.Controls.Add(this.sharedOwnership);
            this.pnlMortgageAdditional.Controls.Add(this.additionalBorrowing1);
            this.pnlMortgageAdditional.Controls.Add(this.pnlRTBDiscount);
            this.pnlMortgageAdditional.Controls.Add(this.pnlAppDeclined);
            this.pnlMortgageAdditional.Dock = DockStyle.Fill;
            this.pnlMortgageAdditional.FlowDirection = FlowDirection.TopDown;
            this.pnlMortgageAdditional.WrapContents = false;
            this.pnlMortgageAdditional.Margin = new Padding(0);
            this.pnlMortgageAdditional.Name = "pnlMortgageAdditional";
            this.pnlMortgageAdditional.TabIndex = 0;
            // 
            // sharedOwnership
            // 
            this.sharedOwnership.BackColor = System.Drawing.SystemColors.Window;
            this.sharedOwnership.Margin = new Padding(0, 0, 0, 15);
            this.sharedOwnership.Name = "sharedOwnership";
            this.sharedOwnership.Size = new System.Drawing.Size(345, 130);
            this.sharedOwnership.TabIndex = 1;
            // 
            // additionalBorrowing1
            // 
            this.additionalBorrowing1.BackColor = System.Drawing.SystemColors.Window;
            this.additionalBorrowing1.Margin = new Padding(0, 0, 0, 15);
            this.additionalBorrowing1.Name = "additionalBorrowing1";
            this.additionalBorrowing1.Size = new System.Drawing.Size(345, 170);
            this.additionalBorrowing1.TabIndex = 2;
            // 
            // pnlRTBDiscount
            // 
            this.pnlRTBDiscount.Controls.Add(this.lblRTBDiscount);
            this.pnlRTBDiscount.Controls.Add(this.txtRTBDiscount);
            this.pnlRTBDiscount.Margin = new Padding(0);
            this.pnlRTBDiscount.Name = "pnlRTBDiscount";
            this.pnlRTBDiscount.Size = new System.Drawing.Size(345, 28);
            this.pnlRTBDiscount.TabIndex = 3;
            this.pnlRTBDiscount.Visible = false;
            // 
            // lblRTBDiscount
            // 
            this.lblRTBDiscount.Location = new System.Drawing.Point(0, 0);
            this.lblRTBDiscount.Name = "lblRTBDiscount";
            this.lblRTBDiscount.Size = new System.Drawing.Size(168, 28);
            this.lblRTBDiscount.Text = "Discounted Purchase Price";
            this.lblRTBDiscount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtRTBDiscount
            // 
            this.txtRTBDiscount.Location = new System.Drawing.Point(168, 4);
            this.txtRTBDiscount.MaxLength = 7;
            this.txtRTBDiscount.Name = "txtRTBDiscount";
            this.txtRTBDiscount.Size = new System.Drawing.Size(150, 20);
            this.txtRTBDiscount.TabIndex = 1;
            // 
            // pnlAppDeclined
            // 
            this.pnlAppDeclined.Controls.Add(this.lblAppDeclined);
            this.pnlAppDeclined.Controls.Add(this.yesNoAppDeclined);
            this.pnlAppDeclined.Margin = new Padding(0);
            this.pnlAppDeclined.Name = "pnlAppDeclined";
            this.pnlAppDeclined.Size = new System.Drawing.Size(345, 42);
            this.pnlAppDeclined.TabIndex = 4;
            // 
            // lblAppDeclined
            // 
            this.lblAppDeclined.Location = new System.Drawing.Point(0, 0);
            this.lblAppDeclined.Name = "lblAppDeclined";
            this.lblAppDeclined.Size = new System.Drawing.Size(168, 42);
            this.lblAppDeclined.Text = "Has any applicant had a mortgage application declined?";
            this.lblAppDeclined.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // yesNoAppDeclined
            // 
            this.yesNoAppDeclined.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoAppDeclined.Location = new System.Drawing.Point(168, 9);
            this.yesNoAppDeclined.Name = "yesNoAppDeclined";
            this.yesNoAppDeclined.Size = new System.Drawing.Size(96, 24);
            this.yesNoAppDeclined.TabIndex = 1;
            // 
            // MortgageAdditional
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.pnlMortgageAdditional);
            this.Name = "MortgageAdditional";
            this.Size = new System.Drawing.Size(345, 643);
            this.pnlAppDeclined.ResumeLayout(false);
            this.pnlRTBDiscount.ResumeLayout(false);
            this.pnlRTBDiscount.PerformLayout();
            this.pnlMortgageAdditional.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
