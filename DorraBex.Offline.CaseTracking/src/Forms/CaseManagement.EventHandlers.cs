/*
 * Event handlers for the case management form. Grid mouse events select rows, show per-cell
 * tooltips and switch button and export state by how many cases are selected; print, view and
 * double-click open the case under the current or clicked row. Search fields are checked as the
 * user leaves them. Message, case-track and offer callbacks can arrive off the UI thread, so they
 * reach the grid through blocking Invoke calls that rerun the search. CasetrackDecisions submits
 * one request per case, applies any returned decisions to the search index under a write lock, and
 * only after every case marks the collected decision message IDs as read in a single call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Threading;
using System.Reflection;
using System.IO;
using System.Text;

using com.ixveLor.ServiceModel;

using DorraBex.Client.Utilities;

using DorraBex.Offline;
using DorraBex.Offline.Auditing;
using DorraBex.Offline.Storage;
using DorraBex.Offline.CaseTracking.MessageService;
using DorraBex.Offline.UserData;
using DorraBex.Offline.Registration;
using DorraBex.Offline.Validation;
using DorraBex.Offline.XmlManager;
using DorraBex.Offline.Forms;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Offline.CaseTracking.CaseTracking;
using DorraBex.Offline.CaseTracking.DataGrids;
using DorraBex.Offline.CaseTracking.Decisions;

using DorraBex.Shared.Utilities;

using DorraBex.SecureMessaging;

using DorraBex.Utilities;
using DorraBex.Utilities.Logging;

namespace DorraBex.Offline.CaseTracking.Forms
{
    #region Form Executor Class
    public partial class CaseManagement : System.Windows.Forms.Form, ICaseTracker
    {
        #region CaseManagement Events

        #region Event Handlers

        /// <summary>
        /// Prints the case at the current cell's row of CurrentGrid. The same handler is attached
        /// to the property form's print button, so it still reads that row from this form's grid. A
        /// case-supplied PrintCommand wins; otherwise the four DIP/FAF type codes get the Print
        /// dialog, Kfi illustrations get a pointer to the illustration button, and any other type
        /// gets a message naming its DisplayType.
        /// </summary>
        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            DataGrids.ScrolledDataGrid grid = this.CurrentGrid;
            ArrayList dg = grid.DataSource as ArrayList;
            // The row comes from CurrentCell, not from the multi-selection, so only one case is
            // printed however many rows are highlighted.
            Storage.Case ca = (Storage.Case)dg[grid.CurrentCell.RowNumber];

            if (ca.PrintCommand != null)
            {
                ca.PrintCommand.Execute(null);
            }
            else
            {
                if (ca.Type == "DIP" || ca.Type == "FAF" || ca.Type == "BTLDIP" || ca.Type == "BTLFAF")
                {
                    Print printOption = new Print( ca);
                    // When LoadDataForPrinting returns false, no dialog opens and only the error
                    // box is shown.
                    if(printOption.LoadDataForPrinting())
                        printOption.ShowDialog(this);
                    else
                        BriterioMessageBox.Show("Data necessary for printing could not be loaded. No printing is possible.", "Print", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (ca.FormIllustration.FormType == DorraBex.DataModel.Enums.FormType.Kfi)
                {
                    BriterioMessageBox.Show("Please Click 'Illustration / Offer' to View, Print or Archive the Illustration.", "Print");
                }
                else
                {
                    BriterioMessageBox.Show(string.Format("Sorry, it is not currently possible to print {0}s.", ca.DisplayType), "Printing Unavailable");
                }
            }
        }


        /// <summary>
        /// Launch a PropertyManagement Form in the correct mode based upon if the Unfinished or Archive grids
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnViewBtl_Click(object sender, System.EventArgs e)
        {
            Storage.Case theCase;
            PropertyFormMode mode;

            // The selected tab, compared by Name, decides both the grid the case comes from and
            // the form mode.
            if (this.caseManagementTabControl.SelectedTab.Name == this.tabArchivedCases.Name)
            {
                theCase = (archivedCasesGrid.DataSource as ArrayList)[archivedCasesGrid.CurrentCell.RowNumber] as Storage.Case;
                mode = PropertyFormMode.Archived;
            }
            else
            {
                theCase = (dataGrid.DataSource as ArrayList)[dataGrid.CurrentCell.RowNumber] as Storage.Case;
                // Only BTLFAF maps to FAFDetails; every other type on the current tab, BTLDIP
                // included, opens in DIPDetails.
                mode = theCase.Type == "BTLFAF" ? PropertyFormMode.FAFDetails : PropertyFormMode.DIPDetails;
            }

            // A new PropertyManagement is built on each click and kept in the field. Its case
            // track and print buttons are wired to this form's handlers, so they act on this
            // form's current grid row.
            m_PropertyManagement = new PropertyManagement(this.ParentForm as IShowForm, mode);
            m_PropertyManagement.btnCaseTrack.Click += new System.EventHandler(this.btnCaseTrack_Click);
            m_PropertyManagement.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            
            m_PropertyManagement.SetPropertyData(theCase);

            // ShowDialog can throw during pre-population. A permission exception has its own
            // message shown as is, and any other exception gets a generic message.
            try
            {
                m_PropertyManagement.ShowDialog(this);
            }
            catch(FsaPermissionPrePopException ex)
            {
                BriterioMessageBox.Show(ex.Message, "DorraBex Online Information");
            }
            catch
            {
                BriterioMessageBox.Show("Error pre-populating Illustration.", "Pre-populate Error");
            }

        }

        /// <summary>
        /// Event handler which starts the double click event for the Cells located in the DataGrid
        /// 
        /// Highlights the Selected Row and examines the case to determine and initiate the correct
        /// Behaviour. This is generally to open the case within the corresponding form e.g. DIP, FAF etc.
        /// </summary>
        private void dataGrid_DoubleClick(object sender, System.EventArgs e)
        {
            // DoubleClick carries no coordinates, so the cursor's screen position is converted to
            // grid coordinates before hit testing.
            DataGrids.ScrolledDataGrid grid = (DataGrids.ScrolledDataGrid)sender;
            ArrayList data = grid.DataSource as ArrayList;

            System.Drawing.Point point = grid.PointToClient(Cursor.Position);
            DataGrid.HitTestInfo hit = grid.HitTest(point);

            // Header double-clicks are ignored. A hit on an actual row (Row 0 or more) selects
            // that row and opens its details from the grid's own data list.
            if (hit.Type == DataGrid.HitTestType.ColumnHeader || hit.Type == DataGrid.HitTestType.RowHeader)
                return;

            if (hit.Row >= 0)
            {
                grid.Select(hit.Row);
                this.OpenDetails(hit.Row, data);
            }
        }

        /// <summary>
        /// Keeps the last cell a tooltip was shown for in toolTipRowTracker and
        /// toolTipColumnTracker, so DisplayToolTip runs only when the pointer enters a different
        /// cell. Every non-cell area resets both to -1 and deactivates the tooltip. Example: moving
        /// around inside row 3, column 2 shows the tooltip once; passing over a header resets the
        /// trackers, so returning to (3,2) shows it again.
        /// </summary>
        private void dataGrid_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            DataGrids.ScrolledDataGrid grid = (DataGrids.ScrolledDataGrid)sender;
            System.Drawing.Point point = new System.Drawing.Point(e.X, e.Y);
            DataGrid.HitTestInfo hit = grid.HitTest(point);

            if (hit.Type == DataGrid.HitTestType.ColumnHeader || hit.Type == DataGrid.HitTestType.RowHeader)
            {
                // The hand cursor marks headers because a left-click on a header is handled in
                // dataGrid_MouseUp.
                this.Cursor = Cursors.Hand;
                this.toolTipRowTracker = -1;
                this.toolTipColumnTracker = -1;

                if (toolTip != null)
                    if (toolTip.Active)
                    {
                        toolTip.Active = false;
                    }
            }
            else if (hit.Type == DataGrid.HitTestType.ColumnResize || hit.Type == DataGrid.HitTestType.RowResize)
            {
                this.toolTipRowTracker = -1;
                this.toolTipColumnTracker = -1;

                if (toolTip != null)
                    if (toolTip.Active)
                    {
                        toolTip.Active = false;
                    }
            }
            else if (hit.Type == DataGrid.HitTestType.None)
            {
                this.Cursor = Cursors.Default;
                this.toolTipRowTracker = -1;
                this.toolTipColumnTracker = -1;

                if (toolTip != null)
                    if (toolTip.Active)
                    {
                        toolTip.Active = false;
                    }
            }
            else if (hit.Type == DataGrid.HitTestType.Cell)
            {
                this.Cursor = Cursors.Default;

                // A different row or column counts as a new cell, so moving sideways along the
                // same row also refreshes the tooltip.
                if (hit.Row != this.toolTipRowTracker || hit.Column != this.toolTipColumnTracker)
                {
                    this.toolTipRowTracker = hit.Row;
                    this.toolTipColumnTracker = hit.Column;
                    this.DisplayToolTip(hit.Row);
                }
            }
        }

        /// <summary>
        /// Restores the default cursor, clears the trackers and reactivates the tooltip, which
        /// dataGrid_MouseMove turns off over headers, resize zones and empty space.
        /// </summary>
        private void dataGrid_MouseLeave(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.Default;
            this.toolTipRowTracker = -1;
            this.toolTipColumnTracker = -1;
            if (toolTip != null)
                if (!toolTip.Active)
                {
                    toolTip.Active = true;
                }
        }

        /// <summary>
        /// Handles selecting/unselecting rows when left/right mouse button is released.
        /// </summary>
        /// <param name="sender">The DataGrid</param>
        /// <param name="e"></param>
        private void dataGrid_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Works on CurrentGrid rather than the sender. A left-click on a header goes to
            // LeftClickGridHeader. A left-click on a cell selects that row, and a right-click
            // toggles its selection, which is how several rows get selected.
            DataGrids.ScrolledDataGrid grid = this.CurrentGrid;
            ArrayList dg = (ArrayList)grid.DataSource;
            string buttonSubmitToolTip = "Click to submit the highlighted cases to DorraBex";

            System.Drawing.Point point = grid.PointToClient(Cursor.Position);
            DataGrid.HitTestInfo hit = grid.HitTest(point);
            if (hit.Type == DataGrid.HitTestType.ColumnHeader)
            {
                if (e.Button == MouseButtons.Left)
                {
                    this.LeftClickGridHeader(hit);
                }
            }
            else if (hit.Type == DataGrid.HitTestType.Cell)
            {
                if (e.Button == MouseButtons.Left)
                {
                    grid.Select(hit.Row);
                    // Column 7 opens the error details only when the case's transaction status
                    // maps to ixvelor_id 3 in the reference data.
                    if (hit.Column == 7 &&
                        referenceData.SelectSingleNode("caseTracking/transactionStatuses/transactionStatus[.='" + ((Case)dg[hit.Row]).TransactionStatus + "']").Attributes["ixvelor_id"].Value == "3")
                    {
                        // The error dialog receives the clicked case and the MDI parent form.
                        ErrorDescription ed = new ErrorDescription((Case)dg[hit.Row], (IShowForm)MdiParent);
                        ed.ShowDialog(this);
                    }
                }
                else if (e.Button == MouseButtons.Right)
                {
                    if (grid.IsSelected(hit.Row))
                    {
                        grid.UnSelect(hit.Row);
                    }
                    else
                    {
                        grid.Select(hit.Row);
                    }
                }
            }

            // Button state is recomputed after every mouse-up from the selection count. With more
            // than one case, icon buttons are off but the general buttons, export and
            // archive/restore are on. With exactly one, the icon buttons follow that row. With
            // none, everything, export included, is off. Only the multi-row branch sets
            // btnArchiveOrRestore directly.
            if (this.GetNumberCasesSelected(string.Empty) > 1)
            {
                // Mulitple Row(s) Selected
                this.DisableIconButtons();
                this.EnableButtons(true);
                ((IShowForm)this.MdiParent).EnableExport(true);
                toolTip.SetToolTip(btnSubmit, buttonSubmitToolTip);
                this.btnArchiveOrRestore.Enabled = true;
            }
            else if (this.GetNumberCasesSelected(string.Empty) == 1)
            {
                // Single Row Selected
                EnableIconButtons(this.GetSelectedRowsIndex(grid)[0]);
                this.EnableButtons(true);
                ((IShowForm)this.MdiParent).EnableExport(true);
                toolTip.SetToolTip(btnSubmit, buttonSubmitToolTip);
            }
            else
            {
                // Nothing Selected
                this.DisableIconButtons();
                this.EnableButtons(false);
                ((IShowForm)this.MdiParent).EnableExport(false);
            }
        }

        /// <summary>
        /// Surname and club fields share the same capitalising helper.
        /// </summary>
        private void tbApplicantSurname_TextChanged(object sender, System.EventArgs e)
        {
            DorraBex.Offline.Validation.KeyHandler.CapitaliseText(sender, e);
        }

        /// <summary>
        /// Capitalise the first letter of club/network text box input 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbClub_TextChanged(object sender, System.EventArgs e)
        {
            DorraBex.Offline.Validation.KeyHandler.CapitaliseText(sender, e);
        }

        /// <summary>
        /// An empty surname is allowed and only one-character entries are flagged. Example: "O"
        /// sets the error, while "" or "Ox" clear it by setting an empty error string.
        /// </summary>
        private void tbApplicantSurname_Leave(object sender, System.EventArgs e)
        {
            bool isError = false;

            if (tbApplicantSurname.Text != string.Empty)
                if (tbApplicantSurname.Text.Length < 2)
                    isError = true;

            if (isError)
                errorProvider.SetError(tbApplicantSurname, "Applicant's surname must be at least 2 characters long");
            else
                errorProvider.SetError(tbApplicantSurname, "");
        }


        /// <summary>
        ///  handler to restrict entry to valid values allows hyphen, apostrophe, full stop and blank space
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbApplicantSurname_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            DorraBex.Offline.Validation.KeyHandler.HandleAlphaOnlyKeyPress("-' ", sender, e);
        }

        /// <summary>
        /// Rebuilds the club/network list for the chosen user. A blank item goes first so that
        /// index 0 means no club. Routes are added only when their IntermediaryID equals the parsed
        /// user ID. A failed parse leaves the ID at 0, so only routes with IntermediaryID 0 match.
        /// If the user information is not AdministratorInfo, only the blank item is left and
        /// SelectedIndex is not set.
        /// </summary>
        private void cmbRALDAROUserID_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.cmbClubNetwork.Items.Clear();
            this.cmbClubNetwork.Items.Add(new ListItem("", ""));

            IRegistrationService m = RegistrationManager.RegistrationService;
            DorraBex.Registration.Core.AdministratorInfo ai = m.GetUserInformation() as DorraBex.Registration.Core.AdministratorInfo;
            if (ai != null)
            {
                uint raldaroUserId = 0;
                uint.TryParse(((ListItem)this.cmbRALDAROUserID.SelectedItem).Value, out raldaroUserId);
                foreach (DorraBex.Registration.Core.Route g in ai.Routes)
                    if (g.IntermediaryID == raldaroUserId)
                        this.cmbClubNetwork.Items.Add(new ListItem(g.Name, Convert.ToString(g.ID)));
                this.cmbClubNetwork.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Takes the case from this.data at dataGrid's current row, whichever tab is showing.
        /// </summary>
        private void mnuOneStepCTDetails_Click(object sender, EventArgs e)
        {
            OpenHistoryPage((Storage.Case)this.data[this.dataGrid.CurrentCell.RowNumber]);
        }

        /// <summary>
        /// Uses the same row lookup as the case track details menu item, but opens the decision
        /// certificate.
        /// </summary>
        private void mnuOneStepDecCert_Click(object sender, EventArgs e)
        {
            OpenDecisionCertificate((Storage.Case)this.data[this.dataGrid.CurrentCell.RowNumber]);
        }

        /// <summary>
        /// Occurs when this Form is Activated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CaseManagement_Activated(object sender, System.EventArgs e)
        {
            ((IShowForm)this.MdiParent).EnableSave(false);
            ((IShowForm)this.MdiParent).EnableSaveAndClose(false);
            // Save and Save-and-Close are always off while this form is active. Export is turned
            // on only when at least one case is selected; the Deactivate handler turns it off
            // again, so the parent's export follows the active form.
            if (GetNumberCasesSelected() > 0)
            {
                ((IShowForm)this.MdiParent).EnableExport(true);
            }
        }

        private void CaseManagement_Deactivate(object sender, EventArgs e)
        {
            ((IShowForm)this.MdiParent).EnableExport(false);
        }

        /// <summary>
        /// The error is cleared first, so an empty postcode always passes and only non-empty text
        /// is checked by StringIs.PostCode.
        /// </summary>
        private void postcode_Leave(object sender, EventArgs e)
        {
            errorProvider.SetError(postcode, string.Empty);
            if (postcode.ControlText.Length > 0)
            {
                if (!DorraBex.Utilities.StringUtils.StringIs.PostCode(postcode.ControlText))
                {
                    errorProvider.SetError(postcode, "This postcode is invalid");
                }
            }
        }

        /// <summary>
        /// Checks run only when day, month and year are all filled; partial entry clears the error.
        /// GetDate returning DateTime.MinValue gives the invalid message. Otherwise the date must
        /// lie between 1 Jan 1800 and now. Example: year 1799 gives the range message.
        /// </summary>
        private void dfDateFrom_Leave(object sender, EventArgs e)
        {
            bool isOutsideRange = false;
            bool isOutsideHardcodedMinAndMax = false;

            if (dfDateFrom.tbDay.Text != string.Empty && dfDateFrom.tbMonth.Text != string.Empty && dfDateFrom.tbYear.Text != string.Empty)
            {
                DateTime minDate = new DateTime(1800, 1, 1);
                DateTime maxDate = DateTime.Now;

                if (dfDateFrom.GetDate() == DateTime.MinValue)
                    isOutsideRange = true;

                else if (dfDateFrom.GetDate() < minDate || dfDateFrom.GetDate() > maxDate)
                    isOutsideHardcodedMinAndMax = true;
            }

            if (isOutsideRange)
                errorProvider.SetError(dfDateFrom, "This date is invalid");
            else if (isOutsideHardcodedMinAndMax)
                errorProvider.SetError(dfDateFrom, "Dates must be later than 31/12/1799 and no later than today");
            else
                errorProvider.SetError(dfDateFrom, "");
        }

        /// <summary>
        /// Applies the same rules as dfDateFrom_Leave to the To field; the two dates are not
        /// compared with each other here.
        /// </summary>
        private void dfDateTo_Leave(object sender, EventArgs e)
        {
            bool isOutsideRange = false;
            bool isOutsideHardcodedMinAndMax = false;

            if (dfDateTo.tbDay.Text != string.Empty && dfDateTo.tbMonth.Text != string.Empty && dfDateTo.tbYear.Text != string.Empty)
            {
                DateTime minDate = new DateTime(1800, 1, 1);
                DateTime maxDate = DateTime.Now;

                if (dfDateTo.GetDate() == DateTime.MinValue)
                    isOutsideRange = true;

                else if (dfDateTo.GetDate() < minDate || dfDateTo.GetDate() > maxDate)
                    isOutsideHardcodedMinAndMax = true;
            }

            if (isOutsideRange)
                errorProvider.SetError(dfDateTo, "This date is invalid");
            else if (isOutsideHardcodedMinAndMax)
                errorProvider.SetError(dfDateTo, "Dates must be later than 31/12/1799 and no later than today");
            else
                errorProvider.SetError(dfDateTo, "");
        }


        #endregion

        #region Message Executors

        private void messageReader_CaseTrackMessageFailed(Message message, string reason)
        {

            // The call is wrapped so the same message box runs directly on the UI thread, or
            // through a blocking Invoke from any other thread.
            Func<DialogResult> displayMessage = () => BriterioMessageBox.Show("Sorry there is currently no case track update available – please try again later", "Case Tracking", MessageBoxButtons.OK, MessageBoxIcon.Error);

            if (this.InvokeRequired)
            {
                this.Invoke(displayMessage);
                return;
            }

            displayMessage();

        }


        /// <summary>
        /// Handles only DIP types, as decided by CaseManager.IsTypeDIP; messages of any other type
        /// are ignored.
        /// </summary>
        private void messageReader_FormSubmissionMessageReceived(XmlElement message)
        {
            // becuase of the partilaCase list only reading decision messages this must be a decision message
            string type = message.Attributes["type"].Value;
            if (CaseManager.IsTypeDIP(type))
            {
                // Parse and Process Decision
                try
                {
                    // Building the decision can throw AppErrDecisionMessageException. The catch
                    // below then records the error on the DIP instead of applying a result.
                    DipDecision decision = new DipDecision(message.SelectSingleNode("Decision"));
                    CaseManager.WriteAuditEntry(user.RALDAROUserID, "Retrieve", user.usrRole.ToString(), Audit.AETARGET_AIP, Audit.AESTATUS_RECEIVED, Audit.AEDESC_DECISION_MESSAGE_RECEIVED, decision.ApplicationNumberAsString, true);

                    // Find the message belonging to the Decision so the Icon can be refreshed after processing it.
                    XmlNode response = referenceData.SelectSingleNode(string.Format("caseTracking/omigaDecisionResponses/responses/response[text()='{0}']", decision.Result));

                    if (response != null)
                    {
                        string typeIndex = XmlUtils.GetAttribute(response, "type");
                        string responseType = XmlUtils.GetInnerText(referenceData, string.Format("caseTracking/omigaDecisionResponses/types/type[@index='{0}']", typeIndex));
 
                        // Update the search index with the decision on the UI Thread
                        if (this.InvokeRequired)
                            this.Invoke(new UpdateSearchIndexWithDecisionResultCallback(UpdateSearchIndexWithDecisionResult), responseType, decision);
                        else
                            UpdateSearchIndexWithDecisionResult(responseType, decision);
                    }
                    else
                    {
                        Logging.Log.InfoFormat("Unexpected decision string ('{0}') returned from Omiga.", decision.Result);
                    }
                }
                catch (AppErrDecisionMessageException ex)
                {
                    Logging.Log.InfoFormat("Omiga returned a '{0}' error for the submitted '{1}' for app id '{2}'", ex.DecisionResult, type, ex.ApplicantionNumber.ToString());
                    CaseManager.WriteAuditEntry(user.RALDAROUserID, "Retrieve", user.usrRole.ToString(), Audit.AETARGET_AIP, Audit.AESTATUS_RECEIVED, Audit.AEDESC_DECISION_ERROR_MESSAGE_RECEIVED, ex.ApplicantionNumber.ToString(), true);
                   
                    // On the error path, the stored DIP is updated directly and the search index
                    // change notification is raised, instead of going through
                    // UpdateSearchIndexWithDecisionResult.
                    CaseManager.UpdateDIPWithError(ex.ApplicantionNumber,ex.Message);

                    SearchIndex.Instance.NotifyIndexHasChanged(this,EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Stores the response, or shows its error, then reruns the search through a blocking
        /// Invoke, so the loop below sees the refreshed data. The first case whose CaseID equals
        /// the response's application reference, that is a Dip form and is tracked by route, has
        /// its details opened on the UI thread; break stops at that match.
        /// </summary>
        private void CasetrackApplicationResponseReceived(CaseTracking.CasetrackApplicationResponse response)
        {
            if (response.Error != null)
                HandleCasetrackError(response.Error);
            else
                CaseManager.UpdateCaseTrackByAppIdResponse(response);

            this.Invoke(new MethodInvoker(() => this.Search(false, true)));

            for (int i = 0; i < data.Count; i++)
            {
                Storage.Case c = data[i] as Storage.Case;
                if (c != null && c.CaseID == response.ApplicationReference && c.FormIllustration.FormType == DorraBex.DataModel.Enums.FormType.Dip && c.CaseTrackedByRoute == true)
                {
                    this.Invoke(new OpenCaseTrackDetails(this.OpenDetails), i, data);
                    break;
                }
            }
        }

        /// <summary>
        /// After the store or the error box and the grid refresh, the confirmation box follows in
        /// both branches and is shown without Invoke.
        /// </summary>
        private void CasetrackRouteResponseReceived(CaseTracking.CasetrackRouteResponse response)
        {
            if (response.Error != null)
                HandleCasetrackError(response.Error);
            else
                CaseManager.UpdateCaseTrackByRouteResponse(response);

            this.Invoke(new MethodInvoker(() => this.Search(false, true)));

            BriterioMessageBox.Show("The results of your case track by club or network request have been added to the Case Management grid. These rows can be selected and case tracked to receive more detailed case information.", "Case Track by club or network results received");
        }

        /// <summary>
        /// A null error is ignored. Number, description and source go to the trace, but the user
        /// sees only the description.
        /// </summary>
        private static void HandleCasetrackError(CaseTracking.CasetrackError error)
        {
            if (error == null)
                return;

            System.Diagnostics.Trace.WriteLine(String.Format("CaseManagement.HandleCasetrackError() : Response: {0} | {1} | {2}", error.Number, error.Description, error.Source), "Error");
            BriterioMessageBox.Show(String.Format("An error occurred during case track processing.\n{0}", error.Description), "Case Track Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #endregion

        #region Archive/Restore action
        /// <summary>
		/// Archive or restore the selected cases, depending on the selected tab.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">A EventArgs that contains the event data.</param>
		private void btnArchiveOrRestore_Click(object sender, System.EventArgs e)
		{
            // When the MDI parent's FormsOpen(true) returns true, nothing is archived or restored.
            if (((IShowForm)this.MdiParent).FormsOpen(true))
                return;

            ArchiveAction action;

            // The current cases tab archives; any other tab restores.
            if (this.caseManagementTabControl.SelectedTab.Name == tabCurrentCases.Name)
            {
                action = ArchiveAction.Archive;
            }
            else
            {
                action = ArchiveAction.Restore;
            }

            // Any exception is traced and reported by action name. Example: "Archive failed",
            // titled "Archive feedback".
            try
            {
                this.ArchiveOrRestoreSelectedCases(action);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex);
                BriterioMessageBox.Show(string.Format("{0} failed", action.ToString()), action.ToString() + " feedback", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
            }
        }

        private void CaseStorageChanged(object sender, System.EventArgs e)
        {          
            // Invoke runs the search on the UI thread and blocks the raising thread until it
            // finishes.
            this.Invoke(new MethodInvoker(() =>
                                              {
                                                  Search(false, true);
                                              }));
        }
        #endregion

        /// <summary>
        /// On the archived tab, the button becomes Restore and case track and submit are disabled.
        /// The first visit creates the archive grid's list and runs PerformSearch into it; later
        /// visits, once createdArchiveGrid is true, rerun Search. The result label shows the count,
        /// for example "Results: 3 found". Other tabs switch back to Archive, disable delete and
        /// search again. Both paths end with RenderGUIBasedOnNoOfItemsOnGrid.
        /// </summary>
        private void caseManagementTabControl_SelectedTabChanged(object sender, DorraBex.Offline.TabControl.SelectedTabChangedEventArgs e)
        {
            if (e.Tab.Name == this.tabArchivedCases.Name)
            {
                this.btnArchiveOrRestore.Text = "Restore";
                this.btnCaseTrack.Enabled = false;
                this.btnSubmit.Enabled = false;

                // now check if the archive grid data exists, if it does then just refresh it, 
                // if it does not then create the data source for the grid and perform the query
                if (createdArchiveGrid == true)
                {
                    this.Search(false, true);
                }
                else
                {
                    // If the archive index is not initialised, the exception is reported and the
                    // grid keeps the empty list it was just given, so the count check below shows
                    // no results.
                    try
                    {
                        this.archivedCasesGrid.DataSource = new ArrayList();
                        this.PerformSearch(false, this.archivedCasesGrid, this.archivedCasesGrid.DataSource as ArrayList, true);
                    }
                    catch (System.InvalidOperationException ex)
                    {
                        System.Diagnostics.Trace.WriteLine(ex);
                        BriterioMessageBox.Show("Can not access the archived cases grid because the ArchiveSearchIndex was not initialised", " Display Archived Cases grid failed", MessageBoxButtons.OK, MessageBoxIcon.Error, false);
                    }
                }

                if ((this.archivedCasesGrid.DataSource as ArrayList).Count > 0)
                {
                    this.btnDelete.Enabled = true;
                    this.grpbxArchiveResults.Text = "Results: " + (this.archivedCasesGrid.DataSource as ArrayList).Count.ToString() + " found";
                }
                else
                {
                    this.grpbxArchiveResults.Text = "(No results)";
                }
            }
            else
            {
                this.btnArchiveOrRestore.Text = "Archive";
                this.btnDelete.Enabled = false;
                this.Search(false, true);
            }

            RenderGUIBasedOnNoOfItemsOnGrid();
        }

        private void CaseManagement_Load(object sender, EventArgs e)
        {
            try
            {
                // Only IOException is caught and traced, so the form still loads when the archive
                // index is unreadable; any other exception propagates.
                this.PeriodicArchive();
            }
            catch (IOException ex)
            {
                System.Diagnostics.Trace.WriteLine("ArchiveSearchIndex can not be accessed", "Error");
                System.Diagnostics.Trace.WriteLine(ex, "Error");
            }
        }

        #endregion

        #region SecureMessaging Events
        
        /// <summary>
        /// Indicates a offer has come through. Sets the associated case to have an Online offer based upon the Application number.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void KfiOfferMessageReceived(object sender, KfiOfferMessageReceivedEventArgs e)
        {
            // Invoke blocks the raising thread until AddNewOnlineOffer has run on the UI thread.
            this.Invoke(new Action(() => AddNewOnlineOffer(e.ApplicationNumber, e.DocRef, e.KfiRef, e.TimeStamp)));
        }

        /// <summary>
        /// Metadata has been refreshed. Now update the Intermediary ID associations.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CurrentAppsMetadataRefreshed(object sender, EventArgs e)
        {
            // Runs on whatever thread raised the event, with no Invoke.
            this.UpdateOfferHandlerAppNumbers();
        }

        #endregion

        #region ICaseTracker interface
        
        public void CasetrackApplications(List<Case> applications)
        {
            // Not implemented
        }

        #region StartCallBack

        void ICaseTracker.CaseTrackByRoute(string routeID, string routeName)
        {
        }
        #endregion

        /// <summary>
        /// Does nothing for an empty list. Each case is sent as its own request. Returned decisions
        /// are applied to the search index and their message IDs collected. Any other response
        /// becomes one user notification. When all cases are done, the IDs are marked read
        /// together. Every UI call goes through Invoke.
        /// </summary>
        public void CasetrackDecisions(List<Case> applications)
        {
            if (applications.Count > 0)
            {
                IMessageService _messageService = (IMessageService)ServiceClientFactory.Factory.CreateServiceClient(String.Empty, typeof(IMessageService));
                // Collects decision message IDs from all cases, in the order the decisions were
                // processed.
                ArrayList listOrderedMessages = new ArrayList(); // Message ID's on Decisions
                int progressIndex = 0;

                // The progress display is started with the total case count, and each iteration's
                // finally advances it by one. Example: with 3 cases where the second fails to
                // submit, updates 1, 2 and 3 are still sent.
                this.Invoke(new StartCaseTrackProgress(this.SubmitCaseTrackStart), new object[] { CASE_TRACK_DECISION, applications.Count });

                try
                {
                    foreach (Case item in applications)
                    {
                        try
                        {
                            CaseTrackRequest request = new CaseTrackRequest(item);
                            XmlDocument message = request.CaseTrackRequestMessage;
                            if (this.GetFormSubmissionProxy())
                            {
                                XmlElement response = null;
                                try
                                {
                                    // A submission exception is audited as failed and reported,
                                    // and the loop continues with the next case; the finally
                                    // blocks still run.
                                    response = GetResponseElement(_formSubmissionService.SubmitCaseTrack(message.OuterXml));
                                }
                                catch (Exception ex)
                                {
                                    CaseManager.WriteAuditEntry(user.RALDAROUserID, "Track", user.usrRole.ToString(), Audit.AETARGET_AIP, Audit.AESTATUS_FAILED, Audit.AEDESC_CASE_TRACK_UNDERWRITER_REQUEST_FAILED, item.CaseID, false);
                                    this.Invoke(new NotifyUserEvent(this.NotifyUser), "An error occured tying to communicate with the server. " + ex.Message);
                                    continue;
                                }
                                finally
                                {
                                    if (response != null)
                                        Logging.Log.DebugFormat("CaseTrack response for case with id {0} is {1}", item.CaseID, response.InnerXml);
                                }
                                
                                if (response.SelectNodes("Decision").Count > 0)
                                {
                                    // Process decisions
                                    using (XmlWriteLock outerXmlWriteLock = SearchIndex.Instance.CheckOut(true))
                                    {
                                        foreach (DipDecision dipDecision in CaseManager.GetDecisionsFromResponse(response))
                                        {
                                            // The first lookup is a document whose caseID is the
                                            // application number. If none is found, or the
                                            // document is a BTLDIP, a property node with that
                                            // caseID inside a document is used instead. That
                                            // second lookup can return null.
                                            XmlNode currCaseSearchIndex = outerXmlWriteLock.Data.SelectSingleNode(string.Format("/index/document[caseID='{0}']", dipDecision.ApplicationNumberAsString));
                                            if (currCaseSearchIndex == null || currCaseSearchIndex.SelectSingleNode("type").InnerText == "BTLDIP")
                                            {
                                                currCaseSearchIndex = outerXmlWriteLock.Data.SelectSingleNode(string.Format("/index/document/properties/property[caseID='{0}']", dipDecision.ApplicationNumberAsString));
                                            }
 
                                            // document part file XML must be loaded first because the document index will not have data 
                                            // -this is so case track can be carried out in offline mode
                                            string xmlDocInnerText = string.Empty;
                                            if (currCaseSearchIndex != null && currCaseSearchIndex.Name == "document")
                                            {
                                                // The storage key is type followed by formID, taken
                                                // from the document itself or, for a property, from
                                                // its grandparent document (property, properties,
                                                // document). Example: type "DIP" and formID "42"
                                                // give "DIP42".
                                                xmlDocInnerText = XmlUtils.GetInnerText(currCaseSearchIndex, "type")
                                                                  + XmlUtils.GetInnerText(currCaseSearchIndex, "formID");
                                            }
                                            else if (currCaseSearchIndex != null && currCaseSearchIndex.Name == "property")
                                            {
                                                xmlDocInnerText = XmlUtils.GetInnerText(currCaseSearchIndex.ParentNode.ParentNode, "type")
                                                                   + XmlUtils.GetInnerText(currCaseSearchIndex.ParentNode.ParentNode, "formID");
                                            }

                                            // The part document is loaded from storage only when a
                                            // node was found.
                                            XmlDocument partXmlContainer = currCaseSearchIndex != null ? (XmlDocument)this.storageManager.GetData(xmlDocInnerText) : null;

                                            // A decision with no matching document or property
                                            // is not processed here, but its message ID is still
                                            // collected below.
                                            if (currCaseSearchIndex != null)
                                            {
                                                // Uses the same result-to-category mapping as the
                                                // decision message handler. A result with no
                                                // matching response is skipped without logging.
                                                // Accepted needs the part document and key, Declined
                                                // the decision and node, and Referred only the node.
                                                XmlNode responses = referenceData.SelectSingleNode(string.Format("caseTracking/omigaDecisionResponses/responses/response[text()='{0}']", dipDecision.Result));
                                                if (responses != null)
                                                {
                                                    string typeIndex = XmlUtils.GetAttribute(responses, "type");
                                                    string responseType = XmlUtils.GetInnerText(referenceData, string.Format("caseTracking/omigaDecisionResponses/types/type[@index='{0}']", typeIndex));

                                                    switch (responseType)
                                                    {
                                                        case "Accepted":
                                                            CaseManager.HandleDecisionAsAccept(dipDecision, currCaseSearchIndex, xmlDocInnerText, partXmlContainer);
                                                            break;
                                                        case "Declined":
                                                            CaseManager.HandleDecisionAsDecline(dipDecision, currCaseSearchIndex);
                                                            break;
                                                        case "Referred":
                                                            CaseManager.HandleDecisionAsReferralForSingleProperty(currCaseSearchIndex);
                                                            break;
                                                        default:
                                                            Logging.Log.ErrorFormat("Failed to process unrecognised decision type of '{0}'", responseType);
                                                            break;
                                                    }
                                                }
                                            }

                                            // IDs are collected even for decisions that matched no
                                            // node; null or empty IDs are left out.
                                            if (!String.IsNullOrEmpty(dipDecision.ID))
                                                listOrderedMessages.Add(dipDecision.ID);
                                        }
                                    }

                                    // Update GUI
                                    this.Invoke(new MethodInvoker(() => this.Search(false, true)));
                                }
                                else
                                {
                                    // Name checks are case-sensitive. "Error" gets a generic
                                    // failure message. Lowercase "error" whose first child is
                                    // minimumVersion shows the required version from its text. Any
                                    // other non-empty text is shown verbatim, and empty text means
                                    // no amendments.
                                    string resultMessage = response.InnerText;
                                    if (response.Name == "Error")
                                    {
                                        this.Invoke(new NotifyUserEvent(this.NotifyUser), "Web Service error. Case track request failed.");
                                    }
                                    else if (response.Name.Equals("error") && response.FirstChild.Name.Equals("minimumVersion"))
                                    {
                                        this.Invoke(new NotifyUserEvent(this.NotifyUser), string.Format("Client version is not supported. Please update the client to at least {0}", response.InnerText));
                                    }
                                    else if (resultMessage.Length > 0)
                                    {
                                        this.Invoke(new NotifyUserEvent(this.NotifyUser), resultMessage);
                                    }
                                    else
                                    {
                                        this.Invoke(new NotifyUserEvent(this.NotifyUser), "There were no amendments found for the selected cases.");
                                    }
                                }
                            }
                            else
                            {
                                // GetFormSubmissionProxy returning false means no request is made
                                // for this case; the offline message is shown once per case.
                                this.Invoke(new NotifyUserEvent(this.NotifyUser), "You must be connected to the internet to perform a Case Track. Please go online and try again.");
                            }
                        }
                        finally
                        {
                            this.Invoke(new UpdateCaseTrackProgress(this.SubmitCaseTrackUpdate), new object[] { CASE_TRACK_DECISION, (++progressIndex) });
                        }
                    }

                    // Builds one document listing every collected ID. Example: IDs a and b give
                    // <Messages><MessageId>a</MessageId><MessageId>b</MessageId></Messages>. With
                    // no IDs, an empty Messages element is still sent.
                    StringBuilder messageXml = new StringBuilder();
                    messageXml.Append("<Messages>");
                    foreach (string messageId in listOrderedMessages)
                    {
                        messageXml.Append("<MessageId>");
                        messageXml.Append(messageId);
                        messageXml.Append("</MessageId>");
                    }
                    messageXml.Append("</Messages>");

                    try
                    {
                        // A failure is only reported; the decisions already written to the index
                        // stay in place.
                        _messageService.ReadMessages(messageXml.ToString());
                    }
                    catch (Exception ex)
                    {
                        this.Invoke(new NotifyUserEvent(this.NotifyUser), "Error marking messages as read. " + ex.Message);
                    }
                }
                finally
                {
                    // Stopping in finally closes the progress display even when an exception
                    // leaves the loop.
                    this.Invoke(new StopCaseTrackProgress(this.SubmitCaseTrackStop), new object[] { CASE_TRACK_DECISION });
                }
            }
        }
        #endregion
    }
    #endregion
}
