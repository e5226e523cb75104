/*
 * Builds a case's tracking details as plain text lines from a Case and a CaseInfo, then prints
 * them through System.Drawing.Printing. Print shows the printer dialog. When the job begins, the
 * lines are taken once into _lines and _nextLine is reset. Each PrintPage call then draws from
 * _nextLine down to the bottom margin and asks for another page while lines remain. GetLines can
 * also be called on its own.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;
using DorraBex.Offline.Storage;

namespace DorraBex.Offline.CaseTracking
{
    /// <summary>
    /// Prints a case's tracking details, as the case history window shows them: the case and its
    /// applicants, the loan, the property and each stage of the case's progress. The user picks
    /// the printer first.
    /// </summary>
    public class CasetrackPrinter
    {
        private readonly Case _master;
        private readonly CaseInfo _details;
        /// <summary>
        /// Filled by the BeginPrint handler before the first page and read by every PrintPage call;
        /// null until a job starts.
        /// </summary>
        private List<string> _lines;
        /// <summary>
        /// The next line to draw. It carries over between pages, so each page starts where the
        /// previous one stopped.
        /// </summary>
        private int _nextLine;

        /// <param name="master">The case (type and club).</param>
        /// <param name="details">The case itself, or the property printed.</param>
        public CasetrackPrinter(Case master, CaseInfo details)
        {
            _master = master;
            _details = details;
        }

        /// <summary>
        /// The text printed, a line at a time.
        /// </summary>
        public IList<string> GetLines()
        {
            List<string> lines = new List<string>();
            // The " for case" part is left out when the case has no id.
            lines.Add("Case Tracking Details" + (string.IsNullOrEmpty(_details.CaseID) ? string.Empty : " for case " + _details.CaseID));
            lines.Add(string.Empty);
            lines.Add("Type: " + _master.DisplayType);
            lines.Add("Club/Network: " + _master.Club);
            lines.Add("Applicant 1: " + JoinName(_details.Applicant1Title, _details.Applicant1Forename, _details.Applicant1Surname));
            string applicant2 = JoinName(_details.Applicant2Title, _details.Applicant2Forename, _details.Applicant2Surname);
            // The second applicant's line appears only when at least one part of that name is set,
            // because JoinName gives an empty string when every part is empty.
            if (applicant2.Length > 0)
            {
                lines.Add("Applicant 2: " + applicant2);
            }
            // Product and rate are joined only when both are set; otherwise the product stands
            // alone, and AddIfSet drops the line if that is empty too. For example, "Fixed" and
            // "4.5" give "Product: Fixed - 4.5".
            AddIfSet(lines, "Product", string.IsNullOrEmpty(_details.ProductInterestRate) || string.IsNullOrEmpty(_details.Product) ? _details.Product : _details.Product + " - " + _details.ProductInterestRate);
            // NaN marks a missing loan amount. The "0.00" format has no group separator, so 125000
            // prints as £125000.00, with the current culture's decimal mark.
            if (!float.IsNaN(_details.LoanAmount))
            {
                lines.Add("Loan Amount: \u00a3" + _details.LoanAmount.ToString("0.00", CultureInfo.CurrentCulture));
            }
            AddIfSet(lines, "Repayment Method", _details.RepaymentMethod);
            AddIfSet(lines, "Term", _details.Term);

            lines.Add(string.Empty);
            AddIfSet(lines, "Property Type", _details.PropertyType);
            AddIfSet(lines, "Property Style", _details.PropertyStyle);
            AddIfSet(lines, "Year Built", _details.YearBuilt);
            AddIfSet(lines, "Living Rooms", _details.LivingRooms);
            AddIfSet(lines, "Bedrooms", _details.Bedrooms);
            AddIfSet(lines, "Tenure", _details.Tenure);
            AddIfSet(lines, "Ground Rent", _details.GroundRent);
            AddIfSet(lines, "Unexpired Term", _details.UnexpiredTerm);
            AddIfSet(lines, "Present Market Value", _details.PresentMarketValue);
            AddIfSet(lines, "Proposed Market Value", _details.ProposedMarketValue);
            AddIfSet(lines, "Retention", _details.Retention);

            lines.Add(string.Empty);
            lines.Add("Progress:");
            // Items from GetHistory that are not Status are skipped.
            foreach (object entry in _details.GetHistory())
            {
                Status status = entry as Status;
                if (status != null)
                {
                    // DateTime.MinValue means no date and prints blank. TrimEnd then removes the
                    // trailing spaces, so "Valuation" and "Complete" with no date give "
                    // Valuation  Complete".
                    string date = status.Date == DateTime.MinValue ? string.Empty : status.Date.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                    lines.Add(string.Format("    {0}  {1}  {2}", status.Stage, status.CompletionStatus, date).TrimEnd());
                }
            }
            return lines;
        }

        /// <summary>
        /// Asks for the printer and prints; nothing is printed when the user cancels.
        /// </summary>
        public void Print()
        {
            using (PrintDocument document = new PrintDocument())
            using (PrintDialog dialog = new PrintDialog())
            {
                document.DocumentName = "Case Tracking Details";
                // The lines are rebuilt at the start of each job, so printing again uses current
                // data and starts from the first line.
                document.BeginPrint += delegate
                {
                    _lines = new List<string>(GetLines());
                    _nextLine = 0;
                };
                document.PrintPage += PrintPage;
                dialog.Document = document;
                // If the dialog is cancelled, nothing prints; both objects are still disposed by
                // the using blocks.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    document.Print();
                }
            }
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            using (Font font = new Font("Arial", 10))
            {
                float lineHeight = font.GetHeight(e.Graphics);
                float y = e.MarginBounds.Top;
                // A line is drawn only when its full height fits above the bottom margin;
                // otherwise it waits for the next page.
                while (_nextLine < _lines.Count && y + lineHeight <= e.MarginBounds.Bottom)
                {
                    e.Graphics.DrawString(_lines[_nextLine], font, Brushes.Black, e.MarginBounds.Left, y);
                    y += lineHeight;
                    _nextLine++;
                }
            }
            // While lines remain, another page is requested and PrintPage runs again with the same
            // _nextLine.
            e.HasMorePages = _nextLine < _lines.Count;
        }

        private static void AddIfSet(List<string> lines, string caption, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                lines.Add(caption + ": " + value);
            }
        }

        private static string JoinName(params string[] parts)
        {
            // Null and empty parts are dropped before joining, so ("Mr", null, "Smith") gives "Mr
            // Smith" with no double space.
            return string.Join(" ", Array.FindAll(parts, part => !string.IsNullOrEmpty(part)));
        }
    }
}
