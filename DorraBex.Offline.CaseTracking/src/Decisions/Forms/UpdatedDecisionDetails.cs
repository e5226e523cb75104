/*
 * A fixed-size dialog that shows an application's new maximum loan amounts. The caller sets the
 * five string properties, and the Load handler builds both labels from them, so they must be set
 * before the form is shown. FormatAmount turns each numeric text into a whole-pound figure with
 * thousands separators and leaves any other text unchanged.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DorraBex.Offline.CaseTracking.Decisions.Forms
{
	/// <summary>
	/// Tells the user the new limits of a decision an underwriter has changed. The amounts are
	/// the index texts; an amount that is not a number is shown as it is.
	/// </summary>
	public class UpdatedDecisionDetails : Form
	{
		private readonly Label lblMessage = new Label();
		private readonly Label lblAmounts = new Label();
		private readonly Button btnOk = new Button();

		public UpdatedDecisionDetails()
		{
			Text = "Updated Decision";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			BackColor = SystemColors.Window;
			ClientSize = new Size(400, 190);

			lblMessage.SetBounds(12, 12, 376, 32);
			lblAmounts.SetBounds(12, 52, 376, 90);
			btnOk.Text = "OK";
			btnOk.DialogResult = DialogResult.OK;
			btnOk.SetBounds(308, 154, 80, 24);
			Controls.Add(lblMessage);
			Controls.Add(lblAmounts);
			Controls.Add(btnOk);
			AcceptButton = btnOk;

			// The labels are filled only once, on Load, so properties changed after the form
			// appears are not shown.
			Load += delegate { ShowValues(); };
		}

		public string ApplicationId { get; set; }

		public string MaxSecuredAmount { get; set; }

		public string MaxUnsecuredAmount { get; set; }

		public string MaxEMISecuredAmount { get; set; }

		public string MaxEMIUnsecuredAmount { get; set; }

		private void ShowValues()
		{
			lblMessage.Text = string.Format("The decision for application {0} has been updated. The maximum amounts that may now be requested are:", ApplicationId);
			// Argument {4} is the newline, putting each amount on its own line.
			lblAmounts.Text = string.Format(
				"Secured loan amount: {0}{4}Unsecured loan amount: {1}{4}Secured loan amount (EIM products): {2}{4}Unsecured loan amount (EIM products): {3}",
				FormatAmount(MaxSecuredAmount), FormatAmount(MaxUnsecuredAmount),
				FormatAmount(MaxEMISecuredAmount), FormatAmount(MaxEMIUnsecuredAmount), Environment.NewLine);
		}

		private static string FormatAmount(string amount)
		{
			double value;
			// NumberStyles.Any with the current culture also accepts currency symbols and group
			// separators; null or empty text fails and is returned unchanged. For example,
			// "250000.6" gives "£250,001", because #,##0 rounds to whole pounds.
			if (double.TryParse(amount, NumberStyles.Any, CultureInfo.CurrentCulture, out value))
			{
				return string.Format("£{0:#,##0}", value);
			}
			return amount;
		}
	}
}
