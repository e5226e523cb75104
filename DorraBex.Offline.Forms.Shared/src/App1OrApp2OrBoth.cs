/*
 * Wraps three radio buttons labelled Applicant 1, Applicant 2 and Both, and exposes the choice two
 * ways: Value gives display text, and ControlText gives a numeric code through ITextControl.
 * Clicking a button raises the matching parameterless event for the host form. The host drives the
 * buttons through the checked properties, DisplayOnly, SetErrorHandler and SetTabIndex, and the
 * buttons' Checked flags hold the only selection state.
 */
using System;
using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared
{
    public partial class App1OrApp2OrBoth : UserControl, ITextControl
    {
        public delegate void Clicked();
        public event Clicked Applicant1Clicked;
        public event Clicked Applicant2Clicked;
        public event Clicked BothClicked;
        /// <summary>
        /// These numbers are the codes ControlText reads and writes; for example, Both is "3".
        /// </summary>
        private enum SelectedValues
        {
            APP1 = 1,
            APP2 = 2,
            BOTH = 3
        };

        public App1OrApp2OrBoth()
        {
            InitializeComponent();

            rbApp1.Checked = false;
            rbApp2.Checked = false;
            rbBoth.Checked = false;
        }

        public void Clear()
        {
            rbApp1.Checked = false;
            rbApp2.Checked = false;
            rbBoth.Checked = false;
        }

        public bool IsValid()
        {
            if (rbApp1.Checked || rbApp2.Checked || rbBoth.Checked)
                return true;
            else
                return false;
        }

        public string Value
        {
            get
            {
                // Any state other than Applicant 1 or Applicant 2 being checked yields "Both".
                if (Applicant1Checked)
                    return "Applicant 1";
                else if (Applicant2Checked)
                    return "Applicant 2";
                return "Both";
            }
        }

        private void rbApp1_Click(object sender, EventArgs e)
        {
            // The event fires on the button's Click, and the null check skips the call when the
            // host has not subscribed.
            if (Applicant1Clicked != null)
                Applicant1Clicked();
        }

        private void rbApp2_Click(object sender, EventArgs e)
        {
            if (Applicant2Clicked != null)
                Applicant2Clicked();
        }

        private void rbBoth_Click(object sender, EventArgs e)
        {
            if (BothClicked != null)
                BothClicked();
        }

        public bool Applicant1Checked
        {
            get { return rbApp1.Checked; }
            set { rbApp1.Checked = value; }
        }

        public bool Applicant2Checked
        {
            get { return rbApp2.Checked; }
            set { rbApp2.Checked = value; }
        }

        public bool BothChecked
        {
            get { return rbBoth.Checked; }
            set { rbBoth.Checked = value; }
        }

        public bool HaveApplicant2
        {
            get { return rbApp2.Visible; }
            // This only hides the button; a hidden rbApp2 keeps its Checked state.
            set { rbApp2.Visible = value; }
        }

        public string ControlText
        {
            get
            {
                if (rbApp1.Checked)
                    return ((int)SelectedValues.APP1).ToString();
                else if (rbApp2.Checked)
                    return ((int)SelectedValues.APP2).ToString();
                else if (rbBoth.Checked)
                    return ((int)SelectedValues.BOTH).ToString();
                // With no button checked, the shared null marker is returned.
                return DorraBex.Shared.Utilities.xmlData.NullValue;
            }
            set
            {
                // Text the utility treats as empty leaves value2 at 0, which matches no code, so
                // all three buttons end unchecked; non-numeric text makes int.Parse throw.
                int value2 = 0;
                if (DorraBex.Shared.Utilities.xmlData.IsNotNullOrEmpty(value))
                    value2 = int.Parse(value);
                // Each flag is set from its own comparison, so "2" checks only rbApp2 and unchecks
                // the others, and any number outside 1 to 3 clears all three.
                rbApp1.Checked = (value2 == (int)SelectedValues.APP1);
                rbApp2.Checked = (value2 == (int)SelectedValues.APP2);
                rbBoth.Checked = (value2 == (int)SelectedValues.BOTH);
            }
        }

        public bool DisplayOnly
        {
            set
            {
                rbApp1.Enabled = !value;
                rbApp2.Enabled = !value;
                rbBoth.Enabled = !value;
            }
        }

        public void SetErrorHandler(ErrorProvider errProvider, ErrorProvider mandatoryProvider, bool valid, bool mandatory, string message)
        {
            // Only one provider carries the message at a time: the mandatory one when valid and
            // mandatory, the error one when invalid.
            if (valid)
            {
                errProvider.SetError(this, "");
                mandatoryProvider.SetError(this, mandatory ? message : "");
            }
            else
            {
                errProvider.SetError(this, message);
                mandatoryProvider.SetError(this, "");
            }
        }

        public int SetTabIndex(int tabIndex)
        {
            // Post-increment hands out consecutive indexes: given 10, the control gets 10, the
            // buttons get 11, 12 and 13, and 14 is returned as the next free index.
            TabIndex = tabIndex++;
            rbApp1.TabIndex = tabIndex++;
            rbApp2.TabIndex = tabIndex++;
            rbBoth.TabIndex = tabIndex++;
            return tabIndex;
        }

    }
}
