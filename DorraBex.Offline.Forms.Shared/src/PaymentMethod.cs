using System;
using System.Drawing;
using System.Windows.Forms;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Forms.Shared
{

	/// <summary>
	/// A form component for the payment methods, represented by radiobuttons.  This component can be used on any forms
	/// where the payment methods are shown;
	/// <ul>
	/// <li>Impaired Premium</li>
	/// <li>Optional Enhancement</li> 
	/// </ul>
	/// </summary>
	public class PaymentMethod : System.Windows.Forms.UserControl, IRadioControl, ITextControl
	{
		public RadioButton rbNA;
		public RadioButton rbPaySeparately;
		public RadioButton rbAddToLoan;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PaymentMethod()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.rbNA = new System.Windows.Forms.RadioButton();
			this.rbPaySeparately = new System.Windows.Forms.RadioButton();
			this.rbAddToLoan = new System.Windows.Forms.RadioButton();
			
			this.SuspendLayout();

			// initialise controls
			this.rbNA.BackColor = System.Drawing.SystemColors.Window;
			this.rbNA.Location = new System.Drawing.Point(232,1);
			this.rbNA.Name = "rbNA";
			this.rbNA.Size = new System.Drawing.Size(96,20);
			this.rbNA.TabIndex = 7;
			this.rbNA.Text = "Not applicable";
			this.rbNA.UseVisualStyleBackColor = false;
			
			this.rbPaySeparately.BackColor = System.Drawing.SystemColors.Window;
			this.rbPaySeparately.Location = new System.Drawing.Point(112,1);
			this.rbPaySeparately.Name = "rbPaySeparately";
			this.rbPaySeparately.Size = new System.Drawing.Size(102,20);
			this.rbPaySeparately.TabIndex = 6;
			this.rbPaySeparately.Text = "Pay separately";
			this.rbPaySeparately.UseVisualStyleBackColor = false;

			this.rbAddToLoan.BackColor = System.Drawing.SystemColors.Window;
			this.rbAddToLoan.Location = new System.Drawing.Point(8,1);
			this.rbAddToLoan.Name = "rbAddToLoan";
			this.rbAddToLoan.Size = new System.Drawing.Size(86,20);
			this.rbAddToLoan.TabIndex = 5;
			this.rbAddToLoan.Text = "Add to loan";
			this.rbAddToLoan.UseVisualStyleBackColor = false;

			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.rbNA);
			this.Controls.Add(this.rbPaySeparately);
			this.Controls.Add(this.rbAddToLoan);
			this.Name = "PaymentMethod";
			this.Size = new System.Drawing.Size(336,22);
			this.Validated += new System.EventHandler(this.PaymentMethod_Validated);
			this.ResumeLayout(false);
		}
		#endregion

		#region Public methods

		public void Clear()
		{
			// Clear selects None, the same value the getter reports when no button is checked.
			this.SelectedOption = PaymentMethods.None;
		}

		public void Reset()
		{
			// The selection is set first. The options are then narrowed to None, which keeps the
			// NotApplicable choice visible while the buttons are disabled.
			this.SelectedOption = PaymentMethods.NotApplicable;
		        this.AvailableOptions = PaymentMethods.None;
		}
		#endregion

		#region Public properties

		/// <summary>
		/// Sets or gets the currently selected option
		/// </summary>
		public PaymentMethods SelectedOption 
		{
		    // The order here decides which option wins if more than one button is checked.
		    get 
		    {
		        // work out which radio button has been selected
		        PaymentMethods retVal = PaymentMethods.None;
		        
		        if (this.rbNA.Checked)
		        {
		            retVal = PaymentMethods.NotApplicable;
		        }
		        else if (this.rbPaySeparately.Checked)
		        {
		            retVal = PaymentMethods.PaySeparately;
		        }
		        else if (this.rbAddToLoan.Checked)
		        {
		            retVal = PaymentMethods.AddToLoan;
		        }
		
		        return retVal;
		    }
		    set 
		    {
                // Each button is checked only when all of its flag bits are present in value. For
                // example, passing PaySeparately checks only rbPaySeparately.
                this.rbNA.Checked = PaymentMethods.NotApplicable.Equals(
                    (PaymentMethods.NotApplicable & value));
                this.rbPaySeparately.Checked = PaymentMethods.PaySeparately.Equals(
                    (PaymentMethods.PaySeparately & value));
                this.rbAddToLoan.Checked = PaymentMethods.AddToLoan.Equals(
                    (PaymentMethods.AddToLoan & value));
		    }
		}

		/// <summary>
		/// Sets the options that are available in this control
		/// </summary>
		public PaymentMethods AvailableOptions
		{
		    set 
		    {
                // This is write-only and uses the same flag test as SelectedOption. Combine
                // options with |, as DisplayOnly does.
                this.rbNA.Enabled = PaymentMethods.NotApplicable.Equals(
                    (PaymentMethods.NotApplicable & value));
                this.rbPaySeparately.Enabled = PaymentMethods.PaySeparately.Equals(
                    (PaymentMethods.PaySeparately & value));
                this.rbAddToLoan.Enabled = PaymentMethods.AddToLoan.Equals(
                    (PaymentMethods.AddToLoan & value));
		    }
		}
		#endregion

		#region Event handlers

		/// <summary>
		/// A validate handler for the user control.  This is called when the a panel is closed
		/// so the current settings for that panel can be stored away. 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void PaymentMethod_Validated(object sender, System.EventArgs e)
        {
            // NothingClicked fires only when no button is checked. The null check covers the case
            // where nothing has subscribed.
            if (PaymentMethods.None.Equals(this.SelectedOption))
            {
                if (this.NothingClicked != null)
                {
                    this.NothingClicked();
                }
            }
        }
		#endregion

        #region Obsolete methods and properties

        /// <summary>
        /// Gets or set the checked status of the addtoloan radio button.
        /// </summary>		
        [Obsolete]
        public bool AddToLoanChecked
        {
            get
            {
                return this.rbAddToLoan.Checked;
            }
            set
            {
                this.rbAddToLoan.Checked = value;
            }
        }

        /// <summary>
        /// Gets or set the checked status of the paidseparately radio button.
        /// </summary>
        [Obsolete]
        public bool PaySeparatelyChecked
        {
            get
            {
                return this.rbPaySeparately.Checked;
            }
            set
            {
                this.rbPaySeparately.Checked = value;
            }
        }

        /// <summary>
        /// Gets or set the checked status of the 'No premium applies' radio button.
        /// </summary>
        [Obsolete]
        public bool NAChecked
        {
            get
            {
                return this.rbNA.Checked;
            }
            set
            {
                this.rbNA.Checked = value;
            }
        }

        /// <summary>
        /// Returns whether a radiobutton has been selected or not.
        /// </summary>
        [Obsolete]
        public bool Checked
        {
            get
            {
                return (rbAddToLoan.Checked ||
                    rbPaySeparately.Checked ||
                    rbNA.Checked);
            }
        }

        /// <summary>
        /// Set an option to either enabled or disabled.
        /// </summary>
        /// <param name="method"></param>
        /// <param name="inScope"></param>
        [Obsolete]
        public void setOptionScope(PaymentMethods method, bool inScope)
        {
            // Only the three single options are handled. Combined flags and None fall through to
            // the default and change nothing.
            switch (method)
            {
                case PaymentMethods.AddToLoan:
                    this.rbAddToLoan.Enabled = inScope;
                    break;
                case PaymentMethods.NotApplicable:
                    this.rbNA.Enabled = inScope;
                    break;
                case PaymentMethods.PaySeparately:
                    this.rbPaySeparately.Enabled = inScope;
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region ITextControl Members

        public string ControlText
        {
            get
            {
                //Deprecated the enum stringconvert as this meant that element values had to match element names that
                //advisors see. Changed to suit dac schema
                return ((int)this.SelectedOption).ToString("D");
            }
            set
            {
                int selected = Utils.ConvertToInt(value, 0);

                try
                {
                    // IsDefined accepts only a value that exactly matches a named member. A
                    // combination of flags with no name of its own therefore falls to None.
                    if (System.Enum.IsDefined(typeof(PaymentMethods), selected))
                    {
                        string result = System.Enum.GetName(typeof(PaymentMethods), selected);
                        SelectedOption = (PaymentMethods) System.Enum.Parse(typeof(PaymentMethods), result);
                    }
                    else
                    {
                        this.SelectedOption = PaymentMethods.None;
                    }
                }
                catch
                {
                    // Any failure while converting leaves the control with nothing selected.
                    this.SelectedOption = PaymentMethods.None;
                }
            }
        }
        
        /// <summary>
		/// Disables all options when the control is display only, otherwise enables them.
		/// </summary>
        public bool DisplayOnly
        {
            set
            {
                if (value)
                {
                    // Display-only disables all three buttons, and turning it off enables all
                    // three. The current selection is left as it is in both cases.
                    this.AvailableOptions = PaymentMethods.None;
                }
                else
                {
                    this.AvailableOptions = PaymentMethods.NotApplicable | PaymentMethods.PaySeparately | PaymentMethods.AddToLoan;
                }
                
            }
        }

        /// <summary>
        /// Contains the event that can be fired when a user control does not have any
        /// data selected and the screen is validated.
        /// </summary>
        public event Clicked NothingClicked;

        /// <summary>
        /// Sets the passed instance of ErrorProvider for the instance of this class accordingly.
        /// </summary>
        /// <param name="errorProvider">The ErrorProvider instance to set.</param>
        /// <param name="mandatoryProvider">The ErrorProvider instance for mandatory validation</param>
        /// <param name="valid">Indicates whether the validation against the control was successful.</param>
        /// <param name="mandatory">Indicates whether the control is mandatory.</param>
        /// <param name="errorMessage">The error message to display in case the validation wasn't successful.</param>
        public void SetErrorHandler(ErrorProvider errorProvider, ErrorProvider mandatoryProvider, bool valid, bool mandatory, string errorMessage)
        {
            
        }

        /// <summary>
        /// Sets the tab index for the control.
        /// </summary>
        /// <param name="tabIndex">The tab index to set.</param>
        /// <returns>The next tab index.</returns>
        public int SetTabIndex(int tabIndex)
        {
            // The control takes the first index, then AddToLoan, NA and PaySeparately follow. For
            // example, 10 gives 10, 11, 12 and 13, and the method returns 14.
            this.TabIndex = tabIndex++;
            this.rbAddToLoan.TabIndex = tabIndex++;
            this.rbNA.TabIndex = tabIndex++;
            this.rbPaySeparately.TabIndex = tabIndex++;
            return tabIndex;
        }

        #endregion

		#region IRadioControl Members

		/// <summary>
		/// Set the Focus
		/// </summary>
		public void setFocus()
		{
		}

		/// <summary>
		/// Remove the Focus (reset the background colour)
		/// </summary>
		public void loseFocus()
		{
			// The designer sets this control to Transparent, so after this call the background is
			// Window instead.
			this.BackColor = System.Drawing.SystemColors.Window;
		}
		#endregion
	}
}
