using System;
using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared
{
    /// <summary>
    /// A form component for money values of the form PPPPPP.CC, 
    /// PPPPPP representing the number of pounds it can take up to six
    /// CC representing the number of pence it will always have two figures
    /// </summary>
    public class PoundsPence : System.Windows.Forms.UserControl, ITextControl, ISetMaxLength
    {
        #region Fields

        private System.Windows.Forms.TextBox tbPounds;
        private System.Windows.Forms.TextBox tbPence;
        private System.Windows.Forms.Label lblDecimalPoint;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion

        #region Constructors 

        /// <summary>
        /// Default constructor
        /// </summary>
        public PoundsPence()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        #endregion //Constructors

        #region Overridden Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void tbPounds_TextChanged(object sender, System.EventArgs e)
        {
            KeyHandler.HandleTextChanged("", false, true, sender, e);
        }

        private void tbPence_TextChanged(object sender, System.EventArgs e)
        {
            KeyHandler.HandleTextChanged("", false, true, sender, e);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbPounds = new System.Windows.Forms.TextBox();
            this.tbPence = new System.Windows.Forms.TextBox();
            this.lblDecimalPoint = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tbPounds
            // 
            this.tbPounds.Location = new System.Drawing.Point(0, 0);
            this.tbPounds.MaxLength = 7;
            this.tbPounds.Name = "tbPounds";
            this.tbPounds.Size = new System.Drawing.Size(64, 20);
            this.tbPounds.TabIndex = 0;
            this.tbPounds.LostFocus += new System.EventHandler(this.tbPounds_LostFocus);
            this.tbPounds.TextChanged += new System.EventHandler(this.tbPounds_TextChanged);
            // 
            // tbPence
            // 
            this.tbPence.Location = new System.Drawing.Point(72, 0);
            this.tbPence.MaxLength = 2;
            this.tbPence.Name = "tbPence";
            this.tbPence.Size = new System.Drawing.Size(32, 20);
            this.tbPence.TabIndex = 1;
            this.tbPence.LostFocus += new System.EventHandler(this.tbPence_LostFocus);
            this.tbPence.TextChanged += new System.EventHandler(this.tbPence_TextChanged);
            // 
            // lblDecimalPoint
            // 
            this.lblDecimalPoint.Location = new System.Drawing.Point(64, 4);
            this.lblDecimalPoint.Name = "lblDecimalPoint";
            this.lblDecimalPoint.Size = new System.Drawing.Size(8, 14);
            this.lblDecimalPoint.TabIndex = 2;
            this.lblDecimalPoint.Text = ".";
            // 
            // PoundsPence
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblDecimalPoint);
            this.Controls.Add(this.tbPence);
            this.Controls.Add(this.tbPounds);
            this.Name = "PoundsPence";
            this.Size = new System.Drawing.Size(104, 20);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Replacement for the ControlText property. This 
        /// returns the pounds and pence part of the user
        /// control strung together in the form PPPPPP.CC
        /// </summary>
        public string ControlText
        {
            // Worked examples: "12" with "" gives "12.00", "" with "5" gives "0.05", "12" with "7"
            // gives "12.07", and "" with "" gives "".
            get
            {
                string pounds = tbPounds.Text;
                string pence = tbPence.Text;

                // Ensure pounds part is at least "0" if the pence part is non-empty
                if ((pounds.Length == 0) && (pence.Length > 0))
                    pounds = "0";

                // Ensure pence part is exactly two characters
                if (pence.Length == 1)
                    pence = "0" + pence;
                else if ((pence.Length == 0) && (pounds.Length > 0))
                    pence = "00";

                // Build up "PPPPPP.CC"
                string text = pounds + "." + pence;
                
                // Ensure entire string is empty if the pounds part is empty
                if (text == ".")
                    text = String.Empty;

                return text;
            }
            set
            {
                string Part1 = "";
                string Part2 = "";

                string delimiter = ".";
                char[] delimiters = delimiter.ToCharArray();
                string[] split = null;

                // The split happens at the first '.' only, so "12.50" gives "12" and "50", and
                // "12" leaves the pence empty. A null value throws.
                split = value.Split(delimiters, 2);

                int count = split.Length;
                if (count > 0)
                    Part1 = split[0];
                if (count > 1)
                    Part2 = split[1];

                // Assigning Text from code is not limited by MaxLength, so over-long parts are
                // kept as given.
                tbPounds.Text = Part1;
                tbPence.Text = Part2;
            }
        }

        /// <summary>
		/// Disables the textboxes when the control is display only.
		/// </summary>
        public bool DisplayOnly
        {
            set
            {
                this.tbPounds.Enabled = !value;
                this.tbPence.Enabled = !value;
            }
        }

        /// <summary>
        /// Sets up the ErrorProvider for the control.
        /// </summary>
        /// <param name="errorProvider"></param>
        public void SetErrorHandler(ErrorProvider errorProvider, ErrorProvider mandatoryProvider, bool valid, bool mandatory, string message)
        {
            // A valid value clears the error and, for a mandatory control, puts the message on the
            // mandatory provider; an invalid one does the reverse. Both providers must be non-null.
            if (valid)
            {
                errorProvider.SetError(this, "");
                mandatoryProvider.SetError(this, mandatory ? message : "");
            }
            else
            {
                errorProvider.SetError(this, message);
                mandatoryProvider.SetError(this, "");
            }
        }

        /// <summary>
        /// Sets the tab index.
        /// </summary>
        /// <param name="tabIndex"></param>
        /// <returns></returns>
        public int SetTabIndex(int tabIndex)
        {
            // For example, 4 gives the control 4, pounds 5 and pence 6, and the method returns 7.
            this.TabIndex = tabIndex++;
            this.tbPounds.TabIndex = tabIndex++;
            this.tbPence.TabIndex = tabIndex++;
            return tabIndex;
        }

        private void tbPence_LostFocus(object sender, System.EventArgs e)
        {
            // Either inner box losing focus is raised as this control's own LostFocus, and that
            // includes moving from pounds to pence.
            OnLostFocus(e);
        }

        private void tbPounds_LostFocus(object sender, System.EventArgs e)
        {
            OnLostFocus(e);
        }

        #region ISetMaxLength Members

        /// <summary>
        /// Set the maximum length of each control to specified number of characters.
        /// </summary>
        /// <param name="length">integer vector describing length of each textbox.</param>
        public void SetMaxLength(int[] length)
        {
            // Exactly two lengths are required, pounds first and pence second. A null array throws
            // before this check.
            if (length.Length != 2) 
            { 
                throw new Exception("Invalid lengths set");
            }

            tbPounds.MaxLength = length[0];
            tbPence.MaxLength = length[1];
        }
        #endregion
    }
}
