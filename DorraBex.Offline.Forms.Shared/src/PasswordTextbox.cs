using System;

namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// A password textbox that actually stores the user entered password, and only
	/// shows a series of password characters in place, until focus is lost.
	/// </summary>
	public class PasswordTextbox : TextBoxNoPaste
	{
		#region Constants

		//Password char 
		private const char DEFAULT_MASK_CHAR = '*';

		//The default maximum length of the password 
		private const int DEFAULT_MAX_LENGTH = 32;
		#endregion

		#region Private Data
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The characters used to create the displayed mask
		/// </summary>
		private string PASSWORD_MASK = "";
		//Internal string to hold the text
        private string m_Text = "";
		#endregion

		#region Constructors

		/// <summary>
		/// Construct a new passwordtextbox with the default max length (32) and mask character (*)
		/// </summary>
		public PasswordTextbox()
            : this(DEFAULT_MAX_LENGTH, DEFAULT_MASK_CHAR)
		{
		}
		
		/// <summary>
		/// Construct a new passwordtextbox with the specified max length and the default mask character (*)
		/// </summary>
		/// <param name="maxLength"></param>
		public PasswordTextbox(int maxLength) : this(maxLength, DEFAULT_MASK_CHAR)
		{
		}

		/// <summary>
		/// Constructor that prevents cut, copy and paste from working.
		/// </summary>
		/// <param name="maxLength"></param>
		/// <param name="passwordChar"></param>
		public PasswordTextbox(int maxLength, char passwordChar)
        {
            // The designer container must exist before the rest of the constructor runs, since
            // Dispose relies on it.
            InitializeComponent();

            //Set the max length
            MaxLength = maxLength;

            //Set the replacement char for masking
            PasswordChar = passwordChar;

            // make sure password is all in lower case
            CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;

            // This runs before any handler is attached, so clearing the display here cannot write
            // to the stored password.
            base.Text = String.Empty;

            //Add some event handlers

            #region cc   Replace evnt code
            this.Enter +=
                new System.EventHandler(this.PasswordTextbox_Enter);
            // Click is routed to the Enter handler too, so clicking into a box that already has
            // focus still selects the whole mask.
            this.Click +=
                new System.EventHandler(this.PasswordTextbox_Enter);
            // Losing focus is what swaps the displayed text for the mask.
            this.LostFocus +=
                new System.EventHandler(this.PasswordTextbox_LostFocus);
            // TextChanged is what copies the user's typing into the stored password.
            this.TextChanged +=
                new System.EventHandler(this.PasswordTextbox_TextChanged);

            this.KeyPress +=
                new System.Windows.Forms.KeyPressEventHandler(this.PasswordTextbox_KeyPress);
            // A key pressed while the mask is shown edits the whole mask, never part of it.
            this.KeyDown +=
                new System.Windows.Forms.KeyEventHandler(this.PasswordTextbox_KeyDown);
            #endregion

            //Create password mask
            __createPasswordMask();
		}
		#endregion //Constructors

		#region Password Mask Code
		/// <summary>
		/// Create a mask string made up of numbers 1 - 0, up to MaxLength
		/// </summary>
		private void __createPasswordMask()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder("");
            // The mask is digits cycling 1 to 9 then 0, one per allowed character; for example,
            // MaxLength 12 gives "123456789012". It is built once in the constructor, so changing
            // MaxLength later does not resize it.
            for (int idx = 1; idx <= MaxLength; idx++)
            {
                builder.Append((idx % 10).ToString());
            }
            PASSWORD_MASK = builder.ToString();
		}
		#endregion //Password Mask Code

		#region Event Handlers

		private void PasswordTextbox_LostFocus(object sender, System.EventArgs e)
		{
			//Check incase PasswordTextbox received a lost event
			if(base.Text.Trim() == PASSWORD_MASK)
			{
				// The box already shows the mask, so there is nothing to swap.
				return;
			}
            //Set displayed text to mask
			if(m_Text!=string.Empty)
			{
                // Removing a new delegate instance works because delegates compare by target and
                // method. The setter keeps the real password and only changes the display.
                this.TextChanged -= new System.EventHandler(this.PasswordTextbox_TextChanged);
                Text = PASSWORD_MASK;
                this.TextChanged += new System.EventHandler(this.PasswordTextbox_TextChanged);
			}
		}

		private void PasswordTextbox_TextChanged(object sender, System.EventArgs e)
		{
			// Any displayed text equal to the mask is treated as the mask, not as input.
			if(base.Text != PASSWORD_MASK)
			{
                m_Text = base.Text;
			}
		}

		public void Clear()
		{
            // Assigning base.Text raises TextChanged, which stores the same empty string again.
            m_Text = base.Text = String.Empty;
		}

        /// <summary>
        /// Getting Text returns the stored password, never the mask. Setting a non-empty value
        /// shows the mask. An empty value updates only the stored password and leaves the displayed
        /// text as it is.
        /// </summary>
        public override string Text
        {
            get
            {
                return m_Text;
            }

            set
            {
                //If PasswordTextbox is receiving mask, ignore
                if (value != PASSWORD_MASK)
                {
                    m_Text = value;
                }
                //If value is an empty string, do not show mask
                if (value != string.Empty)
                {
                    base.Text = PASSWORD_MASK;
                }
            }
        }

		#endregion //Event Handlers

		#region Overridden Methods

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			// 
			// PasswordTextbox
			// 
			components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// Paints the control.
		/// </summary>
		/// <param name="pe"></param>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

		#endregion //Overridden Methods

		/// <summary>
		/// select all the text
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PasswordTextbox_Enter(object sender, System.EventArgs e)
		{
            // Typing over a fully selected mask replaces it, so the mask digits never end up mixed
            // into the stored password.
            this.SelectAll();
		}

		private void PasswordTextbox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			KeyHandler.HandleAlphaNumericsKeyPress(sender, e);
		}

		private void PasswordTextbox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Select the whole mask before the key is processed, so the edit replaces it entirely.
			if(base.Text == PASSWORD_MASK)
			{
				this.SelectAll();
			}
		}


	}
}
