/*
 * A two-choice radio control for transferring an existing mortgage or buying a property. For
 * IRadioControl and ITextControl, ControlText holds the choice as "2" for transfer, "1" for buy or
 * empty for none. Checking either button raises transferClicked or buyClicked, and validating with
 * neither checked raises NothingClicked. The remaining members switch the control to display-only,
 * route messages to error providers and assign consecutive tab indexes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared
{
    /// <summary>
    /// Summary description for transferBuy.
    /// </summary> 
    public class transferBuy : System.Windows.Forms.UserControl, IRadioControl, ITextControl
    {
        /// <summary>
        /// Handler type for transferClicked and buyClicked; NothingClicked uses the namespace-level
        /// Clicked type instead.
        /// </summary>
        public delegate void Clicked();
        private System.Windows.Forms.ErrorProvider errorProvider;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton rbTransfer;
        private System.Windows.Forms.RadioButton rbBuy;

        public event Clicked transferClicked;
        public event Clicked buyClicked;

        public transferBuy()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Both buttons start unchecked, so the control has no choice until one is set.
            rbTransfer.Checked = false;
            rbBuy.Checked = false;
        }

        /// <summary>
        /// true selects transfer and false selects buy. No click events can fire here, because
        /// nothing has subscribed yet during construction.
        /// </summary>
        public transferBuy(bool initialValue)
            : this()
        {
            if (initialValue)
            {
                rbTransfer.Checked = true;
                rbBuy.Checked = false;
            }
            else
            {
                rbTransfer.Checked = false;
                rbBuy.Checked = true;
            }

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.rbTransfer = new System.Windows.Forms.RadioButton();
            this.rbBuy = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // rbTransfer
            // 
            this.rbTransfer.BackColor = System.Drawing.Color.Transparent;
            this.rbTransfer.Location = new System.Drawing.Point(3, 0);
            this.rbTransfer.Name = "rbTransfer";
            this.rbTransfer.Size = new System.Drawing.Size(190, 48);
            this.rbTransfer.TabIndex = 2;
            this.rbTransfer.Text = "You are transferring your existing mortgage to us (remortgage) / your property is" +
    " mortgage free";
            this.rbTransfer.UseVisualStyleBackColor = false;
            this.rbTransfer.CheckedChanged += new System.EventHandler(this.rbTransfer_CheckedChanged);
            // 
            // rbBuy
            // 
            this.rbBuy.BackColor = System.Drawing.Color.Transparent;
            this.rbBuy.Location = new System.Drawing.Point(3, 56);
            this.rbBuy.Name = "rbBuy";
            this.rbBuy.Size = new System.Drawing.Size(160, 16);
            this.rbBuy.TabIndex = 3;
            this.rbBuy.Text = "You are buying a property";
            this.rbBuy.UseVisualStyleBackColor = false;
            this.rbBuy.CheckedChanged += new System.EventHandler(this.rbBuy_CheckedChanged);
            // 
            // transferBuy
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.rbBuy);
            this.Controls.Add(this.rbTransfer);
            this.Name = "transferBuy";
            this.Size = new System.Drawing.Size(224, 80);
            this.Validated += new System.EventHandler(this.transferBuy_Validated);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Leaves no choice, the same as setting ControlText to any value other than "1" or "2".
        /// Click events fire only when a button becomes checked, so clearing raises none.
        /// </summary>
        public void Clear()
        {
            rbBuy.Checked = false;
            rbTransfer.Checked = false;
        }

        public bool transferChecked
        {
            get
            {
                return rbTransfer.Checked;
            }
            set
            {
                rbTransfer.Checked = value;
            }
        }

        public bool buyChecked
        {
            get
            {
                return rbBuy.Checked;
            }
            set
            {
                rbBuy.Checked = value;
            }
        }

        private void rbTransfer_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged fires both when a button becomes checked and when it becomes
            // unchecked; only becoming checked raises the event.
            if (transferClicked != null && ((RadioButton)sender).Checked)
            {
                transferClicked();
            }
        }

        private void rbBuy_CheckedChanged(object sender, System.EventArgs e)
        {
            if (buyClicked != null && ((RadioButton)sender).Checked)
            {
                buyClicked();
            }
        }

        private void transferBuy_Validated(object sender, System.EventArgs e)
        {
            // If nothing has been clicked, alert it.
            if (!rbBuy.Checked && !rbTransfer.Checked && NothingClicked != null)
            {
                NothingClicked();
            }
        }

        #region IRadioControl Members

        public event DorraBex.Offline.Forms.Shared.Clicked NothingClicked;

        public void setFocus()
        {

        }

        /// <summary>
        /// Reset the background color.
        /// </summary>
        public void loseFocus()
        {
            // Replaces the transparent background set in InitializeComponent with the system
            // window colour.
            this.BackColor = System.Drawing.SystemColors.Window;
        }

        public string ControlText
        {
            set
            {
                // "2" selects transfer and "1" selects buy. Any other value, including null or
                // empty, clears both buttons.
                if (value == "2")
                {
                    rbTransfer.Checked = true;
                    rbBuy.Checked = false;
                }
                else
                    if (value == "1")
                    {
                        rbTransfer.Checked = false;
                        rbBuy.Checked = true;
                    }
                    else
                    {
                        rbTransfer.Checked = false;
                        rbBuy.Checked = false;
                    }
            }
            get
            {
                if (rbTransfer.Checked || rbBuy.Checked)
                {
                    // If both buttons were somehow checked, transfer takes precedence and "2" is
                    // returned.
                    if (rbTransfer.Checked)
                    {
                        return "2";
                    }
                    else
                    {
                        return "1";
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public bool DisplayOnly
        {
            set
            {
                // Write-only: true disables both buttons so the choice is visible but cannot be
                // changed.
                rbTransfer.Enabled = !value;
                rbBuy.Enabled = !value;
            }
        }

        /// <summary>
        /// At most one provider shows the message and the other is cleared. A valid value shows it
        /// on mandatoryProvider when the control is mandatory, an invalid one on errorProvider.
        /// </summary>
        public void SetErrorHandler(ErrorProvider errorProvider, ErrorProvider mandatoryProvider, bool valid, bool mandatory, string message)
        {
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
        /// Numbers the control and then its two buttons, and returns the next free index. Example:
        /// 5 gives the control 5, rbTransfer 6 and rbBuy 7, and returns 8.
        /// </summary>
        public int SetTabIndex(int tabIndex)
        {
            this.TabIndex = tabIndex++;
            rbTransfer.TabIndex = tabIndex++;
            rbBuy.TabIndex = tabIndex++;

            return tabIndex;
        }

        #endregion


    }
}
