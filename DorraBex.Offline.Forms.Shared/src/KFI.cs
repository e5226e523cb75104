/*
 * A user control for entering a reference in two text boxes shown with a dash between them: a
 * first part of up to 12 characters and a second of up to 3. Each key press goes through
 * KeyHandler.HandleNumericOnlyKeyPress, and focus moves on to the second box once the first nears
 * its limit. GetKFI and the ControlText getter join the two parts in different ways, and the
 * ControlText setter splits a string back into them. Callers set enabled state, error display and
 * tab order through the public members.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared
{
    
    public class KFI : UserControl, ITextControl
    {
        protected Label lblDash;
        protected TextBox tbKFIRef;
        protected TextBox tbKFIRef2;
        protected ErrorProvider errorProvider;
        private IContainer components;
        
        public KFI()
        {
            InitializeComponent();
            // Set after InitializeComponent because the designer code leaves MaxLength at its
            // default; these limits bound what the user can type into each part.
            this.tbKFIRef.MaxLength = 12;
            this.tbKFIRef2.MaxLength = 3;
        }
        
        /// <summary>
        /// Declared void, this hides the inherited Focus rather than overriding it, and it always
        /// starts the user in the first box.
        /// </summary>
        public void Focus()
        {
            this.tbKFIRef.Focus();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }    
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblDash = new System.Windows.Forms.Label();
            this.tbKFIRef2 = new System.Windows.Forms.TextBox();
            this.tbKFIRef = new System.Windows.Forms.TextBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDash
            // 
            this.lblDash.BackColor = System.Drawing.Color.Transparent;
            this.lblDash.Location = new System.Drawing.Point(94, 4);
            this.lblDash.Name = "lblDash";
            this.lblDash.Size = new System.Drawing.Size(8, 16);
            this.lblDash.TabIndex = 60;
            this.lblDash.Text = "-";
            // 
            // tbKFIRef2
            // 
            this.tbKFIRef2.Location = new System.Drawing.Point(102, 2);
            this.tbKFIRef2.Name = "tbKFIRef2";
            this.tbKFIRef2.Size = new System.Drawing.Size(32, 20);
            this.tbKFIRef2.TabIndex = 1;
            this.tbKFIRef2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbKFIRef2_KeyPress);
            this.tbKFIRef2.TextChanged += new System.EventHandler(this.tbKFIRef2_TextChanged);
            // 
            // tbKFIRef
            // 
            this.tbKFIRef.Location = new System.Drawing.Point(2, 2);
            this.tbKFIRef.Name = "tbKFIRef";
            this.tbKFIRef.Size = new System.Drawing.Size(90, 20);
            this.tbKFIRef.TabIndex = 0;
            this.tbKFIRef.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbKFIRef_KeyPress);
            this.tbKFIRef.TextChanged += new System.EventHandler(this.tbKFIRef_TextChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // KFI
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblDash);
            this.Controls.Add(this.tbKFIRef2);
            this.Controls.Add(this.tbKFIRef);
            this.Name = "KFI";
            this.Size = new System.Drawing.Size(162, 24);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        public string GetKFI()
        {
            // Unlike the ControlText getter, this adds the dash whenever either box has text:
            // "12345" and "" gives "12345-", and "" and "001" gives "-001".
            if (this.tbKFIRef.Text == string.Empty && this.tbKFIRef2.Text == string.Empty)
                return string.Empty;
            else
                return this.tbKFIRef.Text + "-" + this.tbKFIRef2.Text;
        }
        public void DisableField(int fieldID)
        {
            if (fieldID == 1) //KFI Ref1
                tbKFIRef.Enabled = false;
            else if (fieldID == 2) //KFI Ref2
                tbKFIRef2.Enabled = false;
        }
        private void tbKFIRef_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyHandler.HandleNumericOnlyKeyPress(sender, e);

            if (!e.Handled)
            {
                // The check sees the text before this key is added, so focus jumps on the key that
                // makes the twelfth character.
                if (this.tbKFIRef.Text.Length == 11)
                    this.tbKFIRef2.Focus();
            }
        }

        private void tbKFIRef2_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyHandler.HandleNumericOnlyKeyPress(sender, e);
        }
        private void tbKFIRef_TextChanged(object sender, EventArgs e)
        {
            KeyHandler.HandleTextChanged("", false, true, sender, e);
        }
        private void tbKFIRef2_TextChanged(object sender, EventArgs e)
        {
            KeyHandler.HandleTextChanged("", false, true, sender, e);
        }

        public string ControlText
        {
            set
            {
                // Empty clears both boxes. A single character changes nothing, and 2 to 12
                // characters fill the first box and clear the second.
                if (value.Length == 0)
                {
                    tbKFIRef.Text = string.Empty;
                    tbKFIRef2.Text = string.Empty;
                }

                // A value holding the dash, as returned by the getter, is split at the dash.
                int dashIndex = value.IndexOf('-');
                // Empty input also reaches this point, but with no dash and a length of 0 none of
                // the branches below match. "123456789012-001" splits into "123456789012" and
                // "001".
                if (dashIndex >= 0)
                {
                    tbKFIRef.Text = value.Substring(0, dashIndex);
                    tbKFIRef2.Text = value.Substring(dashIndex + 1);
                }
                else if (value.Length > 12)
                {
                    // With no dash, the last three characters become the second part:
                    // "123456789012345" gives "123456789012" and "345".
                    tbKFIRef.Text = value.Substring(0, value.Length - 3);
                    tbKFIRef2.Text = value.Substring(value.Length - 3);
                }
                else if (value.Length >= 2)
                {
                    tbKFIRef.Text = value;
                    tbKFIRef2.Text = string.Empty;
                }
            }
            get
            {
                string kfiReference = string.Empty;
                // A second part on its own is dropped: "" and "001" gives "", and "12345" and ""
                // gives "12345" with no dash.
                if (tbKFIRef.Text != string.Empty)
                {
                    kfiReference = tbKFIRef.Text;
                    if (tbKFIRef2.Text != string.Empty)
                    {
                        kfiReference += "-" + tbKFIRef2.Text;
                    }
                }
                return kfiReference;
            }
        }
        // Allows Display only mode
        public bool DisplayOnly
        {
            set
            {
                this.tbKFIRef.Enabled = ! value;
                this.tbKFIRef2.Enabled = ! value;

            }
        }

        /// <summary>
        /// The message goes to at most one provider: mandatoryProvider when valid and mandatory,
        /// errorProvider when invalid. The other is cleared.
        /// </summary>
        public void SetErrorHandler(System.Windows.Forms.ErrorProvider errorProvider, System.Windows.Forms.ErrorProvider mandatoryProvider, bool valid, bool mandatory, string errorMessage)
        {
            if (valid)
            {
                errorProvider.SetError(this, "");
                mandatoryProvider.SetError(this, mandatory ? errorMessage : "");
            }
            else
            {
                errorProvider.SetError(this, errorMessage);
                mandatoryProvider.SetError(this, "");
            }

        }
        
        public int SetTabIndex(int tabIndex)
        {
            // Post-increment hands out consecutive indexes. Starting at 5, the control gets 5, the
            // boxes get 6 and 7, and 8 is returned as the next free index.
            this.TabIndex = tabIndex++;
            this.tbKFIRef.TabIndex = tabIndex++;
            this.tbKFIRef2.TabIndex = tabIndex++;
            return tabIndex;
        }
    }
}
