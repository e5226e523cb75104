/*
 * Lists the current user's search index entries flagged as unread decisions in a fixed-size
 * dialog, then removes those flags. ShowUnreadDecisions creates the form and checks the index out
 * for writing. For each flagged entry it adds a row of reference, applicant name and decision
 * text, and removes the entry's flag element while the lock is held. The dialog is shown only
 * after the lock is released and only if a row was added; the form is disposed either way.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using DorraBex.Offline.Storage;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.CaseTracking.Decisions.Forms
{
	/// <summary>
	/// Lists the decisions underwriters have changed that the user has not yet seen (entries the
	/// DecisionUpdater flagged unreadDecision). Once shown, the flags are cleared.
	/// </summary>
	public class UnreadDecisionDetails : Form
	{
		/// <summary>
		/// Matches only entries whose flag text is exactly 'true'; an entry whose flag holds other
		/// text is neither listed nor cleared.
		/// </summary>
		private const string UnreadXPath = "/index/document[" + DecisionUpdater.UnreadDecisionElement + "='true']";

		private readonly ListView decisions = new ListView();
		private readonly Button btnOk = new Button();

		private UnreadDecisionDetails()
		{
			Text = "Updated Decisions";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			BackColor = SystemColors.Window;
			ClientSize = new Size(480, 300);

			Label message = new Label();
			message.Text = "Our underwriters have updated the decisions on the following cases:";
			message.SetBounds(12, 12, 456, 16);
			Controls.Add(message);

			decisions.View = View.Details;
			decisions.FullRowSelect = true;
			decisions.Columns.Add("Reference No.", 110);
			decisions.Columns.Add("Applicant", 200);
			decisions.Columns.Add("Decision", 120);
			decisions.SetBounds(12, 36, 456, 216);
			Controls.Add(decisions);

			btnOk.Text = "OK";
			btnOk.DialogResult = DialogResult.OK;
			btnOk.SetBounds(388, 264, 80, 24);
			Controls.Add(btnOk);
			AcceptButton = btnOk;
		}

		/// <summary>
		/// Shows the dialog when the current user's search index holds unread decisions, then
		/// clears their flags.
		/// </summary>
		public static void ShowUnreadDecisions()
		{
			UnreadDecisionDetails details = new UnreadDecisionDetails();

			using (XmlWriteLock writeLock = SearchIndex.Instance.CheckOut(true))
			{
				foreach (XmlNode entry in writeLock.Data.SelectNodes(UnreadXPath))
				{
					int decision;
					// When parsing fails, decision stays 0, so an empty or non-numeric decision is
					// passed to GetDecisionText as 0.
					int.TryParse(XmlUtils.GetInnerText(entry, "decision"), out decision);
					ListViewItem item = new ListViewItem(XmlUtils.GetInnerText(entry, "caseID"));
					// Trim drops the space left by a missing name part, e.g. forename "" and
					// surname "Smith" give " Smith", then "Smith".
					item.SubItems.Add(string.Format("{0} {1}", XmlUtils.GetInnerText(entry, "applicant1Forename"), XmlUtils.GetInnerText(entry, "applicant1Surname")).Trim());
					item.SubItems.Add(DecisionDetails.GetDecisionText(decision));
					details.decisions.Items.Add(item);

					// The entry matched the XPath, so this child exists; only the first such child
					// is removed.
					XmlNode flag = entry.SelectSingleNode(DecisionUpdater.UnreadDecisionElement);
					entry.RemoveChild(flag);
				}
			}

			// By here the write lock has been released, so the index is not held while the user
			// reads the dialog.
			if (details.decisions.Items.Count > 0)
			{
				details.ShowDialog();
			}
			details.Dispose();
		}
	}
}
