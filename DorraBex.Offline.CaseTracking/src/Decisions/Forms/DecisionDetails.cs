/*
 * Builds a fixed-size dialog in code from a CaseInfo. Caption and value rows are stacked from the
 * top using nextTop, then a list of required documents is sized to the space left, and three
 * buttons sit along the bottom. The amount rows appear only for an accepted decision. The
 * certificate button opens the stored PDF. The checklist button asks for a file name, then has
 * DocumentChecklistGenerator save the checklist and show it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DorraBex.Offline.CaseTracking.Forms;
using DorraBex.Offline.Documents;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Storage;
using DorraBex.Shared.Utilities.Enums;

namespace DorraBex.Offline.CaseTracking.Decisions.Forms
{
	/// <summary>
	/// Shows the decision in principle returned for a case (or one property of a buy-to-let case):
	/// the decision, the amounts granted and the documents required, with the decision
	/// certificate and a document checklist to open.
	/// </summary>
	public class DecisionDetails : Form
	{
		private readonly CaseInfo caseInfo;
		private readonly ListBox requiredDocuments = new ListBox();
		private readonly Button btnCertificate = new Button();
		private readonly Button btnChecklist = new Button();
		private readonly Button btnClose = new Button();
		/// <summary>
		/// Top of the next row. AddRow places each row here and moves it down 22 pixels, and the
		/// documents label and list are placed from where the rows end.
		/// </summary>
		private int nextTop = 12;

		public DecisionDetails(CaseInfo caseInfo, string formType) : this(caseInfo, formType, PropertyFormMode.None)
		{
		}

		/// <summary>
		/// The mode is that of the property screen the details were opened from; an archived case
		/// reads its certificate from the archive.
		/// </summary>
		public DecisionDetails(CaseInfo caseInfo, string formType, PropertyFormMode mode)
		{
			this.caseInfo = caseInfo;

			Text = string.Format("{0} Decision Details", formType);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			BackColor = SystemColors.Window;
			ClientSize = new Size(440, 400);

			AddRow("Reference No.", caseInfo.CaseID);
			// The three name parts are joined with single spaces and then trimmed, so an empty
			// forename still leaves two spaces in the middle.
			AddRow("Applicant", string.Format("{0} {1} {2}", caseInfo.Applicant1Title, caseInfo.Applicant1Forename, caseInfo.Applicant1Surname).Trim());
			AddRow("Decision", GetDecisionText(caseInfo.Decision));
			// DateTime.MinValue shows blank. The format uses the current culture, where "/" stands
			// for that culture's date separator.
			AddRow("Decision Date", caseInfo.DecisionDate == DateTime.MinValue ? string.Empty : caseInfo.DecisionDate.ToString("dd/MM/yyyy"));
			if (caseInfo.Decision == (int)Decision.Accept)
			{
				AddRow("Secured Amount", FormatAmount(caseInfo.GeneratedSecuredAmount));
				AddRow("Unsecured Amount", FormatAmount(caseInfo.GeneratedUnsecuredAmount));
			}

			Label documentsLabel = new Label();
			documentsLabel.Text = "Documents required:";
			documentsLabel.SetBounds(12, nextTop + 6, 200, 16);
			Controls.Add(documentsLabel);

			// The list runs from under its label to 48 pixels above the bottom of the 400-high
			// client area, clear of the buttons at 364. With six rows, nextTop is 144, so the list
			// starts at 168 and is 184 high.
			requiredDocuments.SetBounds(12, nextTop + 24, 416, 400 - nextTop - 72);
			foreach (string document in caseInfo.GetRequiredDocuments())
			{
				requiredDocuments.Items.Add(document);
			}
			Controls.Add(requiredDocuments);

			btnCertificate.Text = "View &Certificate";
			btnCertificate.SetBounds(12, 364, 120, 24);
			// Checked once, when the dialog is built: the button is enabled only if a path is set
			// and the file exists then.
			btnCertificate.Enabled = !string.IsNullOrEmpty(caseInfo.DecisionCertificate) && File.Exists(caseInfo.DecisionCertificate);
			// The path is read from caseInfo when the button is clicked.
			btnCertificate.Click += delegate { DorraBex.Offline.Forms.Shared.Utilities.OpenPDF(this.caseInfo.DecisionCertificate); };
			Controls.Add(btnCertificate);

			btnChecklist.Text = "Document C&hecklist";
			btnChecklist.SetBounds(140, 364, 130, 24);
			// The checklist is offered only when there are documents and the case is not archived.
			btnChecklist.Enabled = requiredDocuments.Items.Count > 0 && mode != PropertyFormMode.Archived;
			btnChecklist.Click += BtnChecklistClick;
			Controls.Add(btnChecklist);

			btnClose.Text = "&Close";
			// Close is both the accept and the cancel button, so Enter and Esc close the dialog
			// with OK.
			btnClose.DialogResult = DialogResult.OK;
			btnClose.SetBounds(348, 364, 80, 24);
			Controls.Add(btnClose);
			AcceptButton = btnClose;
			CancelButton = btnClose;
		}

		/// <summary>
		/// The text shown for a decision number: 1 decline, 2 refer, 3 accept; anything else is
		/// "No decision".
		/// </summary>
		public static string GetDecisionText(int decision)
		{
			switch (decision)
			{
				case (int)Decision.Decline:
					return "Decline";
				case (int)Decision.Refer:
					return "Refer";
				case (int)Decision.Accept:
					return "Accept";
				default:
					return "No decision";
			}
		}

		private static string FormatAmount(float amount)
		{
			// Rounds to whole pounds with the current culture's grouping. For example, 150000.6
			// shows as £150,001 where commas group digits.
			return string.Format("£{0:#,##0}", amount);
		}

		private void AddRow(string caption, string value)
		{
			Label captionLabel = new Label();
			captionLabel.Text = caption;
			// Each caption gets a new bold font based on the form's font.
			captionLabel.Font = new Font(Font, FontStyle.Bold);
			captionLabel.SetBounds(12, nextTop, 130, 16);
			Controls.Add(captionLabel);

			Label valueLabel = new Label();
			valueLabel.Text = value;
			valueLabel.SetBounds(148, nextTop, 280, 16);
			Controls.Add(valueLabel);

			nextTop += 22;
		}

		private void BtnChecklistClick(object sender, EventArgs e)
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = DocumentChecklistGenerator.FileTypeFilter;
				dialog.FileName = string.Format("Checklist {0}.rtf", caseInfo.CaseID);
				if (dialog.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}

				// The generator takes the required documents from caseInfo again, not from the
				// list box, along with the chosen path and the case id.
				DocumentChecklistGenerator generator = new DocumentChecklistGenerator(dialog.FileName, caseInfo.CaseID, caseInfo.GetRequiredDocuments());
				generator.Save();
				generator.Show();
			}
		}
	}
}
