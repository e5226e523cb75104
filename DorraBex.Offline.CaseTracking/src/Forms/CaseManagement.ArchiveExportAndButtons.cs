/*
 * Runs the actions on the case-management screen's selected rows: exporting stored form data to
 * CSV files, archiving or restoring cases along with their associated cases, the periodic
 * auto-archive prompt, submission, deletion, editing, pre-population, opening KFI documents and
 * resetting the search fields. Most actions take their rows from the live grid (dataGrid) or the
 * archive grid (archivedCasesGrid), chosen either by the action or by the selected tab through
 * CurrentGrid. Changes go through CaseManager and storageManager, and then Search or PerformSearch
 * reloads the grid so it shows the new state. Search-index XML is read under an XmlReadLock and
 * written under an XmlWriteLock, each held only for the length of its using block.
 */
#region using

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DorraBex.Offline.CaseTracking.CaseTracking;
using DorraBex.Offline.CaseTracking.CaseTracking.Forms;
using DorraBex.Offline.CaseTracking.DataGrids;
using DorraBex.Offline.CaseTracking.Decisions;
using DorraBex.Offline.CaseTracking.Decisions.Forms;
using DorraBex.Offline.CaseTracking.FormServices;
using DorraBex.Offline.CaseTracking.PrePopulation;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.Offline.UserData;
using DorraBex.Offline.Storage.SystemParameters;
using DorraBex.RemoteServices;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.Exceptions;
using DorraBex.Offline.Registration;
using DorraBex.Offline.TabControl;

#endregion using

namespace DorraBex.Offline.CaseTracking.Forms
{
    public partial class CaseManagement : Form, ICaseTracker
    {
        /// <summary>
        /// Checks for a decision first, so a case with a decision number above zero always opens
        /// DecisionDetails, whatever its status; without one, the user is told whether a decision
        /// is pending or absent.
        /// </summary>
        private void OpenDecisionCertificate(Case selectedCase)
        {
            if (selectedCase.Decision > 0)
            {
                DecisionDetails decisionDetails = new DecisionDetails(selectedCase, selectedCase.Type);
                decisionDetails.ShowDialog(this);
                return;
            }

            // A case that is both submitted and complete but has no decision yet is waiting for a
            // returned decision; every other status combination falls through to the "no decision"
            // message.
            if (selectedCase.TransactionStatus == "Submitted" && selectedCase.Status == "Complete")
            {
                BriterioMessageBox.Show("A decision for this DIP is still being processed.  Please wait for decisions to be returned.", "Awaiting Decision", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            BriterioMessageBox.Show("There is currently no decision for this DIP.", "Awaiting Decision", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// With at least one property, opens a modal history page for the first property only;
        /// otherwise opens a non-modal page parented to MdiParent. The null check comes before
        /// Count so a case without a property list takes the second path.
        /// </summary>
        private void OpenHistoryPage(Case selectedCase)
        {
            if (selectedCase.PropertyList != null && selectedCase.PropertyList.Count > 0)
            {
                HistoryPage propertyHistoryPage = new HistoryPage(selectedCase, selectedCase.PropertyList[0]);
                propertyHistoryPage.ShowDialog(this);
                return;
            }

            HistoryPage historyPage = new HistoryPage(selectedCase, MdiParent);
            historyPage.Show();
        }

        /// <summary>
        /// Writes one CSV file per selected row of the live grid into the folder chosen in the save
        /// dialog, and returns at once if the dialog is cancelled. A failure on one case is traced
        /// and its storage key recorded, so the loop goes on with the rest. Delete is called only
        /// when no case failed, so a partial failure never triggers it.
        /// </summary>
        public void ExportToCSV(bool deleteAfterExport)
        {
            saveFileDialog1.Filter = "csv files (*.csv)|*.csv";
            saveFileDialog1.FilterIndex = 0;
            saveFileDialog1.RestoreDirectory = true;
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            int exportedCount = 0;
            ArrayList failedKeys = new ArrayList();
            string message;
            string caption;

            // Row i of dataGrid is matched with data[i], so this relies on the grid rows being in
            // the same order as the data list.
            for (int i = 0; i < data.Count; i++)
            {
                Case currentCase = (Case)data[i];
                try
                {
                    if (dataGrid.IsSelected(i))
                    {
                        WriteToCSV(currentCase);
                        exportedCount++;
                    }
                }
                catch (Exception ex)
                {
                    Trace.Write(ex.Message);
                    // The key reported here is the case's StorageKey, not the Type plus FormID key
                    // that WriteToCSV uses to load the data.
                    failedKeys.Add(currentCase.StorageKey);
                }
            }

            if (failedKeys.Count > 0)
            {
                caption = "Export Failed";
                message = "The csv files for the following form(s) could not be saved to disk:\n";
                foreach (string failedKey in failedKeys)
                {
                    message = message + failedKey + "\n";
                }

                // The plain-text notice is added only when fewer cases failed than succeeded: for
                // example, 1 failed and 3 exported adds it, while 2 failed and 2 exported does
                // not.
                if (failedKeys.Count < exportedCount)
                {
                    message += "\nThe data in the successfully exported files is saved in plain-text format and is therefore not encrypted. The security of this information is the responsibility of the intermediary.";
                }
            }
            else
            {
                if (deleteAfterExport)
                {
                    Delete();
                }

                message = "The data in the exported files is saved in plain-text format and is therefore not encrypted. The security of this information is the responsibility of the intermediary.";
                caption = "Export Complete";
            }

            BriterioMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Builds a two-line CSV from the stored XML: a header of field names and a line of their
        /// values, in the same order. When no data is stored under the key it returns without
        /// writing anything, and ExportToCSV still counts that case as exported. It also writes an
        /// archive audit entry for the case.
        /// </summary>
        private void WriteToCSV(Case currentCase)
        {
            // For example, Type "DIP" with FormID 42 gives the storage key "DIP42".
            string storageKey = currentCase.Type + currentCase.FormID.ToString();
            // The file goes in the folder chosen in the dialog as "<Type>_<chosen
            // name>_<dd-MM-yyyy HH-mm-ss>_<form id><extension>". Picking "cases.csv" for a DIP gives
            // "DIP_cases_" plus the timestamp, "_", the form id and ".csv". The form id keeps apart
            // the names of cases of the same type exported within the same second.
            string exportFileName = Path.GetDirectoryName(saveFileDialog1.FileName) + "\\" + currentCase.Type + "_"
                + Path.GetFileNameWithoutExtension(saveFileDialog1.FileName) + "_"
                + DateTime.Now.ToString("dd-MM-yyyy HH-mm-ss") + "_" + currentCase.FormID.ToString()
                + Path.GetExtension(saveFileDialog1.FileName);

            XmlDocument formData = (XmlDocument)storageManager.GetData(storageKey);
            if (formData == null)
            {
                return;
            }

            // "//" selects field elements at any depth under form/data, and document order sets
            // the column order of both lines.
            XmlNodeList fields = formData.SelectNodes("form/data//field");
            int fieldCount = fields.Count;
            string csvContent = "";

            for (int i = 0; i < fieldCount; i++)
            {
                // A field with no name attribute makes Attributes["name"] null, so this throws and
                // the caller records the case as failed.
                csvContent += fields[i].Attributes["name"].Value;
                if (i < fieldCount - 1)
                {
                    csvContent += ", ";
                }
            }
            csvContent += "\n";

            for (int i = 0; i < fieldCount; i++)
            {
                XmlAttribute valueAttribute = fields[i].Attributes["value"];
                // The value attribute takes precedence over the element's text. The "{null}"
                // marker becomes an empty cell.
                string fieldValue = valueAttribute != null ? valueAttribute.Value : fields[i].InnerText;
                if (fieldValue == "{null}")
                {
                    fieldValue = "";
                }

                // Line breaks and commas are removed rather than quoted, so each value stays on
                // one line and in one cell; for example, "1,000\r\n" becomes "1000". Because the
                // separator is ", ", every value after the first starts with a space.
                csvContent += fieldValue.Replace("\n", string.Empty).Replace("\r", string.Empty).Replace(",", string.Empty);
                if (i < fieldCount - 1)
                {
                    csvContent += ", ";
                }
            }
            csvContent += "\n";

            // DIP cases are recorded in the audit under the type "AIP"; all other types are
            // recorded as they are.
            string auditFormType = currentCase.Type;
            if (auditFormType == "DIP")
            {
                auditFormType = "AIP";
            }

            // The audit entry is written before the file is opened, so it is already recorded if
            // creating or writing the file then throws.
            CaseManager.WriteAuditEntry(user.RALDAROUserID, "Archive", user.usrRole.ToString(), auditFormType, Audit.AESTATUS_SUCCESS, Audit.AEDESC_FORM_ARCHIVED, currentCase.CaseID, true);

            // FileMode.Create replaces any existing file with the same name.
            using (FileStream fileStream = new FileStream(exportFileName, FileMode.Create, FileAccess.Write))
            {
                using (StreamWriter writer = new StreamWriter(fileStream))
                {
                    writer.Write(csvContent);
                    writer.Flush();
                }
            }
        }

        /// <summary>
        /// Stores the decision result through CaseManager first, then searches again so the grid
        /// shows the new result.
        /// </summary>
        private void UpdateSearchIndexWithDecisionResult(string submissionResult, DipDecision decision)
        {
            CaseManager.UpdateDecisionResult(submissionResult, decision, storageManager, user);
            Search(false, true);
        }

        /// <summary>
        /// Looks up the form's details by ID and submits them, passing this form as the tracker.
        /// The grid is refreshed whatever the outcome, and the result of CaseManager.SubmitForm is
        /// returned.
        /// </summary>
        public bool SubmitSingleForm(string formID, string formType)
        {
            FormInfo formInfo = FormInfoManager.GetFormInfo(formID);
            bool submitted = CaseManager.SubmitForm(formInfo, null, user, this);
            Search(false, true);
            return submitted;
        }

        /// <summary>
        /// Finds the search-index document whose caseID equals applicationID and submits it by its
        /// formID. The submission and both searches run while the read lock on the index is still
        /// held.
        /// </summary>
        private void SubmitSingleForm(string applicationID)
        {
            using (XmlReadLock readLock = SearchIndex.Instance.Read())
            {
                XmlNode document = readLock.Data.SelectSingleNode("/index/document[caseID='" + applicationID + "']");
                SubmitSingleForm(XmlUtils.GetInnerText(document, "formID"), XmlUtils.GetInnerText(document, "type"));
                Search(false, true);
            }
        }

        /// <summary>
        /// Archive reads the selection from the live grid; any other action reads it from the
        /// archive grid.
        /// </summary>
        private void ArchiveOrRestoreSelectedCases(ArchiveAction action)
        {
            List<Case> selectedCases = new List<Case>();
            ScrolledDataGrid grid;
            if (action == ArchiveAction.Archive)
            {
                grid = dataGrid;
            }
            else
            {
                grid = archivedCasesGrid;
            }

            ArrayList gridData = (ArrayList)grid.DataSource;
            for (int i = 0; i < gridData.Count; i++)
            {
                if (grid.IsSelected(i))
                {
                    selectedCases.Add((Case)gridData[i]);
                }
            }

            ArchiveOrRestoreCases(selectedCases, action);
        }

        /// <summary>
        /// Chooses the index and grid from the action, and throws for anything other than Archive
        /// or Restore. It widens the selection with associated cases, asks for confirmation with a
        /// list of every case, and on Yes archives or restores them through CaseManager behind a
        /// progress bar. It then reloads the grid and shows the feedback. If the widened list is
        /// empty, no dialog is shown.
        /// </summary>
        private void ArchiveOrRestoreCases(List<Case> selectedCases, ArchiveAction action)
        {
            List<Case> casesToProcess;
            SearchIndexXmlDataSource searchIndex;
            StringBuilder confirmationMessage = new StringBuilder();
            string feedback = string.Empty;
            ScrolledDataGrid grid;

            if (action == ArchiveAction.Archive)
            {
                searchIndex = SearchIndex.Instance;
                grid = dataGrid;
            }
            else if (action == ArchiveAction.Restore)
            {
                searchIndex = ArchiveSearchIndex.Instance;
                grid = archivedCasesGrid;
            }
            else
            {
                throw new ArgumentException("Unsupported action " + action.ToString());
            }

            ArrayList gridData = (ArrayList)grid.DataSource;
            ProgressBar progressBar;
            IList<Case> applicationMetadata = AppMetadataRepostiory.GetApplicationMetadata();

            // The read lock is released when this block ends, so it is not held while the
            // confirmation dialog is open.
            using (XmlReadLock readLock = searchIndex.Read())
            {
                casesToProcess = CaseManager.AddAssociatedCases(selectedCases, readLock.Data, applicationMetadata);
            }

            if (casesToProcess.Count > 0)
            {
                confirmationMessage.AppendFormat("\nAre you sure you would like to {0} the selected case(s) ?\n\nAll Associated documents will also be archived\n", action.ToString().ToLower());

                foreach (Case caseToProcess in casesToProcess)
                {
                    confirmationMessage.AppendLine();
                    if (caseToProcess.FormType == raldaroFormType.KFI)
                    {
                        confirmationMessage.AppendFormat("Case Selected: {0} \t\t Reference No: {1}\r\n", caseToProcess.Type, caseToProcess.CaseID);
                    }
                    else
                    {
                        confirmationMessage.AppendFormat("Case Selected: {0} \t Reference No: {1}\r\n", caseToProcess.Type, caseToProcess.CaseID);
                    }

                    if (caseToProcess.AssociatedCases.Count > 0)
                    {
                        StringBuilder associatedTypes = new StringBuilder();
                        int associatedCount = 0;
                        // Associated types are joined with " & "; for example, an FAF and a KFI
                        // give "FAF & KFI".
                        foreach (Case associatedCase in caseToProcess.AssociatedCases)
                        {
                            if (associatedCount > 0)
                            {
                                associatedTypes.Append(" & ");
                            }
                            associatedTypes.Append(associatedCase.Type);
                            associatedCount++;
                        }

                        confirmationMessage.AppendLine();
                        confirmationMessage.AppendFormat("Associated case(s): \t\t Form: {0} \r\n\n", associatedTypes.ToString());
                    }
                }

                if (BriterioMessageBox.Show(confirmationMessage.ToString(), action.ToString() + " Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, true, true) == DialogResult.Yes)
                {
                    // The progress bar is sized by the widened list, so associated cases count
                    // toward its total.
                    progressBar = new ProgressBar(action == ArchiveAction.Archive ? ProgressBarModes.Archiving : ProgressBarModes.Restoring, casesToProcess.Count);
                    try
                    {
                        CaseManager caseManager = new CaseManager(user, storageManager, m_messageReader);
                        feedback = caseManager.ArchiveOrRestoreCases(casesToProcess, action, progressBar);

                        // When called from a thread other than the UI thread, the grid reload is
                        // marshalled to the UI thread through Invoke.
                        if (InvokeRequired)
                        {
                            Invoke(new UpdateUICallback(PerformSearch), new object[] { false, grid, gridData, true });
                        }
                        else
                        {
                            PerformSearch(false, grid, gridData, true);
                        }

                        // Non-empty feedback from CaseManager replaces the success message. The
                        // return still runs the finally block, so the progress bar is closed on
                        // every path, including exceptions.
                        if (feedback.Length > 0)
                        {
                            BriterioMessageBox.Show(feedback, action.ToString() + " feedback", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false, false, false, progressBar.Bounds);
                            return;
                        }

                        BriterioMessageBox.Show(string.Format("Cases {0}d successfully", action.ToString().ToLower()), action.ToString() + " feedback", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false, false, false, progressBar.Bounds);
                    }
                    finally
                    {
                        progressBar.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Reads the two age thresholds, used only in the prompt text, then acts only if
        /// CaseManager says a periodic archive is due. Cases due for archive are taken from the
        /// live grid. Yes archives them; No only marks them in the grid. Either way, today's date
        /// is written to lastArchivedDate, but only when at least one case was found.
        /// </summary>
        private void PeriodicArchive()
        {
            List<Case> casesReadyForArchive;
            int dipKfiArchiveDays = ReferenceDataManager.ObsoleteGetSystemParameterAsInt(ReferenceDataManager.DIP_KFI_ARCHIVE_TIME);
            int fafArchiveDays = ReferenceDataManager.ObsoleteGetSystemParameterAsInt(ReferenceDataManager.FAF_ARCHIVE_TIME);

            if (CaseManager.IsTimeForAPeriodicArchive())
            {
                casesReadyForArchive = CaseManager.GetCasesReadyForPeriodicArchive((ArrayList)dataGrid.DataSource);
                if (casesReadyForArchive.Count > 0)
                {
                    string message = string.Format("Your case management grid contains Illustrations and DIPs which are over {0} days old and Full Applications which are over {1} days old.\n\n Would you like to archive these cases now?* \n\n*All archived cases can still be accessed via the Archive tab in Case Management. \n ", dipKfiArchiveDays, fafArchiveDays);
                    if (BriterioMessageBox.Show(message, "Auto Archive", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, true) == DialogResult.Yes)
                    {
                        ArchiveOrRestoreCases(casesReadyForArchive, ArchiveAction.Archive);
                    }
                    else
                    {
                        ChangeStatusToReadyForArchive(casesReadyForArchive);
                    }

                    // CheckOut(true) takes a write lock on the archive index, and the lock ends
                    // when this block disposes it.
                    using (XmlWriteLock writeLock = ArchiveSearchIndex.Instance.CheckOut(true))
                    {
                        XmlNode lastArchivedDate = writeLock.Data.SelectSingleNode("/index/lastArchivedDate");
                        // Date drops the time, so the sortable "s" pattern yyyy-MM-ddTHH:mm:ss
                        // always ends in T00:00:00.
                        lastArchivedDate.InnerText = DateTime.Now.Date.ToString("s");
                    }
                }
            }
        }

        /// <summary>
        /// Changes only the displayed Status cell of matching rows to "Ready for Archive"; nothing
        /// is written to storage. Contains matches rows by Case.Equals.
        /// </summary>
        private void ChangeStatusToReadyForArchive(List<Case> casesReadyForArchive)
        {
            // The currency manager's list index is used as the grid row index for dataGrid[row,
            // column], so both must follow the same order.
            CurrencyManager currencyManager = (CurrencyManager)BindingContext[dataGrid.DataSource];
            int rowCount = currencyManager.Count;
            int columnCount = dataGrid.TableStyles[0].GridColumnStyles.Count;

            for (int row = 0; row < rowCount; row++)
            {
                Case rowCase = currencyManager.List[row] as Case;
                if (rowCase != null && casesReadyForArchive.Contains(rowCase))
                {
                    for (int column = 0; column < columnCount; column++)
                    {
                        if (dataGrid.TableStyles[0].GridColumnStyles[column].MappingName == "Status")
                        {
                            dataGrid[row, column] = "Ready for Archive";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the archive grid only when the archived-cases tab is selected; with no tab
        /// selected, it falls back to the live grid.
        /// </summary>
        private ScrolledDataGrid CurrentGrid
        {
            get
            {
                if (caseManagementTabControl.SelectedTab != null && caseManagementTabControl.SelectedTab.Name == tabArchivedCases.Name)
                {
                    return archivedCasesGrid;
                }
                return dataGrid;
            }
        }

        /// <summary>
        /// A close started by the user is cancelled and handled as the Close button instead, so the
        /// form is hidden rather than disposed. Closes for any other reason go ahead normally.
        /// </summary>
        private void CaseManagement_Closing(object sender, FormClosingEventArgs e)
        {
            if (sender == this && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                btnClose_Click(sender, e);
            }
        }

        /// <summary>
        /// ParentForm must implement IGoToMainMenu, or the cast throws.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Hide();
            ((IGoToMainMenu)ParentForm).GoToMainMenu();
        }

        /// <summary>
        /// If a date is entered but neither date checkbox is ticked, the user is asked to confirm.
        /// OK searches with the dates ignored, and Cancel returns without searching.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // DateTime.MinValue is what GetDate returns for an empty date field here.
            if ((dfDateFrom.GetDate() != DateTime.MinValue || dfDateTo.GetDate() != DateTime.MinValue)
                && !chbxCreated.Checked && !chbxSubmitted.Checked)
            {
                if (BriterioMessageBox.Show("You have entered search date(s) but not checked the '" + chbxCreated.Text + "' or '" + chbxSubmitted.Text + "' boxes. Click OK to perform the search ignoring the date(s), or Cancel to edit your search criteria.", "Search", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) != DialogResult.OK)
                {
                    return;
                }
            }

            Search(true, true);
        }

        /// <summary>
        /// When GetSuitableRowsForCaseTrackDecision finds rows, the code from
        /// CaseTrackByApplicationID is turned into a message and the method returns. Codes without
        /// a case here, such as -2 or any positive value, show nothing. Only when no such rows are
        /// found does the version check run and the selector open.
        /// </summary>
        private void btnCaseTrack_Click(object sender, EventArgs e)
        {
            if (GetSuitableRowsForCaseTrackDecision().Count > 0)
            {
                switch (CaseTrackByApplicationID())
                {
                    case -7:
                        BriterioMessageBox.Show("At least one of the rows in the selection is an Illustration.\nPlease ensure Illustrations are not selected before performing a case-track.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case -6:
                        BriterioMessageBox.Show("At least one of the DIPs in the selection have not received a decision yet, and therefore cannot be case-tracked.\nPlease ensure rows such as these are not selected before performing a case-track.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case -5:
                        BriterioMessageBox.Show("At least one of the DIPs in the selection have a submitted Full App associated with them, and therefore cannot be case-tracked.\nPlease ensure rows such as these are not selected before performing a case-track.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case -4:
                        BriterioMessageBox.Show("At least one of the selected rows have not been submitted yet.\nPlease ensure only submitted cases are selected before performing a case-track.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case -3:
                        BriterioMessageBox.Show("Web Service error. Case track request failed.", Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;
                    case -1:
                        BriterioMessageBox.Show("There are multiple DIP / BTL DIP rows selected in the grid. (BTL)  DIPs with decisions can only be case-tracked one at a time.\nPlease ensure only one row of this type is selected before attempting to case track.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case 0:
                        BriterioMessageBox.Show("There are no rows selected in the grid. Please select one or more rows and try again.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                }
                return;
            }

            try
            {
                // A FormProcessingException thrown by the version check or by the selector dialog
                // is traced and shown as a server processing error.
                SupportedVersion.Check(RemoteServices.VersionFilter.FilterAction.CaseTrack);
                CaseTrackSelector caseTrackSelector = new CaseTrackSelector(this, GetNumberCasesSelected());
                caseTrackSelector.ShowDialog(this);
            }
            catch (FormProcessingException ex)
            {
                Trace.Write(ex);
                string message = "Request Failed. \n\n " + ex.Message;
                BriterioMessageBox.Show(message, "Server Processing Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Nothing is submitted while MdiParent reports open forms. Otherwise SubmitSelectedCases
        /// runs first, then SubmitForm.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            if (((IShowForm)MdiParent).FormsOpen(true))
            {
                return;
            }

            SubmitSelectedCases();
            SubmitForm();
        }

        /// <summary>
        /// Deleting needs two Yes answers. Because &amp;&amp; short-circuits, the warning appears
        /// only after the first Yes. Both texts switch between singular and plural wording based on
        /// how many cases are selected.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (((IShowForm)MdiParent).FormsOpen(true))
            {
                return;
            }

            int selectedCount = GetNumberCasesSelected();
            if (selectedCount == 0)
            {
                return;
            }

            string question;
            string warning;
            if (selectedCount == 1)
            {
                question = "Are you sure you want to delete this case?";
                warning = "Warning! This case will be permanently removed from the system.\nAre you sure you want to delete it?";
            }
            else
            {
                question = "Are you sure you want to delete these " + selectedCount.ToString() + " cases?";
                warning = "Warning! These " + selectedCount.ToString() + " cases will be permanently removed from the system.\nAre you sure you want to delete them?";
            }

            if (BriterioMessageBox.Show(question, "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes
                && BriterioMessageBox.Show(warning, "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                Delete();
            }
        }

        /// <summary>
        /// Acts on the row of the grid's current cell, which need not be a selected row.
        /// </summary>
        private void btnDetails_Click(object sender, EventArgs e)
        {
            ScrolledDataGrid grid = CurrentGrid;
            ArrayList gridData = (ArrayList)grid.DataSource;
            OpenDetails(grid.CurrentCell.RowNumber, gridData);
        }

        /// <summary>
        /// Acts only on the first selected row: every branch breaks, and a row that is not a Case
        /// also ends the search. A runnable EditCommand takes precedence; otherwise MdiParent opens
        /// the form by its type and ID.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            CurrencyManager currencyManager = dataGrid.BindingContext[dataGrid.DataSource] as CurrencyManager;
            if (currencyManager != null)
            {
                for (int row = 0; row < currencyManager.Count; row++)
                {
                    if (dataGrid.IsSelected(row))
                    {
                        Case selectedCase = currencyManager.List[row] as Case;
                        if (selectedCase == null)
                        {
                            break;
                        }

                        if (selectedCase.EditCommand != null && selectedCase.EditCommand.CanExecute(null))
                        {
                            selectedCase.EditCommand.Execute(null);
                            break;
                        }

                        ((IShowForm)MdiParent).ShowForm(selectedCase.Type.ToString(), selectedCase.FormID.ToString(), false);
                        break;
                    }
                }
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Pre-populates a new form from the first selected case. Cancelling the Generate dialog or
        /// choosing no form type returns silently. An ArgumentOutOfRangeException from PrePop means
        /// the target illustration could not be determined.
        /// </summary>
        private void btnPrepopulate_Click(object sender, EventArgs e)
        {
            Case selectedCase = GetFirstSelectedCase();
            if (selectedCase == null)
            {
                return;
            }

            PrePopSourceForm sourceForm = PrePopUtils.GetPrePopSourceForm(selectedCase, UserManager.ObsoleteCurrentUser);
            Generate generate = new Generate(selectedCase, sourceForm, (IShowForm)MdiParent);
            // The handler is attached before ShowDialog so BeforeFafPrepopulation can run while
            // the dialog is open.
            generate.BeforeFafPrepopulate += new BeforeFafPrepopulateHandler(BeforeFafPrepopulation);
            if (generate.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            string formTypeSelected = generate.FormTypeSelected;
            if (string.IsNullOrEmpty(formTypeSelected))
            {
                return;
            }

            raldaroFormType targetFormType = FormTypeUtils.GetRaldaroFormTypeFromString(formTypeSelected);
            IFormIllustration targetIllustration = FormTypeUtils.GetTargetFormIllustration(selectedCase, targetFormType);
            PrePopResult result;
            try
            {
                result = PrePopUtils.PrePop(sourceForm, targetIllustration);
            }
            catch (ArgumentOutOfRangeException)
            {
                BriterioMessageBox.Show("Target Form Illustration could not be determined. Pre-pop failed.");
                return;
            }

            // Success opens the new form. Any result not named in the switch falls through to the
            // generic error with result.Message.
            switch (result.FormLoadResult)
            {
                case formLoadResult.Success:
                    ((IShowForm)MdiParent).ShowForm(result.FormType, result.FormId, false, true);
                    return;
                case formLoadResult.InvalidFormType:
                    BriterioMessageBox.Show("Error pre-populating form. Invalid target form type.");
                    return;
                case formLoadResult.FsaError:
                    BriterioMessageBox.Show(PrePopUtils.GetFsaPrePopErrorMessage(targetIllustration));
                    return;
            }

            BriterioMessageBox.Show(string.Format("Error pre-populating form. {0}", result.Message));
        }

        /// <summary>
        /// Checks, in order, a runnable ViewKfiCommand, then associated online offers, then the KFI
        /// picker for DIP and FAF cases, and finally a direct PDF for KFI cases; the first match
        /// wins. The archived tab switches both the index and the PDF folder.
        /// </summary>
        private void btnKFI_Click(object sender, EventArgs e)
        {
            ScrolledDataGrid grid = CurrentGrid;
            ArrayList gridData = (ArrayList)grid.DataSource;
            SearchIndexXmlDataSource searchIndex;
            string pdfLocation;

            if (caseManagementTabControl.SelectedTab.Name == tabArchivedCases.Name)
            {
                searchIndex = ArchiveSearchIndex.Instance;
                pdfLocation = m_ArchivePdfLocation;
            }
            else
            {
                searchIndex = SearchIndex.Instance;
                pdfLocation = m_CurrentKfiPdfLocation;
            }

            Case selectedCase = (Case)gridData[grid.CurrentCell.RowNumber];

            if (selectedCase.ViewKfiCommand != null && selectedCase.ViewKfiCommand.CanExecute(null))
            {
                selectedCase.ViewKfiCommand.Execute(null);
                return;
            }

            if (selectedCase.AssociatedOnlineOffers.Count > 0)
            {
                OnlineOffersSelector offersSelector = new OnlineOffersSelector(selectedCase);
                offersSelector.ShowDialog();
                return;
            }

            if (selectedCase.Type == "DIP" || selectedCase.Type == "FAF")
            {
                Cursor.Current = Cursors.WaitCursor;
                // The hashtable is keyed by position in GetKFIs. The index still increases when a
                // document is missing, so keys can skip: if the second of three KFIs is missing,
                // the keys are 0 and 2.
                Hashtable kfis = new Hashtable();
                int index = 0;

                using (XmlReadLock readLock = searchIndex.Read())
                {
                    foreach (int kfiFormID in selectedCase.GetKFIs())
                    {
                        XmlNode document = readLock.Data.SelectSingleNode("/index/document[formID='" + kfiFormID.ToString() + "']");
                        if (document != null)
                        {
                            // Each entry holds, in fixed order: formID, caseID (or creationDate
                            // when caseID is empty), pdf, transactionStatus, type and status.
                            ArrayList kfiDetails = new ArrayList();
                            kfiDetails.Add(XmlUtils.GetInnerText(document, "formID"));
                            if (XmlUtils.GetInnerText(document, "caseID") == "")
                            {
                                kfiDetails.Add(XmlUtils.GetInnerText(document, "creationDate"));
                            }
                            else
                            {
                                kfiDetails.Add(XmlUtils.GetInnerText(document, "caseID"));
                            }
                            kfiDetails.Add(XmlUtils.GetInnerText(document, "pdf"));
                            kfiDetails.Add(XmlUtils.GetInnerText(document, "transactionStatus"));
                            kfiDetails.Add(XmlUtils.GetInnerText(document, "type"));
                            kfiDetails.Add(XmlUtils.GetInnerText(document, "status"));
                            kfis.Add(index, kfiDetails);
                        }
                        index++;
                    }
                }

                Cursor.Current = Cursors.Default;
                KFIPicker kfiPicker = new KFIPicker(kfis, selectedCase.Type, (IShowForm)MdiParent, this);
                kfiPicker.ShowDialog(this);
                return;
            }

            // Opens pdfLocation joined with the case's KFIPDFpath only for KFI illustrations;
            // other cases that reach this point do nothing.
            if (selectedCase.FormIllustration.FormType == DorraBex.DataModel.Enums.FormType.Kfi)
            {
                DorraBex.Offline.Forms.Shared.Utilities.OpenPDF(string.Format("{0}\\{1}", pdfLocation, selectedCase.KFIPDFpath));
            }
        }

        /// <summary>
        /// Sets the search fields back to empty or to the first combo item and clears the error
        /// markers on the surname, postcode and date fields. No search is run.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            tbApplicationID.Text = "";
            cmbRALDAROUserID.SelectedIndex = 0;
            cmbClubNetwork.SelectedIndex = 0;
            tbApplicantSurname.Text = "";
            postcode.Clear();
            dfDateFrom.Clear();
            dfDateTo.Clear();
            chbxCreated.Checked = false;
            chbxSubmitted.Checked = false;
            cmbType.SelectedIndex = 0;
            cmbStatus.SelectedIndex = 0;
            errorProvider.SetError(tbApplicantSurname, "");
            errorProvider.SetError(postcode, "");
            errorProvider.SetError(dfDateFrom, "");
            errorProvider.SetError(dfDateTo, "");
        }
    }
}
