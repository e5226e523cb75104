/*
 * Builds a fixed-size panel that asks whether the applicants have outstanding credit card
 * balances. It collects whose card it is, the lender, the card number, the balance, the monthly
 * payments and whether the card will be repaid, plus a pager set by SetItems to 1 through 10
 * items. The constructor lays out the child controls first and then configures the pager. Nothing
 * raises ControlValidated until the host calls ListenToEvents, which funnels several child
 * controls into that one event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Forms.Controls.Financial
{
	public class CreditCards : SubTabNamelessContainer
	{
		#region WINFORMS_UI stuff

		private System.Windows.Forms.Label lblCreditCards;
		private System.Windows.Forms.Label lblWhoseCreditCard;
		private DorraBex.Offline.Forms.Shared.App1OrApp2Checkboxes app1OrApp2CheckboxesWhoseCreditCard;
		private DorraBex.Offline.Forms.Shared.OneOfXItems oneOfXItemsCreditCards;
		private System.Windows.Forms.TextBox txtCreditCardMonthlyPayments;
		private System.Windows.Forms.Label lblCreditCardMonthlyPayments;
		private System.Windows.Forms.TextBox txtCreditCardBalance;
		private System.Windows.Forms.Label lblCreditCardBalance;
		private System.Windows.Forms.Label lblCreditCardExample;
		private System.Windows.Forms.TextBox txtCreditCardLender;
		private System.Windows.Forms.Label lblCreditCardLender;
		private System.Windows.Forms.Label lblCreditCardRepaid;
		private DorraBex.Offline.Forms.Shared.YesNo yesNoCreditCardRepaid;
		private System.Windows.Forms.Label lblCreditCardNumber;
		private DorraBex.Offline.Forms.Shared.YesNo yesNoCreditCards;
		private System.Windows.Forms.TextBox txtCreditCardNumber;

		/// <summary>
		/// callback used to tell the UI we've changed something, does no validation here
		/// </summary>
		public event EventHandler ControlValidated;

		#endregion 

		public CreditCards()
		{
			InitializeComponent();
	
			// Has to run after InitializeComponent, because that is what creates
			// oneOfXItemsCreditCards; before it the field is still null.
			oneOfXItemsCreditCards.SetItems( "Credit Card", "Credit Cards", 1, 10 );
		}

		#region WINFORMS_UI stuff

		#region Custom Code - to be overwritten, discarded etc by the UI designer

		protected override void OnLoadInitialisation()
		{			
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// from the designer

			if( disposing )
				if(components != null)
					components.Dispose();

			base.Dispose( disposing );
		}

		#endregion

		#region Layout stuff - can be overwritten
			
		/// <summary>
		/// Each SetChildIndex(…, 0) call at the end moves that control to the front in turn, so
		/// txtCreditCardMonthlyPayments, set last, ends up frontmost.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblWhoseCreditCard = new System.Windows.Forms.Label();
			this.lblCreditCards = new System.Windows.Forms.Label();
			this.app1OrApp2CheckboxesWhoseCreditCard = new DorraBex.Offline.Forms.Shared.App1OrApp2Checkboxes();
			this.yesNoCreditCards = new DorraBex.Offline.Forms.Shared.YesNo();
			this.oneOfXItemsCreditCards = new DorraBex.Offline.Forms.Shared.OneOfXItems();
			this.txtCreditCardMonthlyPayments = new System.Windows.Forms.TextBox();
			this.lblCreditCardMonthlyPayments = new System.Windows.Forms.Label();
			this.txtCreditCardBalance = new System.Windows.Forms.TextBox();
			this.lblCreditCardBalance = new System.Windows.Forms.Label();
			this.lblCreditCardExample = new System.Windows.Forms.Label();
			this.txtCreditCardLender = new System.Windows.Forms.TextBox();
			this.lblCreditCardLender = new System.Windows.Forms.Label();
			this.lblCreditCardRepaid = new System.Windows.Forms.Label();
			this.yesNoCreditCardRepaid = new DorraBex.Offline.Forms.Shared.YesNo();
			this.lblCreditCardNumber = new System.Windows.Forms.Label();
			this.txtCreditCardNumber = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lblWhoseCreditCard
			// 
			this.lblWhoseCreditCard.Location = new System.Drawing.Point(16, 119);
			this.lblWhoseCreditCard.Name = "lblWhoseCreditCard";
			this.lblWhoseCreditCard.Size = new System.Drawing.Size(188, 16);
			this.lblWhoseCreditCard.TabIndex = 3;
			this.lblWhoseCreditCard.Text = "Whose credit card details are these?";
			// 
			// lblCreditCards
			// 
			this.lblCreditCards.Location = new System.Drawing.Point(16, 56);
			this.lblCreditCards.Name = "lblCreditCards";
			this.lblCreditCards.Size = new System.Drawing.Size(272, 16);
			this.lblCreditCards.TabIndex = 0;
			this.lblCreditCards.Text = "Do you have any outstanding Credit Card Balances?";
			// 
			// app1OrApp2CheckboxesWhoseCreditCard
			// 
			this.app1OrApp2CheckboxesWhoseCreditCard.Applicant1Checked = false;
			this.app1OrApp2CheckboxesWhoseCreditCard.Applicant2Checked = false;
			this.app1OrApp2CheckboxesWhoseCreditCard.BackColor = System.Drawing.SystemColors.Window;
			this.app1OrApp2CheckboxesWhoseCreditCard.ControlText = "0";
			this.app1OrApp2CheckboxesWhoseCreditCard.Location = new System.Drawing.Point(212, 117);
			this.app1OrApp2CheckboxesWhoseCreditCard.Name = "app1OrApp2CheckboxesWhoseCreditCard";
			this.app1OrApp2CheckboxesWhoseCreditCard.Size = new System.Drawing.Size(164, 20);
			this.app1OrApp2CheckboxesWhoseCreditCard.TabIndex = 4;
			// 
			// yesNoCreditCards
			// 
			this.yesNoCreditCards.BackColor = System.Drawing.SystemColors.Window;
			this.yesNoCreditCards.ControlText = "";
			this.yesNoCreditCards.Location = new System.Drawing.Point(290, 50);
			this.yesNoCreditCards.Name = "yesNoCreditCards";
			this.yesNoCreditCards.NoChecked = false;
			this.yesNoCreditCards.Size = new System.Drawing.Size(86, 24);
			this.yesNoCreditCards.TabIndex = 1;
			this.yesNoCreditCards.YesChecked = false;
			// 
			// oneOfXItemsCreditCards
			// 
			this.oneOfXItemsCreditCards.BackColor = System.Drawing.SystemColors.Window;
			this.oneOfXItemsCreditCards.innerCeiling = 10;
			this.oneOfXItemsCreditCards.Location = new System.Drawing.Point(30, 305);
			this.oneOfXItemsCreditCards.Name = "oneOfXItemsCreditCards";
			this.oneOfXItemsCreditCards.Setup = false;
			this.oneOfXItemsCreditCards.Size = new System.Drawing.Size(336, 24);
			this.oneOfXItemsCreditCards.SkipRefresh = false;
			this.oneOfXItemsCreditCards.TabIndex = 15;
			// 
			// txtCreditCardMonthlyPayments
			// 
			this.txtCreditCardMonthlyPayments.Location = new System.Drawing.Point(184, 240);
			this.txtCreditCardMonthlyPayments.MaxLength = 5;
			this.txtCreditCardMonthlyPayments.Name = "txtCreditCardMonthlyPayments";
			this.txtCreditCardMonthlyPayments.Size = new System.Drawing.Size(192, 20);
			this.txtCreditCardMonthlyPayments.TabIndex = 12;
			// 
			// lblCreditCardMonthlyPayments
			// 
			this.lblCreditCardMonthlyPayments.AutoSize = true;
			this.lblCreditCardMonthlyPayments.Location = new System.Drawing.Point(16, 240);
			this.lblCreditCardMonthlyPayments.Name = "lblCreditCardMonthlyPayments";
			this.lblCreditCardMonthlyPayments.Size = new System.Drawing.Size(93, 13);
			this.lblCreditCardMonthlyPayments.TabIndex = 11;
			this.lblCreditCardMonthlyPayments.Text = "Monthly Payments";
			// 
			// txtCreditCardBalance
			// 
			this.txtCreditCardBalance.Location = new System.Drawing.Point(184, 208);
			this.txtCreditCardBalance.MaxLength = 7;
			this.txtCreditCardBalance.Name = "txtCreditCardBalance";
			this.txtCreditCardBalance.Size = new System.Drawing.Size(192, 20);
			this.txtCreditCardBalance.TabIndex = 10;
			// 
			// lblCreditCardBalance
			// 
			this.lblCreditCardBalance.AutoSize = true;
			this.lblCreditCardBalance.Location = new System.Drawing.Point(16, 208);
			this.lblCreditCardBalance.Name = "lblCreditCardBalance";
			this.lblCreditCardBalance.Size = new System.Drawing.Size(106, 13);
			this.lblCreditCardBalance.TabIndex = 9;
			this.lblCreditCardBalance.Text = "Outstanding Balance";
			// 
			// lblCreditCardExample
			// 
			this.lblCreditCardExample.Location = new System.Drawing.Point(16, 81);
			this.lblCreditCardExample.Name = "lblCreditCardExample";
			this.lblCreditCardExample.Size = new System.Drawing.Size(376, 16);
			this.lblCreditCardExample.TabIndex = 2;
			this.lblCreditCardExample.Text = "For example Credit Cards, Store/Account Cards, or Mail Order (catalogue)";
			// 
			// txtCreditCardLender
			// 
			this.txtCreditCardLender.Location = new System.Drawing.Point(184, 149);
			this.txtCreditCardLender.MaxLength = 7;
			this.txtCreditCardLender.Name = "txtCreditCardLender";
			this.txtCreditCardLender.Size = new System.Drawing.Size(192, 20);
			this.txtCreditCardLender.TabIndex = 6;
			// 
			// lblCreditCardLender
			// 
			this.lblCreditCardLender.AutoSize = true;
			this.lblCreditCardLender.Location = new System.Drawing.Point(16, 149);
			this.lblCreditCardLender.Name = "lblCreditCardLender";
			this.lblCreditCardLender.Size = new System.Drawing.Size(71, 13);
			this.lblCreditCardLender.TabIndex = 5;
			this.lblCreditCardLender.Text = "Lender Name";
			// 
			// lblCreditCardRepaid
			// 
			this.lblCreditCardRepaid.Location = new System.Drawing.Point(16, 272);
			this.lblCreditCardRepaid.Name = "lblCreditCardRepaid";
			this.lblCreditCardRepaid.Size = new System.Drawing.Size(180, 32);
			this.lblCreditCardRepaid.TabIndex = 13;
			this.lblCreditCardRepaid.Text = "Is the Credit Card to be repaid prior to you taking out a mortgage?";
			// 
			// yesNoCreditCardRepaid
			// 
			this.yesNoCreditCardRepaid.BackColor = System.Drawing.SystemColors.Window;
			this.yesNoCreditCardRepaid.ControlText = "";
			this.yesNoCreditCardRepaid.Location = new System.Drawing.Point(288, 272);
			this.yesNoCreditCardRepaid.Name = "yesNoCreditCardRepaid";
			this.yesNoCreditCardRepaid.NoChecked = false;
			this.yesNoCreditCardRepaid.Size = new System.Drawing.Size(86, 24);
			this.yesNoCreditCardRepaid.TabIndex = 14;
			this.yesNoCreditCardRepaid.YesChecked = false;
			// 
			// lblCreditCardNumber
			// 
			this.lblCreditCardNumber.AutoSize = true;
			this.lblCreditCardNumber.Location = new System.Drawing.Point(16, 176);
			this.lblCreditCardNumber.Name = "lblCreditCardNumber";
			this.lblCreditCardNumber.Size = new System.Drawing.Size(99, 13);
			this.lblCreditCardNumber.TabIndex = 7;
			this.lblCreditCardNumber.Text = "Credit Card Number";
			// 
			// txtCreditCardNumber
			// 
			this.txtCreditCardNumber.Location = new System.Drawing.Point(184, 176);
			this.txtCreditCardNumber.MaxLength = 7;
			this.txtCreditCardNumber.Name = "txtCreditCardNumber";
			this.txtCreditCardNumber.Size = new System.Drawing.Size(192, 20);
			this.txtCreditCardNumber.TabIndex = 8;
			// 
			// CreditCards
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.txtCreditCardMonthlyPayments);
			this.Controls.Add(this.lblCreditCardMonthlyPayments);
			this.Controls.Add(this.txtCreditCardBalance);
			this.Controls.Add(this.lblCreditCardBalance);
			this.Controls.Add(this.oneOfXItemsCreditCards);
			this.Controls.Add(this.lblWhoseCreditCard);
			this.Controls.Add(this.lblCreditCards);
			this.Controls.Add(this.app1OrApp2CheckboxesWhoseCreditCard);
			this.Controls.Add(this.yesNoCreditCards);
			this.Controls.Add(this.lblCreditCardExample);
			this.Controls.Add(this.txtCreditCardLender);
			this.Controls.Add(this.lblCreditCardLender);
			this.Controls.Add(this.lblCreditCardRepaid);
			this.Controls.Add(this.yesNoCreditCardRepaid);
			this.Controls.Add(this.lblCreditCardNumber);
			this.Controls.Add(this.txtCreditCardNumber);
			this.Name = "CreditCards";
			this.Size = new System.Drawing.Size(760, 344);
			this.Title = "FINANCIAL DETAILS - OUTSTANDING CREDIT CARD BALANCES";
			this.Load += new System.EventHandler(this.CreditDetails_Load);
			this.Controls.SetChildIndex(this.txtCreditCardNumber, 0);
			this.Controls.SetChildIndex(this.lblCreditCardNumber, 0);
			this.Controls.SetChildIndex(this.yesNoCreditCardRepaid, 0);
			this.Controls.SetChildIndex(this.lblCreditCardRepaid, 0);
			this.Controls.SetChildIndex(this.lblCreditCardLender, 0);
			this.Controls.SetChildIndex(this.txtCreditCardLender, 0);
			this.Controls.SetChildIndex(this.lblCreditCardExample, 0);
			this.Controls.SetChildIndex(this.yesNoCreditCards, 0);
			this.Controls.SetChildIndex(this.app1OrApp2CheckboxesWhoseCreditCard, 0);
			this.Controls.SetChildIndex(this.lblCreditCards, 0);
			this.Controls.SetChildIndex(this.lblWhoseCreditCard, 0);
			this.Controls.SetChildIndex(this.oneOfXItemsCreditCards, 0);
			this.Controls.SetChildIndex(this.lblCreditCardBalance, 0);
			this.Controls.SetChildIndex(this.txtCreditCardBalance, 0);
			this.Controls.SetChildIndex(this.lblCreditCardMonthlyPayments, 0);
			this.Controls.SetChildIndex(this.txtCreditCardMonthlyPayments, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void CreditDetails_Load(object sender, System.EventArgs e)
		{
		}

		#endregion

		#region Additional functions

		/// <summary>
		/// Calling this twice subscribes twice, so each change would raise ControlValidated twice.
		/// The text boxes and the repaid question report through Validated, which fires once focus
		/// leaves and validation succeeds; the pager reports on Leave.
		/// </summary>
		public void ListenToEvents()
		{
			this.txtCreditCardBalance.Validated							+= new System.EventHandler(this.ccControlChange);
			this.txtCreditCardMonthlyPayments.Validated					+= new System.EventHandler(this.ccControlChange);			
			this.yesNoCreditCardRepaid.Validated						+= new System.EventHandler(this.ccControlChange);
			this.oneOfXItemsCreditCards.Leave							+= new System.EventHandler(this.ccControlChange);
			this.yesNoCreditCards.YesClicked	+= new YesNo.Clicked(ccYesNoCreditCards_Clicked);
			this.yesNoCreditCards.NoClicked		+= new YesNo.Clicked(ccYesNoCreditCards_Clicked);				
		}
	
		private void ccControlChange( object sender, System.EventArgs e )
		{
			// Re-raises the event with this panel as sender and empty arguments, so listeners
			// cannot tell which child changed; the null check covers the case where nothing has
			// subscribed.
			if( ControlValidated != null )
				ControlValidated( this, EventArgs.Empty );			
		}

		/// <summary>
		/// Takes no arguments to match the YesNo.Clicked delegate, so the yes and no clicks share
		/// this handler.
		/// </summary>
		private void ccYesNoCreditCards_Clicked()
		{
			// tells others about a change
			if( ControlValidated != null )
				ControlValidated( this, EventArgs.Empty );		
		}
		#endregion
		#endregion
	}
}
