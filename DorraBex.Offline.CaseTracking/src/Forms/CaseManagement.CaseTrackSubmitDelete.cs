/*
 * Checks, confirms and carries out case track, submission and deletion for the cases selected in
 * the grid. CaseTrackByApplicationID validates the selection and asks the user to confirm. On Yes
 * it runs CaseTrack, which tracks decisions and then applications, and refreshes the grid through
 * Search. SubmitForm sorts the ready rows into m_applicationsToSubmit by form version, validity
 * and permissions, then hands them to CaseManager.SubmitForms. Delete passes each selected row to
 * DeleteCase, which removes PDFs, linked KFI entries (through DeleteKFIID), the search index node,
 * the grid row, the stored item and message reader entries, and then writes an audit entry. Index
 * edits are made under XmlWriteLock checkouts of SearchIndex or ArchiveSearchIndex, and the
 * selected tab decides which one is used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using Microsoft.Web.Services3;
using DorraBex.DataModel;
using DorraBex.Offline;
using DorraBex.Offline.Auditing;
using DorraBex.Offline.CaseTracking.CaseTracking;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Offline.Registration;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.Offline.TabControl;
using DorraBex.Offline.UserData;
using DorraBex.Products;
using DorraBex.Registration.Core;
using DorraBex.RemoteServices;
using DorraBex.Security;
using DorraBex.SecureMessaging;
using DorraBex.Shared.Utilities;
using DorraBex.Shared.Utilities.Enums;
using DorraBex.Utilities.Exceptions;
using DorraBex.Utilities.Logging;
using DorraBex.DataModel.Enums;

namespace DorraBex.Offline.CaseTracking.Forms
{
    public partial class CaseManagement : Form, ICaseTracker
    {
        /// <summary>
        /// Returns a status code instead of acting directly. The checks run in a fixed order and
        /// the first that fails decides the code. So a selection holding both a row not ready for
        /// case track and a KFI returns CASETRACK_NOTSUBMITTED, not CASETRACK_CONTAINSILLUSTRATION.
        /// The user is asked to confirm only after every check passes; Yes runs CaseTrack and
        /// returns CaseTrackWorked.
        /// </summary>
        public int CaseTrackByApplicationID()
        {
            // Counts every selected row whatever its type; this total chooses between the
            // single-row and multi-row branches below.
            int number = this.GetNumberCasesSelected();

            // With nothing selected no other check means anything, so the method leaves before any
            // of the counting helpers run.
            if (number == 0)
            {
                // No rows suitable
                return CASETRACK_NOSELECTION_GIVESOLUTION;
            }
            else if (GetNumberDIPsSelectedWithDecision() > 1)
            {
                // You can only case track one DIP that has had a decision made
                return CASETRACK_INVALIDSELECTION;
            }
            else if (CountRowsNotReadyForCaseTrack() > 0)
            {
                // All cases to be case tracked must have been validated and saved
                return CASETRACK_NOTSUBMITTED;
            }
            else if (CountDIPsWithSubmittedFAFs() > 0)
            {
                // Cannot case track DIPs with FAFs that have been submitted
                return CASETRACK_HASFULLAPP_MULTIPLE;
            }
            else if (CountDIPsWithoutDecision() > 0)
            {
                // All DIP applications to be case tracked require a decision
                return CASETRACK_HASNODECISION_MULTIPLE;
            }
            else if (GetNumberCasesSelected("KFI") > 0)
            {
                // You cannot case track a KFI 
                return CASETRACK_CONTAINSILLUSTRATION;
            }

            // Every path that reaches the confirmation prompt sets this; paths that cannot go on
            // return early instead.
            string text;

            // A single row gets its own message and a per-case interval check, while multiple rows
            // are checked with CountRowsCaseTrackedWithinTimeLimit instead.
            if (number == 1)
            {
                // Exactly one row is selected here, so GetSelectedCase is expected to return that
                // row.
                Case selectedCase = this.GetSelectedCase();

                // A DIP whose decision is Accept or Decline bypasses the interval check in the
                // next branch, so it can be confirmed even if it was tracked recently.
                if (selectedCase.Type == "DIP"  && ((selectedCase.Decision == (int)Decision.Decline) || (selectedCase.Decision == (int)Decision.Accept)))
                {
                    text = "Please note your Certificate of Mortgage in Principle will only have been amended if you have spoken to a DorraBex Underwriter.  Do you wish to proceed?";
                }
                else if (!CaseManager.CaseTrackingAfterIntervalElapsed(selectedCase))
                {
                    // Cannot case track this case because it was last tracked too recently
                    return CASETRACK_CANTCASETRACK_SINGLE;
                }
                else
                {
                    text = "Are you sure you want to submit a case track request for this case?";
                }
            }
            else
            {
                // The upper limit on selection size is enforced only for multiple rows; a single
                // row never reaches this check.
                if (!IsSelectionBelowMaxAllowed(number))
                {
                    return CASETRACK_TOOMANYROWSSELECTED;
                }
                // Rows tracked too recently are not rejected here; they are counted so the message
                // can tell the user how many will be skipped.
                int trackedNumber = CountRowsCaseTrackedWithinTimeLimit();

                if (trackedNumber > 0)
                {
                    // When every selected row was tracked recently there is nothing left to send,
                    // so no prompt is shown.
                    if (trackedNumber == number)
                    {
                        // Only other alternative is to return no cases
                        return CASETRACK_CANTCASETRACK_MULTIPLE;
                    }

                    // Example: 5 rows selected with 2 tracked recently gives remaining 3, and the
                    // message asks about "the remaining 3 cases".
                    int remaining = number - trackedNumber;

                    // Singular and plural are chosen separately for the tracked count and the
                    // remaining count because they can differ. For example, 1 tracked and 4
                    // remaining gives "has", "this case" and "4 cases".
                    string has = (trackedNumber == 1) ? "has" : "have";
                    string those = (trackedNumber == 1) ? "this" : "these";
                    string cases = (trackedNumber == 1) ? " case" : " cases";
                    string cases2 = (remaining == 1) ? " case" : " cases";
                    text = trackedNumber.ToString() + " of the selected cases " + has +
                           " been case tracked recently. New case track requests will not be submitted for " +
                           those + cases + ". Are you sure you want to submit case track requests for the remaining " +
                           remaining.ToString() + cases2 + "?";
                }
                else
                {
                    // No selected row was tracked recently, so the question quotes the full
                    // selection count.
                    text = "Are you sure you want to submit case track requests for these " + number.ToString() + " cases?";
                }
            }

            // Only a Yes answer sends anything; any other answer leaves the selection and the
            // index unchanged.
            if (BriterioMessageBox.Show(text, "Case Track by Application ID", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The wait cursor covers the synchronous CaseTrack call, which sends the requests
                // and refreshes the grid before returning.
                Cursor.Current = Cursors.WaitCursor;
                this.CaseTrack();
                Cursor.Current = Cursors.Default;
                return (int)CaseTrackSelectorResult.CaseTrackWorked;
            }
            else
            {
                // A No answer returns CASETRACK_NOSELECTION, a different code from the
                // CASETRACK_NOSELECTION_GIVESOLUTION returned for an empty selection.
                return CASETRACK_NOSELECTION;
            }
        }

        /// <summary>
        /// Perform a Case Track by ApplicationReference, 
        /// after refinement by the Route function
        /// </summary>
        private void CaseTrack()
        {
            // Decision certificates are tracked before applications. If an
            // InvalidFormVersionException is raised, the grid refresh below is skipped and the
            // user sees the exception message instead.
            try
            {
                bool submitted = true;
                // Case track decision certificate
                submitted = this.CaseTrackDecision();

                // Case track applications
                submitted = this.CaseTrackApplications();

                // A false result means CaseTrackApplications caught an exception while building,
                // sending or stamping the request. The notice goes through Invoke so the message
                // box runs on the form's thread.
                if (!submitted)
                {
                    // There was a problem submitting the request to the webservice  
                    this.Invoke(new NotifyUserEvent(this.NotifyUser), "Web Service error. Case track request failed");
                }
                // Refresh page and dataGrid underneath
                // This will change one of the values in the dataGrids to greyed
                // uncheckable text
                this.Search(false, true);
            }
            catch (InvalidFormVersionException invalException)
            {
                // The exception message is used as a format string, with MinimumVersion as its
                // first argument.
                this.Invoke(
                    new NotifyUserEvent(this.NotifyUser),
                    string.Format(invalException.Message, invalException.MinimumVersion));
            }
        }

        /// <summary>
        /// Returns true whenever CasetrackDecisions returns. The rows come from
        /// GetSuitableRowsForCaseTrackDecision, and the sending is left to CasetrackDecisions.
        /// </summary>
        private bool CaseTrackDecision()
        {
            this.CasetrackDecisions(this.GetSuitableRowsForCaseTrackDecision());
            return true;
        }

        #region Casetrack status display methods

        /// <summary>
        /// Creates a new progress window of size totalNumber for the given request type. Decisions
        /// use the underwriter bar, while application and route requests share the requests bar;
        /// any other type creates nothing.
        /// </summary>
        private void SubmitCaseTrackStart(string type, int totalNumber)
        {
            if (type == CASE_TRACK_DECISION)
            {
                this.pBarCaseTrackUnderwriter = new ProgressBar(
                    ProgressBarModes.CaseTrackUnderwriter, totalNumber);
                this.pBarCaseTrackUnderwriter.Show();
            }
            else if (type == CASE_TRACK_APPLICATION || type == CASE_TRACK_ROUTE)
            {
                this.pBarCaseTrackRequests = new ProgressBar(
                    ProgressBarModes.CaseTrackRequests, totalNumber);
                this.pBarCaseTrackRequests.Show();
            }
        }

        /// <summary>
        /// Advances the bar for the type by one and finishes it once numSubmitted equals its
        /// MaxSize; with MaxSize 3, the call passing 3 finishes it. An unknown type leaves
        /// progressBar null, so nothing happens.
        /// </summary>
        private void SubmitCaseTrackUpdate(string type, int numSubmitted)
        {
            ProgressBar progressBar = null;

            if (type == CASE_TRACK_DECISION)
            {
                progressBar = this.pBarCaseTrackUnderwriter;
            }
            else if (type == CASE_TRACK_APPLICATION || type == CASE_TRACK_ROUTE)
            {
                progressBar = this.pBarCaseTrackRequests;
            }

            if (progressBar != null)
            {
                progressBar.Increment();

                // Completion is judged by the numSubmitted passed in, not by the bar's own count,
                // so the caller must pass the running total.
                if (numSubmitted == progressBar.MaxSize)
                {
                    progressBar.Finish();
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Closes the bar for the type and resets the cursor. It then refreshes the grid even when
        /// the type matched no bar, so the tracked state shows in the grid.
        /// </summary>
        private void SubmitCaseTrackStop(string type)
        {
            ProgressBar progressBar = null;
            if (type == CASE_TRACK_DECISION)
            {
                progressBar = this.pBarCaseTrackUnderwriter;
            }
            else if (type == CASE_TRACK_APPLICATION || type == CASE_TRACK_ROUTE)
            {
                progressBar = this.pBarCaseTrackRequests;
            }

            if (progressBar != null)
            {
                progressBar.Close();
                Cursor.Current = Cursors.Default;
            }

            this.Search(false, true);
        }

        #endregion

        /// <summary>
        /// Builds one summary per case, or one per property for Buy To Let illustrations, and sends
        /// them all in a single request. It then stamps the case track time in the search index for
        /// each summary. An empty selection returns true without sending, and any exception on the
        /// way returns false.
        /// </summary>
        private bool CaseTrackApplications()
        {
            List<Case> cases = this.GetSuitableApplicationsForCaseTrack();
            if (cases.Count > 0)
            {
                try
                {
                    List<ICaseSummary> caseSummaries = new List<ICaseSummary>();

                    foreach (var caseToTrack in cases)
                    {
                        // A Buy To Let case can hold several properties, each with its own CaseID.
                        // Each property therefore becomes its own summary, sharing the parent's
                        // form illustration.
                        if (IllustrationType.BuyToLet.Equals(caseToTrack.FormIllustration.IllustrationType))
                        {
                            caseSummaries.AddRange(this.GetCaseSummariesFromProperties(
                                                       FormTypeUtils.GetFormIllustration(caseToTrack),
                                                       caseToTrack.PropertyList));
                        }
                        else
                        {
                            caseSummaries.Add(
                                new CaseSummary(caseToTrack.CaseID, FormTypeUtils.GetFormIllustration(caseToTrack),
                                                caseToTrack.Applicant1DisplayName)
                                );
                        }
                    }
                    // One call carries all summaries; the index is stamped only if this call
                    // returns without throwing.
                    CasetrackService.Instance.RequestCasetrack(caseSummaries);

                    // Update the search index with case track times
                    foreach (var summary in caseSummaries)
                    {
                        // Stamps by ApplicationReference; a reference with no matching non-DIP
                        // document leaves the index unchanged.
                        UpdateSearchIndexEntryWithCasetrackTime(summary.ApplicationReference);
                    }
                }
                catch (Exception postException)
                {
                    Trace.TraceError(postException.Message);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Maps each property to a CaseSummary built from the property's CaseID and first applicant
        /// display name. An empty property list gives an empty result.
        /// </summary>
        private IEnumerable<ICaseSummary> GetCaseSummariesFromProperties(IFormIllustration formIllustration, IList<Property> properties)
        {
            IList<ICaseSummary> summaries = new List<ICaseSummary>();

            foreach (var propertyDetails in properties)
            {
                summaries.Add(new CaseSummary(propertyDetails.CaseID, formIllustration, propertyDetails.Applicant1DisplayName));
            }

            return summaries;
        }

        /// <summary>
        /// Sends the route held by the administrator record for routeID. Text that Convert.ToUInt32
        /// rejects throws inside the try and is reported as false. When the registered user is not
        /// an AdministratorInfo, nothing is sent but true is still returned.
        /// </summary>
        public bool CaseTrackByRoute(string routeID)
        {
            // Now, route case
            // Get Admin Info
            try
            {
                AdministratorInfo adminInfo = RegistrationManager.RegistrationService.GetUserInformation() as AdministratorInfo;
                if (adminInfo != null)
                {
                    // Jump to sub-method and associated classes
                    CasetrackService.Instance.RequestCasetrack(adminInfo.GetRoute(Convert.ToUInt32(routeID)));
                }
            }
            catch (Exception postException)
            {
                Trace.TraceError(postException.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the current local time into the timeOfLastCaseTrack element of the matching
        /// document, creating the element when it is absent. The XPath excludes DIP documents, so a
        /// DIP reference never gets a time here. The write lock is held only for the using block.
        /// </summary>
        private static void UpdateSearchIndexEntryWithCasetrackTime(string applicationReference)
        {
            using (XmlWriteLock searchIndexLock = SearchIndex.Instance.CheckOut(true))
            {
                // Only the first document whose caseID matches and whose type is not DIP is
                // updated.
                XmlNode node = searchIndexLock.Data.SelectSingleNode("/index/document[caseID='" + applicationReference + "' and type!='DIP']");

                if (node != null)
                {
                    XmlNode timeNode = node.SelectSingleNode("timeOfLastCaseTrack");

                    if (timeNode != null)
                    {
                        // Both branches write the same day-first, 24-hour layout, so the element
                        // always has one format.
                        timeNode.InnerText = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
                    }
                    else
                    {
                        // An empty namespace URI makes a plain element with no namespace;
                        // AppendChild places it after the document's existing children.
                        XmlNode newLastCaseTrackNode = searchIndexLock.Data.CreateNode(XmlNodeType.Element, "timeOfLastCaseTrack", string.Empty);
                        newLastCaseTrackNode.InnerXml = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
                        node.AppendChild(newLastCaseTrackNode);
                    }
                }
            }
        }

        /// <summary>
        /// Passes the case in the grid's current row to the property panel, but only while that
        /// panel exists and is visible. When called off the UI thread, the method re-invokes itself
        /// on the form's thread and returns.
        /// </summary>
        internal void UpdateSelectedCasePropertyList()
        {
            // The re-invoked call repeats these reads on the UI thread, so the values used below
            // come from that thread.
            DataGrids.ScrolledDataGrid ca_DataGrid = this.CurrentGrid;

            ArrayList gridData = ca_DataGrid.DataSource as ArrayList;

            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.UpdateSelectedCasePropertyList));
                return;
            }

            if (this.m_PropertyManagement != null && this.m_PropertyManagement.Visible)
            {
                // The current cell's row number indexes the data source directly, which relies on
                // grid rows being in data source order.
                Case thisCase = gridData[ca_DataGrid.CurrentCell.RowNumber] as Case;
                m_PropertyManagement.SetPropertyData(thisCase);
            }
        }

        /// <summary>
        /// Runs each selected row's SubmitCommand when the command exists and CanExecute allows it;
        /// other rows are skipped without a message. Works on dataGrid rather than CurrentGrid,
        /// then refreshes the search.
        /// </summary>
        private void SubmitSelectedCases()
        {
            ArrayList dataSource = (ArrayList)this.dataGrid.DataSource;

            for (int i = 0; i < dataSource.Count; i++)
            {
                if (this.dataGrid.IsSelected(i))
                {
                    Case thisCase = (Case)dataSource[i];
                    if (thisCase.SubmitCommand != null)
                    {
                        if (thisCase.SubmitCommand.CanExecute(null))
                        {
                            thisCase.SubmitCommand.Execute(null);
                        }
                    }
                }
            }
            this.Search(false, true);
        }

        /// <summary>
        /// Confirms with the user, filters the ready rows into m_applicationsToSubmit and hands
        /// them to CaseManager.SubmitForms. A failed form version check stops the whole submission.
        /// So does a single ready row that is invalid or lacks permissions. With several ready
        /// rows, such forms are collected and reported, and the rest still go ahead.
        /// </summary>
        private void SubmitForm()
        {
            int numSelected = this.GetNumberCasesSelected();
            // Holds row indexes into the grid data, not Case objects; they are cast back to int
            // wherever a row is read.
            ArrayList rowsToSubmit = this.GetRowsReadyForSubmission();
            int numReadyToSubmit = rowsToSubmit.Count;
            string text;

            var grid = this.dataGrid as DataGrids.ScrolledDataGrid;
            ArrayList gridData = grid.DataSource as ArrayList;

            // Returns without any message when no selected row can be submitted.
            if (numReadyToSubmit == 0)
            {
                // No rows suitable
                return;
            }
            else if (numReadyToSubmit < numSelected)
            {
                // Some selected rows cannot be submitted, so the prompt first says how many can.
                // Example: 3 selected and 1 ready gives "Only 1 of the 3 selected rows can be
                // submitted." followed by the single-case question.
                string statement = string.Empty;

                // A single ready row chooses its question by type: KFI rows are generated as
                // Illustrations, and every other type is submitted.
                if (numReadyToSubmit == 1)
                {
                    // If there is only one Case to submit, let's use a different message
                    if (((Case)gridData[(int)rowsToSubmit[0]]).Type == "KFI")
                    {
                        statement = "Are you sure you want to generate this Illustration?";
                    }
                    else
                    {
                        statement = "Are you sure you want to submit this case?";
                    }
                    text = "Only 1 of the " + numSelected.ToString() +
                        " selected rows can be submitted.\n" + statement;
                }
                else
                {
                    // GetSubmissionText inspects all ready rows to choose a question about cases,
                    // about Illustrations, or about a mix of both.
                    statement = this.GetSubmissionText(rowsToSubmit, numReadyToSubmit);
                    text = "Only " + numReadyToSubmit.ToString() +
                        " of the " + numSelected.ToString() + " selected rows can be submitted.\n" + statement;
                }
            }
            else if (numReadyToSubmit == 1)
            {
                if (((Case)gridData[(int)rowsToSubmit[0]]).Type == "KFI")
                {
                    text = "Are you sure you want to generate this Illustration?";
                }
                else
                {
                    text = "Are you sure you want to submit this case?";
                }
            }
            else
            {
                text = this.GetSubmissionText(rowsToSubmit, numReadyToSubmit);
            }

            // Nothing is sent or changed unless the user answers Yes.
            if (BriterioMessageBox.Show(text, "Submit", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // A false result means no submission proxy was obtained, and the user is told to
                // go online.
                if (GetFormSubmissionProxy())
                {
                    // Recreated for every confirmed submission and cleared after SubmitForms, so
                    // it carries only this batch.
                    m_applicationsToSubmit = new ArrayList();

                    // Collects rows rejected for validity or permissions when several rows are
                    // submitted; a single ready row is reported at once instead.
                    ArrayList invalidForms = new ArrayList();

                    foreach (int rowNumber in rowsToSubmit)
                    {
                        Case rowCase = (Case)gridData[rowNumber];

                        // A FormID above zero marks a started form that must pass the checks
                        // below; rows whose form has not been started are added unchecked.
                        if (rowCase != null && rowCase.FormID > 0)
                        {
                            // Form has been started
                            bool validity = rowCase.FormIsValid;

                            // A failed version check returns at once, so rows already accepted
                            // into m_applicationsToSubmit are not submitted either.
                            if (!CaseManager.isValidFormVersion(rowCase.FormID))
                            {
                                BriterioMessageBox.Show("Form version is invalid, please open and review before submitting", "Form is invalid", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            if (validity)
                            {
                                // Even a valid form is held back when
                                // CaseManager.HasCaseValidFsaPermissions rejects this user for the
                                // case.
                                if (CaseManager.HasCaseValidFsaPermissions(rowCase, this.user))
                                {
                                    m_applicationsToSubmit.Add(rowCase);
                                }
                                else
                                {
                                    ReferenceDataManager rdm = ReferenceDataManager.GetReferenceDataManager();
                                    // The warning text is read from reference data by its id; when
                                    // that node is absent, the fixed fallback text assigned below
                                    // is shown.
                                    XmlNode warningMessageNode =
                                        rdm.GetData("fsa_permissions/warning_messages/message[@ixvelor_id='FSA_SUBMIT_FORM']");

                                    string warningMessage = "Warning message not found. Please contact DorraBex.";

                                    if (warningMessageNode != null)
                                    {
                                        warningMessage = warningMessageNode.InnerText;
                                    }

                                    // With one ready row the warning is shown and the submission
                                    // stops; with several, the row joins invalidForms and the
                                    // others continue.
                                    if (numReadyToSubmit == 1)
                                    {
                                        BriterioMessageBox.Show(warningMessage, "Form is invalid", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        return;
                                    }
                                    else
                                    {
                                        invalidForms.Add(rowCase);
                                    }
                                }
                            }
                            else
                            {
                                if (numReadyToSubmit == 1)
                                {
                                    BriterioMessageBox.Show("This form is invalid. Only valid forms can be submitted.",
                                                       "Form is invalid", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                                    // For a lone invalid form, the invalid form details view is
                                    // opened so the user can see what failed; MdiParent is passed
                                    // as IShowForm.
                                    var invalidFormDetailsTab = new InvalidFormDetails(rowCase.Type, rowCase.FormID, MdiParent as IShowForm);
                                    invalidFormDetailsTab.Show();
                                    invalidFormDetailsTab.BringToFront();
                                    return;
                                }
                                else
                                {
                                    invalidForms.Add(rowCase);                                  
                                }
                            }
                        }
                        else
                        {
                            // Form has not been started. Let CaseManager deal with this.
                            m_applicationsToSubmit.Add(rowCase);

                        }
                    }

                    // Any invalid forms?
                    if (invalidForms.Count > 0)
                    {
                        // One invalid form gets a sentence naming its type and surname; several
                        // get a list of surnames. An empty surname appears as "(No applicant
                        // name)".
                        if (invalidForms.Count == 1)
                        {
                            string name = ((Case)invalidForms[0]).Applicant1Surname != string.Empty
                                                ? ((Case)invalidForms[0]).Applicant1Surname
                                                : "(No applicant name)";

                            var msg = string.Format("The {0} for applicant {1} is invalid. Only valid forms can be submitted.", ((Case)invalidForms[0]).Type, name);

                            BriterioMessageBox.Show(msg, "Form is invalid", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else
                        {
                            string invalidString = "The following forms are invalid and cannot be submitted:\n";

                            for (int i = 0; i < invalidForms.Count; i++)
                            {
                                Case invalidCase = ((Case)invalidForms[i]);
                                invalidString += (invalidCase.Applicant1Surname != string.Empty) ? invalidCase.Applicant1Surname : "(No applicant name)";
                                // A separator follows every name but the last, so three forms give
                                // "first, second, third".
                                if (i < invalidForms.Count - 1)
                                {
                                    invalidString += ", ";
                                }
                            }

                            BriterioMessageBox.Show(invalidString, "Invalid forms", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }

                    // The invalid forms have been reported, but the accepted rows are still
                    // submitted; if every row was rejected, an empty list is passed.
                    CaseManager.SubmitForms(this.m_applicationsToSubmit, this.m_messageReader, this.user, this);
                    // Refresh page and dataGrid underneath
                    this.Search(false, true);
                    // Cleared after the refresh so no row carries over into the next submission.
                    this.m_applicationsToSubmit.Clear();
                }
                else
                {
                    BriterioMessageBox.Show("You must be connected to the internet to submit cases. Please go online and try again.",
                        "DorraBex Online : Warning",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                        );
                }
            }
        }

        /// <summary>
        /// Counts KFI rows among the given row indexes to choose one of three questions: none are
        /// KFI, all are KFI, or a mix. Rows are read from this.data rather than from the grid's
        /// data source.
        /// </summary>
        private string GetSubmissionText(ArrayList ids, int numReadyToSubmit)
        {
            string text = string.Empty;

            int illustrationCount = 0;

            foreach (int row in ids)
            {
                Case thisCase = (Case)this.data[row];
                if (thisCase.FormIllustration.FormType == FormType.Kfi)
                {
                    illustrationCount++;
                }
            }

            if (illustrationCount == 0)
            {
                // Example: 4 rows with no KFI gives "Are you sure you want to submit these 4
                // cases?".
                text = "Are you sure you want to submit these " + numReadyToSubmit.ToString() +
                       " cases?";
            }
            else if (illustrationCount == numReadyToSubmit)
            {
                // Example: 4 rows that are all KFI gives "Are you sure you want to generate these
                // 4 Illustrations?".
                text = "Are you sure you want to generate these " + numReadyToSubmit.ToString() + " Illustrations?";
            }
            else
            {
                // A mixed selection gets a question without a count.
                text = "Are you sure you want to submit these cases / generate Illustrations?";
            }
            return text;
        }

        /// <summary>
        /// CaseTrack calls this through Invoke so the message box is shown on the form's thread.
        /// </summary>
        private void NotifyUser(string message)
        {
            BriterioMessageBox.Show(message, "DorraBex Online Information");
        }

        /// <summary>
        /// Collects the selected row indexes first, then deletes the rows one by one through
        /// DeleteCase. The search is refreshed only if at least one row was removed.
        /// </summary>
        private void Delete()
        {
            var grid = this.CurrentGrid;
            ArrayList gridData = grid.DataSource as ArrayList;
            // The selection is read in full before any row is removed, because DeleteCase removes
            // rows from gridData.
            ArrayList indicesToDelete = new ArrayList();

            // work out which rows are to be deleted
            for (int i = 0; i < gridData.Count; i++)
            {
                // Every row is tested in order, so the collected indexes are in ascending order,
                // which the offset below relies on.
                if (grid.IsSelected(i))
                {
                    indicesToDelete.Add(i);
                }
            }

            //
            // delete from the bottom upwards, so that re-ordering the list to fill the
            // gaps in the middle doesn't change the locations of the rest
            //
            int deleted = 0;

            for (int i = 0; i < indicesToDelete.Count; i++)
            {
                // Indexes ascend, and each successful removal moves later rows up by one, so the
                // number removed so far is subtracted. Example: rows 2 and 5 are selected; after
                // row 2 goes, the old row 5 sits at 4. A row whose delete fails stays put and
                // leaves the offset unchanged.
                int gridIndex = ((int)indicesToDelete[i]) - deleted;
                Case thisCase = (Case)gridData[gridIndex];

                // DeleteCase receives the adjusted index so it can remove the matching row from
                // gridData itself.
                if (this.DeleteCase(thisCase, gridIndex))
                {
                    deleted++;
                }
            }

            if (deleted > 0)
            {
                // refresh page and dataGrid underneath
                this.Search(false, true);
            }
        }

        /// <summary>
        /// Returns true only when the row was removed from gridData, and every false return comes
        /// before that removal, which keeps Delete's offset correct. A case with a DeleteCommand
        /// hands the work to that command. Any other case is located in the search index and
        /// removed together with its PDFs, linked KFIs, stored item, message reader entries and an
        /// audit entry.
        /// </summary>
        private bool DeleteCase(Case caseToDelete, int gridIndex)
        {
            DataGrids.ScrolledDataGrid grid = this.CurrentGrid;

            var gridData = grid.DataSource as ArrayList;

            SearchIndexXmlDataSource workingSearchIndex;

            string strPdfLocation;

            // Determine whether we are dealing with current or archive references
            if (caseManagementTabControl.SelectedTab.Name == tabArchivedCases.Name)
            {
                // The archive tab selects the archive index and archive PDF folder; the same tab
                // test is repeated below for the storage call.
                workingSearchIndex = ArchiveSearchIndex.Instance;
                strPdfLocation = this.m_ArchivePdfLocation;
            }
            else
            {
                workingSearchIndex = SearchIndex.Instance;
                strPdfLocation = this.m_CurrentKfiPdfLocation;
            }

            // A DeleteCommand replaces every index-based step below; when it cannot execute, false
            // is returned and the row stays.
            if (caseToDelete.DeleteCommand != null)
            {
                if (!caseToDelete.DeleteCommand.CanExecute(null))
                {
                    return false;
                }
                caseToDelete.DeleteCommand.Execute(null);

                // Bypass selected changed event
                grid.BindingContext[gridData].SuspendBinding();

                // gridIndex is the position already adjusted by Delete, so it points at this case.
                gridData.RemoveAt(gridIndex);
                
                // Reinstate selected changed event
                grid.BindingContext[gridData].ResumeBinding();

                return true;
            }

            // The index stays checked out for writing until the method returns, covering the
            // lookups and removals below. DeleteKFIID checks out the index passed to it again
            // while this lock is held.
            using (XmlWriteLock searchIndexLock = workingSearchIndex.CheckOut(true))
            {
                XmlNode docNode;

                // Route-tracked cases are found by caseID, all others by formID, each combined
                // with the case type.
                if (caseToDelete.CaseTrackedByRoute)
                {
                    docNode = searchIndexLock.Data.SelectSingleNode(String.Format("/index/document[caseID='{0}' and type='{1}']", caseToDelete.CaseID, caseToDelete.Type));

                }
                else
                {
                    docNode = searchIndexLock.Data.SelectSingleNode(String.Format("/index/document[formID='{0}' and type='{1}']", caseToDelete.FormID, caseToDelete.Type));
                }

                // Becomes false when DeleteKFIID reports a linked KFI whose PDF could not be
                // deleted; the case is then kept.
                bool allIllustrationsDeleted = true;

                if (docNode != null)
                {
                    // Which files are removed depends on the case. A KFI deletes its PDF from the
                    // chosen folder, a DIP deletes its decision certificate, and a BTLDIP deletes
                    // each property's certificate. An open file stops the delete for a KFI or a
                    // DIP, but for a BTLDIP it is only traced.
                    if (caseToDelete.FormIllustration.FormType == FormType.Kfi)
                    {
                        // This is an illustration attached to the form from which either an FAF or DIP or AIP or BTLFAF or BTLDIP  has been submitted
                        string pdf = caseToDelete.KFIPDFpath;

                        if (!string.IsNullOrEmpty(pdf))
                        {
                            // Remove the Illustration file
                            var pdfFile = new FileInfo(string.Format("{0}\\{1}", strPdfLocation, caseToDelete.KFIPDFpath));

                            if (pdfFile.Exists)
                            {
                                try
                                {
                                    pdfFile.Delete();
                                }
                                catch (IOException)
                                {
                                    // An IOException is taken to mean the PDF is open; the case
                                    // remains in the index and in the grid.
                                    BriterioMessageBox.Show("Illustration " + caseToDelete.CaseID + " cannot be deleted because the PDF document (" +
                                                       pdfFile.Name + ") is open. Please close the PDF document and try again.", "Delete");

                                    return false;
                                }
                            }
                        }
                    }
                    else if (caseToDelete.Type == "DIP")
                    {
                        // DIP Decision Certificate

                        string dcPath = caseToDelete.DecisionCertificate;

                        if (!string.IsNullOrEmpty(dcPath))
                        {
                            // The decision certificate value is used as a path on its own, not
                            // joined to strPdfLocation as KFI PDFs are.
                            var dcFile = new FileInfo(caseToDelete.DecisionCertificate);
                            if (dcFile.Exists)
                            {
                                try
                                {
                                    dcFile.Delete();
                                }
                                catch (IOException)
                                {
                                    BriterioMessageBox.Show("DIP " + caseToDelete.CaseID + " cannot be deleted because the PDF Decision Certificate document (" + 
                                                       dcFile.Name + ") is open. Please close this file and try again.", "DorraBex Online", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                            }
                        }
                    }
                    else if (caseToDelete.Type == "BTLDIP")
                    {
                        foreach (Property property in caseToDelete.PropertyList)
                        {
                            // A property with an empty certificate path is skipped.
                            if (property.DecisionCertificate.Length > 0)
                            {
                                var dcFile = new FileInfo(property.DecisionCertificate);
                                if (dcFile.Exists)
                                {
                                    try
                                    {
                                        dcFile.Delete();
                                    }
                                    catch (IOException ex)
                                    {
                                        // A certificate that cannot be deleted does not stop a
                                        // BTLDIP delete; it is written to trace and the loop goes
                                        // on.
                                        Trace.WriteLine(
                                            string.Format(
                                                "Problem removing Decision Certificate for Buy To Let DIP {0} because the PDF Decision Certificate document {1} was open.",
                                                caseToDelete.CaseID, dcFile.Name), "Error");
                                        Trace.WriteLine(ex);
                                    }
                                }
                            }
                        }
                    }

                    // The KFIs element lists the formIDs of illustrations linked to this document.
                    // Each is deleted through DeleteKFIID, stopping at the first whose PDF is
                    // open.
                    XmlNode kfis = docNode.SelectSingleNode("KFIs");

                    if (kfis != null)
                    {
                        foreach (XmlNode kfi in kfis)
                        {
                            if (!DeleteKFIID(kfi.InnerText, workingSearchIndex))
                            {
                                allIllustrationsDeleted = false;
                                // KFIs earlier in the list stay deleted; only the remaining ones
                                // and this case are kept.
                                break;
                            }
                        }
                    }


                    // BTLFAFSs|BTLDIPs can have any DIPs associate with them
                    XmlNode associatedDIPs = docNode.SelectSingleNode("associatedForms");

                    //For a new BTLFAF the associatedFormsnode does not exist so raising a null ref exeption.
                    if (associatedDIPs != null)
                    {
                        // Each associated entry is a formID that may begin with BTLDIP or DIP; the
                        // prefix is stripped to match the formID element of the DIP or BTLDIP
                        // document.
                        foreach (XmlNode associatedDIP in associatedDIPs)
                        {
                            string formID = associatedDIP.InnerText;

                            // associated is stored as formID 

                            // when doing the searchIndex.
                            if (formID.StartsWith("BTLDIP"))
                            {
                                // Replace removes every occurrence of the text, not only the
                                // leading one. For example, "BTLDIP42" becomes "42", and "DIP17"
                                // is handled by the next check to give "17".
                                formID = formID.Replace("BTLDIP", "");
                            }

                            if (formID.StartsWith("DIP"))
                            {
                                formID = formID.Replace("DIP", "");
                            }

                            string query = string.Format(
                                "/index/document[formID='{0}' and (type='DIP' or type='BTLDIP') ]", formID);

                            XmlNode foundNode = searchIndexLock.Data.SelectSingleNode(query);

                            if (foundNode == null)
                            {
                                // A missing associated document throws instead of being skipped,
                                // which leaves the method by exception; the using block still
                                // disposes the lock.
                                throw new XPathException(query);
                            }

                            // kfis is reused for the associated DIP's list. Entries equal to this
                            // document's formID are removed, which unlinks the deleted form from
                            // that DIP.
                            kfis = foundNode.SelectSingleNode("KFIs");

                            if (kfis != null)
                            {
                                foreach (XmlNode kfi in kfis)
                                {
                                    if (docNode.SelectSingleNode("formID") != null
                                            &&
                                        kfi.InnerText == docNode.SelectSingleNode("formID").InnerText)
                                    {
                                        kfis.RemoveChild(kfi);
                                    }
                                }
                            }
                        }
                    }

                    // A KFI that could not be deleted keeps the whole case in the index and in the
                    // grid.
                    if (!allIllustrationsDeleted)
                    {
                        BriterioMessageBox.Show(
                            "Case " + caseToDelete.CaseID +
                            " cannot be deleted because one or more of the Illustration PDF documents associated with it are open. Please close the PDF document(s) and try again.",
                            "Delete");

                        return false;
                    }

                    // The index node is removed before the grid row, while the write lock is still
                    // held.
                    docNode.ParentNode.RemoveChild(docNode);
                    // Bypass selected changed event
                    grid.BindingContext[gridData].SuspendBinding();

                    gridData.RemoveAt(gridIndex);

                    // Reinstate selected changed event
                    grid.BindingContext[gridData].ResumeBinding();

                    // remove from file system
                    try
                    {
                        // Determine whether we are dealing with current or archive references
                        if (caseManagementTabControl.SelectedTab.Name == tabArchivedCases.Name)
                        {
                            // The stored item key is the type followed by the formID, so type DIP
                            // with FormID 12 gives "DIP12". The archive tab uses the archive
                            // store.
                            this.storageManager.RemoveFromArchive(caseToDelete.Type + caseToDelete.FormID);
                        }
                        else
                        {
                            this.storageManager.Remove(caseToDelete.Type + caseToDelete.FormID);
                        }
                    }
                    catch
                    {
                        // A storage failure is only reported. The index node and grid row are
                        // already gone, and the method still returns true.
                        BriterioMessageBox.Show("Could not delete file from disk.", "Delete");
                    }

                    // remove from messageReader
                    if (caseToDelete.CaseID != string.Empty)
                    {
                        // if the type is a DIP then remove the AIPs in the Message Reader.  
                        this.m_messageReader.Remove(caseToDelete.CaseID, caseToDelete.Type == "DIP" ? "AIP" : caseToDelete.Type);

                        // Message reader entries are keyed by CaseID and a message type. CaseTrack
                        // messages are cleared for every type of case, and an empty CaseID skips
                        // both removals.
                        this.m_messageReader.Remove(caseToDelete.CaseID, "CaseTrack");
                    }

                    // Write Audit entry
                    string caseType = caseToDelete.Type;
                    // The audit entry records the user's id and role, the case type as target, and
                    // the case's CaseID.
                    CaseManager.WriteAuditEntry(user.RALDAROUserID, "Delete",
                    user.usrRole.ToString(), caseType, Audit.AESTATUS_SUCCESS, Audit.AEDESC_FORM_DELETED,
                    caseToDelete.CaseID, true);

                    return true;
                }
                // Reached only when no index document matched; the row stays in the grid and false
                // is returned.
                System.Diagnostics.Trace.Write(
                    string.Format(
                        "Failed to locate form {0} with FormID {1} and CaseID{2}", 
                        caseToDelete.Type, 
                        caseToDelete.FormID,
                        caseToDelete.CaseID
                        ),
                    "Warning");
                return false;
            }
        }

        //remove the given KFI reference from search index and disk
        private bool DeleteKFIID(string formID, SearchIndexXmlDataSource searchIndex)
        {

            // Uses the same tab test as DeleteCase, so the PDF folder matches the index passed in
            // when both come from the same tab.
            string strPdfLocation;

            // Determine whether we are dealing with current or archive references
            if (caseManagementTabControl.SelectedTab.Name == tabArchivedCases.Name)
            {
                strPdfLocation = this.m_ArchivePdfLocation;
            }
            else
            {
                strPdfLocation = this.m_CurrentKfiPdfLocation;
            }

            using (XmlWriteLock searchIndexLock = searchIndex.CheckOut(true))
            {
                // Matches on formID alone, without a type condition, so the type is checked after
                // the lookup.
                XmlNode foundNode = searchIndexLock.Data.SelectSingleNode("/index/document[formID='" + formID + "']");

                if (foundNode == null)
                {
                    Trace.Write(string.Format("Attempt to delete a case which does not exist [formID={0} type='KFI']", formID), "Warning");
                    // A missing entry counts as success, so DeleteCase goes on with the remaining
                    // KFIs.
                    return true;
                }

                // check that this is a KFI
                string type = XmlUtils.GetInnerText(foundNode, "type");
                
                //
                // remove the pdf from the file system
                //
                string pdf = XmlUtils.GetInnerText(foundNode, "pdf");
                
                // An entry of any other type is left in place and only traced, and the method
                // still returns true.
                if (type == "KFI")
                {
                    if (pdf != string.Empty)
                    {
                        var pdfFile = new FileInfo(string.Format("{0}\\{1}", strPdfLocation, pdf));

                        if (pdfFile.Exists)
                        {
                            try
                            {
                                pdfFile.Delete();
                            }
                            catch (IOException)
                            {
                                // This is the only false return: the PDF exists but could not be
                                // deleted, so the index entry and the stored item are both kept.
                                return false;
                            }
                        }
                    }

                    try
                    {
                        // Determine whether we are dealing with current or archive references
                        if (caseManagementTabControl.SelectedTab.Name == tabArchivedCases.Name)
                        {
                            // type is "KFI" here, so the stored item key is "KFI" followed by the
                            // formID.
                            this.storageManager.RemoveFromArchive(type + formID);
                        }
                        else
                        {
                            this.storageManager.Remove(type + formID);
                        }
                    }
                    catch
                    {
                        BriterioMessageBox.Show("Could not delete file from disk.", "Delete");
                    }
                    
                    

                    //
                    // remove the entry from the search index
                    //
                    foundNode.ParentNode.RemoveChild(foundNode);
                    
                    // foundNode is detached but still holds its children, so its caseID can still
                    // be read for the audit entry.
                    CaseManager.WriteAuditEntry(user.RALDAROUserID, "Delete", user.usrRole.ToString(), 
                                Audit.AETARGET_KFI, Audit.AESTATUS_SUCCESS, Audit.AEDESC_FORM_DELETED, 
                                XmlUtils.GetInnerText(foundNode, "caseID"), true);
                }
                else
                {
                    Trace.Write(string.Format("Attempt to delete an associated KFI that is actually a {0} [formID='{1}'].", type, formID), "Warning");
                }
            }
            return true;
        }

        /// <summary>
        /// Opens the view that fits the row's type. DIP rows open the decision certificate, and FAF
        /// and BTLFAF rows open the history page. Other types are only logged at info level, and an
        /// entry that is not a Case does nothing.
        /// </summary>
        private void OpenDetails(int rowNumber, ArrayList gridsDataSource)
        {
            var theCase = gridsDataSource[rowNumber] as Case;

            if (theCase != null)
            {
                // Types are matched by exact string, so a BTLDIP is not treated as a DIP and falls
                // to the default case.
                switch (theCase.Type)
                {
                    case "DIP":
                        this.OpenDecisionCertificate(theCase);
                        break;
                    case "BTLFAF":
                    case "FAF":
                        this.OpenHistoryPage(theCase);
                        break;
                    default:
                        Logging.Log.InfoFormat("No details type for '{0}'", theCase.DisplayType);
                        break;
                }
            }
        }
    }
}
