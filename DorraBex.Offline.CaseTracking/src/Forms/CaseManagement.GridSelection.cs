/*
 * Keeps the case grids' row selection, sort order, tooltips and toolbar buttons in step on the
 * case management form. A header click sorts the bound list in place. The selection is saved
 * beforehand by case identity (type plus form or save id) and selected again afterwards, because
 * row indices change. Reselecting one case sends that row to EnableIconButtons and EnableButtons,
 * which enable each button from the case's type, status and commands; a multi-row selection
 * disables them. The counting and query helpers pair grid.IsSelected(i) with position i of the
 * grid's ArrayList data source, so that list must match the displayed row order. Some helpers read
 * CurrentGrid while others always read dataGrid, the current-cases grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using DorraBex.Offline.Auditing;
using DorraBex.Offline.CaseTracking.CaseTracking;
using DorraBex.Offline.CaseTracking.DataGrids;
using DorraBex.Offline.Registration;
using DorraBex.Offline.Storage;
using DorraBex.Offline.UserData;
using DorraBex.Offline.Validation;
using DorraBex.Shared.Utilities.Enums;
using DorraBex.DataModel.Enums;

namespace DorraBex.Offline.CaseTracking.Forms {
	public partial class CaseManagement : Form, ICaseTracker {
		/// <summary>
		/// Handler attached to the current print command's CanExecuteChanged; it is kept so the
		/// same instance can be detached when another case is selected.
		/// </summary>
		private EventHandler _printCommandHandler;

		/// <summary>
		/// Widens only the final column of the first table style so the columns fill the grid's
		/// client width minus the vertical scrollbar. Example: client width 600, scrollbar 17 and
		/// allowance 4 give 579; a row header of 20 plus first columns of 100 and 200 totals 320,
		/// so the last column becomes 259.
		/// </summary>
		private void AutoSizeLastColumn(ScrolledDataGrid grid) {
			int colAmount;
			if (grid.TableStyles.Count > 0) {
				colAmount = grid.TableStyles[0].GridColumnStyles.Count;
			} else {
				colAmount = 0;
			}
			// Find the available space (not including the scrollbar)
			const int pixelAllowance = 4; // DataGrid carries out two-pixel drawing at top and bottom...
			int hPixels = grid.ClientSize.Width - SystemInformation.VerticalScrollBarWidth - pixelAllowance;
			int totalColumnWidth = grid.TableStyles[0].RowHeaderWidth;
			// Stops one short of the last column, so the last column's own width is left out of
			// the total it will replace.
			for (int i = 0; i < colAmount - 1; i++) {
				totalColumnWidth += grid.TableStyles[0].GridColumnStyles[i].Width;
			}
			// Expand last column to fill available space (if needed)
			if (totalColumnWidth < hPixels) {
				grid.TableStyles[0].GridColumnStyles[colAmount - 1].Width = hPixels - totalColumnWidth;
			}
		}
		/// <summary>
		/// Maps header column indices 0 to 7 to a sort key and that column's own direction flag; a
		/// click on any other index does nothing.
		/// </summary>
		private void LeftClickGridHeader(DataGrid.HitTestInfo hti) {
			switch (hti.Column) {
				case 0:
					SetSortColumnAndInvertSortOrder(ref this.col0Asc, SortBy.DECISION);
					break;
				case 1:
					SetSortColumnAndInvertSortOrder(ref this.col1Asc, SortBy.CASE_ID);
					break;
				case 2:
					SetSortColumnAndInvertSortOrder(ref this.col2Asc, SortBy.CLUB);
					break;
				case 3:
					SetSortColumnAndInvertSortOrder(ref this.col3Asc, SortBy.APP1_SURNAME);
					break;
				case 4:
					SetSortColumnAndInvertSortOrder(ref this.col4Asc, SortBy.TYPE);
					break;
				case 5:
					SetSortColumnAndInvertSortOrder(ref this.col5Asc, SortBy.STATUS);
					break;
				case 6:
					SetSortColumnAndInvertSortOrder(ref this.col6Asc, SortBy.STATUS_DATE);
					break;
				case 7:
					SetSortColumnAndInvertSortOrder(ref this.col7Asc, SortBy.TRANS_STATUS);
					break;
			}
		}
		/// <summary>
		/// The flag is read before it is flipped, so a click sorts in the direction the flag held
		/// and the next click on that column sorts the other way.
		/// </summary>
		private void SetSortColumnAndInvertSortOrder(ref bool isAscending, SortBy col) {
			ScrolledDataGrid grid = CurrentGrid;
			ArrayList rows = (ArrayList) grid.DataSource;
			// Determine sort direction
			if (isAscending) {
				sortDirection = SortDirection.Ascending;
			} else {
				sortDirection = SortDirection.Descending;
			}
			// Selection is captured before sorting because the grid tracks selection by row index,
			// which the sort changes.
			ArrayList previousSelection = RememberSelectedItems(true);
			CurrencyManager cm = grid.BindingContext[grid.DataSource] as CurrencyManager;
			if (cm != null && cm.List is ArrayList) {
				ArrayList al = cm.List as ArrayList;
				// Sorts the CurrencyManager's list in place, then reorders the associated KFIs to
				// match; Refresh makes the grid redraw in the new order.
				al.Sort(new CaseComparer(col, sortDirection));
				ReorderAssociatedKFIs(al);
				cm.Refresh();
			}
			// Selects the remembered cases again at their new indices, which also resets the
			// button states.
			ReinstateSelectedItems(previousSelection);
			// Set sort value and toggle sort for next click:
			isAscending = !isAscending;
			// Set label to generate tooltips to correct column:
			sortColumn = col;
			// new - disable icon buttons
			DisableIconButtons();
		}
		/// <summary>
		/// Picks a tip from the row's Type and Status; the first matching case arm wins, and a row
		/// that matches no arm gets an empty tip. Example: a "DIP" whose status is STATUS_COMPLETE
		/// and whose Decision is Refer gets the refer message.
		/// </summary>
		private void DisplayToolTip(int rowIndex) {
			string tip = string.Empty;
			ScrolledDataGrid grid = CurrentGrid;
			ArrayList cases = grid.DataSource as ArrayList;
			Case row = (Case)cases[rowIndex];
			switch (row.Type) {
				case "KFI" when row.Status == STATUS_PARTIALLY_COMPLETE:
					tip = "Please click 'Edit' to complete the Mortgage Illustration form.";
					break;
				case "DIP" when row.Status == STATUS_PARTIALLY_COMPLETE:
					tip = "Please click 'Edit' to complete the Decision In Principle form.";
					break;
				case "FAF" when row.Status == STATUS_PARTIALLY_COMPLETE:
					tip = "Please click 'Edit' to complete the Full Application Form.";
					break;
				case "KFI" when
					row.Status == STATUS_READY_TO_SUBMIT || row.Status == STATUS_READY_TO_GENERATE:
					tip = "Please click 'Generate' to produce the Mortgage Illustration.";
					break;
				case "KFI" when row.Status == STATUS_COMPLETE:
					tip = "Please Click 'Illustration / Offer' to View, Print or Archive the Illustration.";
					break;
				case "DIP" when row.Status == STATUS_READY_TO_SUBMIT: {
					tip = "Please click 'Submit' to return the Decision In Principle.";
					break;
				}
				// Completed or ready-to-case-track DIPs are split further by Decision; a decision
				// value outside the three listed leaves the tip empty.
				case "DIP" when row.Status == STATUS_COMPLETE || row.Status == STATUS_READY_TO_CASE_TRACK: {
					switch (row.Decision) {
						case (int)Decision.Decline:
							tip = "Please click 'Details' to view the Decline Decision.";
							break;
						case (int)Decision.Refer:
							tip = "Please click 'Details' to view the Refer Decision. We will aim to return a decision within 2 working days, following the date of submission and available by clicking 'Case Track'.";
							break;
						case (int)Decision.Accept:
							tip = "Please click 'Details' to view the Accept Decision. Then click 'Pre-populate' to proceed with the application.";
							break;
					}
					break;
				}
				case "FAF" when row.Status == STATUS_READY_TO_SUBMIT:
					tip = "Please click 'Submit' to send the Full Application Form to DorraBex.";
					break;
				case "FAF" when row.Status == STATUS_COMPLETE:
					tip = "Please click 'Case Track' then 'Details' to view the progress.";
					break;
				// Every lowercase "s" is removed from the status before the containment test
				// against STATUS_OFFER_AVAILABLE.
				case "FAF" when row.Status.Replace("s", "").Contains(STATUS_OFFER_AVAILABLE):
					tip = "Select Full App and click 'Illustration/Offer'";
					break;
				case "BTLFAF" when row.Status.Replace("s", "").Contains(STATUS_OFFER_AVAILABLE):
					tip = "Select Full App, view BTL and then click 'Offer'";
					break;
			}
			this.toolTip.SetToolTip(grid, tip);
			this.toolTip.Active = true;
		}
		/// <summary>
		/// Refreshes the user from UserManager only when the form has a parent, and creates the
		/// submission service on first call. The returned flag keeps its initial true value, since
		/// nothing here changes it.
		/// </summary>
		public bool GetFormSubmissionProxy() {
			// Declare a bool and assume all is going to be fine so far
			bool success = true;
			// Only do these tasks if the Case Management Screen has a parent (ie it has not been created standalone for testing purposes)
			if (this.ParentForm != null) {
				// Set the user variable with the user's details
				user = UserManager.ObsoleteCurrentUser;
			}
			if (_formSubmissionService == null) {
				// Create new instance of form submission service
				_formSubmissionService = new DorraBex.RemoteServices.FormSubmission.FormSubmissionService();
			}
			// Return true or false according to whether we've succeeded
			return success;
		}
		/// <summary>
		/// Submit depends on the selection containing at least one row ready for submission. When
		/// the first selected case carries a SubmitCommand, that command's CanExecute decides the
		/// state, which the BTL switch can still turn off.
		/// </summary>
		private void EnableButtons(bool enabled) {
			if (enabled && CountRowsReadyForSubmission() > 0) {
				var selectedCase = GetSelectedCase();
				btnSubmit.Enabled = selectedCase.SubmitCommand == null || selectedCase.SubmitCommand.CanExecute(null);
				// The BTL switch is applied last, so it can only turn Submit off, never on.
				SetButtonEnabledState(btnSubmit, selectedCase);
			} else {
				btnSubmit.Enabled = false;
			}
			// Delete follows the caller's flag alone, whatever the submission readiness of the
			// selected rows.
			btnDelete.Enabled = enabled;
		}
		/// <summary>
		/// Sets every icon button for the single selected row at selectedRowIndex. With more than
		/// one row selected, all icon buttons and Submit/Delete are disabled instead.
		/// </summary>
		private void EnableIconButtons(int selectedRowIndex) {
			ScrolledDataGrid grid = CurrentGrid;
			ArrayList rows = grid.DataSource as ArrayList;
		    if (GetNumberCasesSelected() > 1) {
				this.EnableButtons(false);
				this.DisableIconButtons();
				return;
			}
			string tip;
			var caseToUpdate = rows[selectedRowIndex] as Case;
			switch (caseToUpdate.Type) {
				case "DIP":
					btnDetails.Enabled = true;
					tip = string.Format("View the decision details of the selected {0}", caseToUpdate.DisplayType);
					break;
				case "FAF":
				case "BTLFAF":
					btnDetails.Enabled = true;
					// An FAF without a CaseID is described by the first applicant's title and name
					// instead.
					if (caseToUpdate.CaseID.Length > 0) {
						tip = "View the case tracking details of case " + caseToUpdate.CaseID;
					} else {
						tip = "View the case tracking details of " + caseToUpdate.Applicant1Title + " " + caseToUpdate.Applicant1Forename + " " + caseToUpdate.Applicant1Surname;
					}
					break;
				case "KFI":
					btnDetails.Enabled = false;
					tip = "";
					break;
				default:
					btnDetails.Enabled = false;
					tip = "";
					break;
			}
			this.toolTip.SetToolTip(this.btnDetails, tip);

			// Edit starts disabled so that each rule below can only turn it on.
			btnEdit.Enabled = false;

			bool isCorrectStatus;
			if (caseManagementTabControl.SelectedTab.Name == tabCurrentCases.Name && caseToUpdate.Type != null && caseToUpdate.Type != "") {
				// Editable transaction statuses are the reference-data entries whose ixvelor_id is
				// 0 or 3, looked up from referenceData on each call.
				isCorrectStatus = caseToUpdate.TransactionStatus == referenceData.SelectSingleNode("caseTracking/transactionStatuses/transactionStatus[@ixvelor_id='0']").InnerText || caseToUpdate.TransactionStatus == referenceData.SelectSingleNode("caseTracking/transactionStatuses/transactionStatus[@ixvelor_id='3']").InnerText;

				// If is correct status:
				if (caseToUpdate.Status != STATUS_COMPLETE && isCorrectStatus) {
					btnEdit.Enabled = true;
					this.toolTip.SetToolTip(this.btnEdit, "Open the selected " + caseToUpdate.DisplayType + " for editing");
					// Or if it could be edited, but for being out of date of have no longer unsupported version.
				} else {
					// A failed (TRANS_STATUS_ERROR) case can still be edited when its error text
					// mentions "out of date" or "please edit", or when CaseManager reports its
					// minimum version as no longer unsupported.
					string errorText = caseToUpdate.ErrorText;
					// If is status failed.
					if (caseManagementTabControl.SelectedTab.Name == tabCurrentCases.Name) {
						// Extra check, but required.
						if (caseToUpdate.TransactionStatus == TRANS_STATUS_ERROR) {
							if (!string.IsNullOrEmpty(errorText) && (errorText.IndexOf("out of date") != -1 || errorText.IndexOf("please edit") != -1)) {
								btnEdit.Enabled = true;
							}
						}
					}
					if (caseToUpdate.TransactionStatus == TRANS_STATUS_ERROR) {
						if (!string.IsNullOrEmpty(caseToUpdate.MinimumVersion)) {
							if (CaseManager.NoLongerUnsupportedVersion(caseToUpdate.MinimumVersion)) {
								btnEdit.Enabled = true;
							}
						}
					}
				}

				// If verdict is ok, ensure its not disabled for BTL.
				if (btnEdit.Enabled) {
					SetButtonEnabledState(btnEdit, caseToUpdate);
				}
			} else if (caseToUpdate.EditCommand != null) {
				this.btnEdit.Enabled = caseToUpdate.EditCommand.CanExecute(null);
			}
			// Case Track is enabled when the case has no CaseTrackCommand, or when that command
			// can execute.
			this.btnCaseTrack.Enabled = caseToUpdate.CaseTrackCommand == null || caseToUpdate.CaseTrackCommand.CanExecute(null);

			if (caseManagementTabControl.SelectedTab.Name == tabCurrentCases.Name) {
				// Pre-populate is offered only on the current-cases tab and only for cases whose
				// illustration is not an FAF; the BTL switch can then turn it off again.
				if (caseToUpdate.Type.Length > 0 && !FormTypeUtils.GetFormIllustration(caseToUpdate).FormType.Equals(FormType.Faf)) {
					btnPrepopulate.Enabled = true;
					this.toolTip.SetToolTip(btnPrepopulate, "Pre-populate other forms from the selected " + caseToUpdate.DisplayType);
					SetButtonEnabledState(btnPrepopulate, caseToUpdate);
				} else {
					btnPrepopulate.Enabled = false;
				}
			} else {
				btnPrepopulate.Enabled = false;
			}
			// For DIPs, FAFs and product transfers the button opens associated illustrations,
			// enabled by any KFI. Any associated online offer also enables it, even with no KFIs.
			if (caseToUpdate.Type == "DIP" || caseToUpdate.FormIllustration.FormType == FormType.Faf || caseToUpdate.FormIllustration.FormType == FormType.ProductTransfer) {
				if (caseToUpdate.GetKFIs().Count > 0) {
					this.btnKFI.Enabled = true;
					this.toolTip.SetToolTip(this.btnKFI, "Open an Illustration associated with the selected " + caseToUpdate.DisplayType);
				} else {
					this.btnKFI.Enabled = false;
				}

				if(caseToUpdate.AssociatedOnlineOffers.Count > 0)
					this.btnKFI.Enabled = true;
			} else if (caseToUpdate.FormIllustration.FormType == FormType.Kfi) {
				if (caseToUpdate.ViewKfiCommand != null) {
					this.btnKFI.Enabled = caseToUpdate.ViewKfiCommand.CanExecute(null);
					this.toolTip.SetToolTip(this.btnKFI, "View the PDF document of the selected Illustration");
				} else {
					// A KFI without a ViewKfiCommand is viewable only when it has a non-empty PDF
					// path.
					if (caseToUpdate.KFIPDFpath != "" && caseToUpdate.KFIPDFpath != null) {
						this.btnKFI.Enabled = true;
						this.toolTip.SetToolTip(this.btnKFI, "View the PDF document of the selected Illustration");
					} else {
						this.btnKFI.Enabled = false;
					}

				}
			} else {
				this.btnKFI.Enabled = false;
			}

			// Typed cases not case-tracked by route always allow printing. Other cases follow
			// their PrintCommand, and the button is re-evaluated whenever that command's
			// CanExecute changes.
			if (caseToUpdate.Type != null && caseToUpdate.Type != "" && !caseToUpdate.CaseTrackedByRoute) {
				this.btnPrint.Enabled = true;
				this.toolTip.SetToolTip(this.btnPrint, "Print documents from the selected " + caseToUpdate.DisplayType);
			} else if (caseToUpdate.PrintCommand != null) {
				btnPrint.Enabled = caseToUpdate.PrintCommand.CanExecute(null);
				// The previous command's handler is removed first, so only the most recently
				// selected case's command can change btnPrint.
				if (_currentPrintCommand != null && _printCommandHandler != null) {
					_currentPrintCommand.CanExecuteChanged -= _printCommandHandler;
				}

				_currentPrintCommand = caseToUpdate.PrintCommand;
				_printCommandHandler = PrintCommandOnCanExecuteChanged(caseToUpdate);
				_currentPrintCommand.CanExecuteChanged += _printCommandHandler;

			} else {
				btnPrint.Enabled = false;
			}

			// The archive button carries the "Archive" tooltip here; it needs a typed case with
			// CanArchive set.
			if (caseToUpdate.Type != null && caseToUpdate.Type != "" && caseToUpdate.CanArchive) {
				this.btnArchiveOrRestore.Enabled = true;
				this.toolTip.SetToolTip(this.btnArchiveOrRestore, "Archive the selected " + caseToUpdate.DisplayType);
			} else {
				this.btnArchiveOrRestore.Enabled = false;
			}

			// View BTL is enabled only for the two buy-to-let types, "BTLDIP" and "BTLFAF".
			if (caseToUpdate.Type == "BTLDIP" || caseToUpdate.Type == "BTLFAF") {
				this.btnViewBtl.Enabled = true;
			} else {
				this.btnViewBtl.Enabled = false;
			}

		}

		/// <summary>
		/// Returns a new closure over selectedCase on each call; the caller must store it, because
		/// removing a handler needs the same delegate instance.
		/// </summary>
		private EventHandler PrintCommandOnCanExecuteChanged(Case selectedCase)
		{
			return (sender, args) =>
			{
				btnPrint.Enabled = selectedCase.PrintCommand.CanExecute(null);
			};
		}

		/// <summary>
		/// Can only disable: a buy-to-let illustration with the RALDARO_DISABLE_BTL_FUNCTIONALITY
		/// parameter set turns the button off; otherwise its state is left alone. Illustration
		/// details are derived from the case when FormIllustration is null.
		/// </summary>
		private void SetButtonEnabledState(Button btn, Case selectedCase) {
			var formIlly = selectedCase.FormIllustration ?? FormTypeUtils.GetFormIllustration(selectedCase);
			if (formIlly.IllustrationType == IllustrationType.BuyToLet && ReferenceDataManager.ObsoleteGetSystemParameterAsBool(ReferenceDataManager.RALDARO_DISABLE_BTL_FUNCTIONALITY)) {
				btn.Enabled = false;
			}
		}

		/// <summary>
		/// Submit and Delete are not touched here; EnableButtons handles those.
		/// </summary>
		private void DisableIconButtons() {
			this.btnDetails.Enabled = false;
			this.btnEdit.Enabled = false;
			this.btnPrepopulate.Enabled = false;
			this.btnKFI.Enabled = false;
			this.btnPrint.Enabled = false;
			this.btnArchiveOrRestore.Enabled = false;
			this.btnViewBtl.Enabled = false;
		}
		/// <summary>
		/// Only the grid of the selected tab is checked; an empty list there hides the icon panel
		/// and shows the no-results label.
		/// </summary>
		private void RenderGUIBasedOnNoOfItemsOnGrid() {
			if ((caseManagementTabControl.SelectedTab.Name == tabArchivedCases.Name && ((ArrayList) archivedCasesGrid.DataSource).Count > 0) || (caseManagementTabControl.SelectedTab.Name == tabCurrentCases.Name && ((ArrayList) dataGrid.DataSource).Count > 0)) {
				pnlIcons.Visible = true;
				lblNoResults.Visible = false;
			} else {
				pnlIcons.Visible = false;
				lblNoResults.Visible = true;
			}
		}

		/// <summary>
		/// Returns the selected indices in ascending order; the boxed ints from the ArrayList are
		/// converted to an int array by ToArray(typeof(int)).
		/// </summary>
		private int[] GetSelectedRowsIndex(ScrolledDataGrid grid) {
			ArrayList rows = (ArrayList) grid.DataSource;
			ArrayList selectedRowsIndices = new ArrayList();
			for (int i = 0; i < rows.Count; i++) {
				if (grid.IsSelected(i)) {
					selectedRowsIndices.Add(i);
				}
			}
			return (int[])selectedRowsIndices.ToArray(typeof(int));
		}
		/// <summary>
		/// When maintainSelection is false, or the grid has no CurrencyManager, the result is an
		/// empty list.
		/// </summary>
		private ArrayList RememberSelectedItems(bool maintainSelection) {
			ScrolledDataGrid grid = this.CurrentGrid;
			ArrayList selections = new ArrayList();
			if (maintainSelection) {
				if (grid.BindingContext != null && grid.BindingContext[grid.DataSource] is CurrencyManager cm) {
					for (int i = 0; i < cm.Count; i++) {
						if (grid.IsSelected(i)) {
							if (cm.List[i] is Case row) {
								// A FormID of 0 means no form id yet, so the SaveId is used as the
								// key instead.
								selections.Add(new SelectedListItem(row.Type, row.FormID == 0 ? row.SaveId : row.FormID.ToString()));
							}
						}
					}
				}
			}
			return selections;
		}
		/// <summary>
		/// Matches remembered items against the rows by FormID text or SaveId, plus the same Type.
		/// Every match is selected and becomes the current row in turn, while lastSelectedIndex
		/// keeps the first match.
		/// </summary>
		private void ReinstateSelectedItems(ArrayList previouslySelectedItems) {
			ScrolledDataGrid grid = CurrentGrid;
			ArrayList rows = grid.DataSource as ArrayList;
			int lastSelectedIndex = -1;
			if (grid.BindingContext != null && grid.BindingContext[grid.DataSource] is CurrencyManager cm) {
				for (int i = 0; i < cm.Count; i++) {
					if (cm.List[i] is Case && rows.Contains(cm.List[i])) {
						Case row = cm.List[i] as Case;
						foreach (SelectedListItem item in previouslySelectedItems) {
							if (item.FormID == row.FormID.ToString() || item.FormID == row.SaveId) {
								if (item.Type == row.Type) {
									grid.Select(i);
									grid.CurrentRowIndex = i;
									if (lastSelectedIndex == -1) {
										lastSelectedIndex = i;
									}
								}
							}
						}
					}
				}
			}
			// Single-row button logic runs only when exactly one item was remembered and found.
			// Otherwise icon buttons are disabled; Archive/Restore stays available whenever
			// anything was remembered, even if no row matched.
			if (previouslySelectedItems.Count == 1 && lastSelectedIndex != -1) {
				EnableIconButtons(lastSelectedIndex);
				EnableButtons(true);
			} else {
				DisableIconButtons();
				if (previouslySelectedItems.Count > 0) {
					btnArchiveOrRestore.Enabled = true;
				}
				EnableButtons(false);
			}
		}
		/// <summary>
		/// Only clears the grid's row selection; button states are not updated here.
		/// </summary>
		private void UnselectAllRows() {
			ScrolledDataGrid grid = this.CurrentGrid;
			ArrayList rows = grid.DataSource as ArrayList;
			if (rows != null && rows.Count > 0) {
				for (int i = 0; i < rows.Count; i++) {
					if (grid.IsSelected(i)) {
						grid.UnSelect(i);
					}
				}
			}
		}
		/// <summary>
		/// Returns the first selected case in data-source order, or null when nothing is selected.
		/// </summary>
		private Case GetSelectedCase() {
			ScrolledDataGrid grid = this.CurrentGrid;
			ArrayList rows = grid.DataSource as ArrayList;
			for (int i = 0; i < rows.Count; i++) {
				if (grid.IsSelected(i)) {
					return (Case) rows[i];
				}
			}
			return null;
		}
		/// <summary>
		/// Same search as GetSelectedCase but over the CurrencyManager's list; null when there is
		/// no manager, no list or no selection.
		/// </summary>
		private Case GetFirstSelectedCase() {
			ScrolledDataGrid grid = this.CurrentGrid;
			Case selectedCase = null;
			if (grid.BindingContext[grid.DataSource] is CurrencyManager cm && cm.List != null) {
				int firstSelectedRowIndex = -1;
				for (int i = 0; i < cm.List.Count; i++) {
					if (grid.IsSelected(i)) {
						firstSelectedRowIndex = i;
						break;
					}
				}
				if (firstSelectedRowIndex != -1) {
					selectedCase = (Case) cm.List[firstSelectedRowIndex];
				}
			}
			return selectedCase;
		}
		public int GetNumberCasesSelected() {
			return GetNumberCasesSelected(string.Empty);
		}
		/// <summary>
		/// An empty formType counts every selected row; otherwise only rows whose Type equals it
		/// exactly are counted. rowCount runs alongside the foreach to give IsSelected the row
		/// index.
		/// </summary>
		private int GetNumberCasesSelected(string formType) {
			ScrolledDataGrid grid = this.CurrentGrid;
			ArrayList rows = grid.DataSource as ArrayList;
			int selectedCount = 0;
			int rowCount = 0;
			if ((rows!=null) && rows.Count > 0) {
				foreach (Case row in rows) {
					if (grid.IsSelected(rowCount)) {
						if (formType.Length == 0 || row.Type == formType) {
							selectedCount++;
						}
					}
					rowCount++;
				}
			}
			return selectedCount;
		}
		/// <summary>
		/// The limit is inclusive: with CASETRACK_LIMIT 10, a selection of 10 is allowed and 11 is
		/// not.
		/// </summary>
		private bool IsSelectionBelowMaxAllowed(int selectedAmount) {
			int maxAllowed = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("CASETRACK_LIMIT");
			if (selectedAmount <= maxAllowed) {
				return true;
			} else {
				return false;
			}
		}
		/// <summary>
		/// A Decision greater than 0 counts as a decision; only selected rows with a DIP
		/// illustration are counted.
		/// </summary>
		private int GetNumberDIPsSelectedWithDecision() {
			ScrolledDataGrid grid = this.CurrentGrid;
			ArrayList rows = grid.DataSource as ArrayList;
			int count = 0;
			for (int i = 0; i < rows.Count; i++) {
				Case row = (Case) rows[i];
				if (grid.IsSelected(i) && row.FormIllustration.FormType == FormType.Dip && row.Decision > 0) {
					count++;
				}
			}
			return count;
		}
		/// <summary>
		/// Always reads the current-cases grid. A row counts when its transaction status is
		/// reference entry 0, or entry 3 with no submitted date (DateTime.MinValue).
		/// </summary>
		private int CountRowsNotReadyForCaseTrack() {
			ScrolledDataGrid grid = this.dataGrid;
			ArrayList rows = grid.DataSource as ArrayList;
			int count = 0;
			for (int i = 0; i < rows.Count; i++) {
				Case row = (Case) rows[i];
				if (grid.IsSelected(i) && (row.TransactionStatus == referenceData.SelectSingleNode("caseTracking/transactionStatuses/transactionStatus[@ixvelor_id='0']").InnerText || (row.TransactionStatus == referenceData.SelectSingleNode("caseTracking/transactionStatuses/transactionStatus[@ixvelor_id='3']").InnerText && row.SubmittedDate == DateTime.MinValue))) {
					count++;
				}
			}
			return count;
		}
		/// <summary>
		/// Counts selected rows for which CaseManager reports that the case-tracking interval has
		/// not yet elapsed.
		/// </summary>
		private int CountRowsCaseTrackedWithinTimeLimit() {
			ScrolledDataGrid grid = this.dataGrid;
			ArrayList rows = grid.DataSource as ArrayList;
			int count = 0;
			for (int i = 0; i < rows.Count; i++) {
				Case row = (Case) rows[i];
				if (grid.IsSelected(i) && !CaseManager.CaseTrackingAfterIntervalElapsed(row)) {
					count++;
				}
			}
			return count;
		}
		/// <summary>
		/// For each selected DIP, searches the index for documents whose dipSource is its FormID
		/// with transactionStatus 1 or 2. A DIP with several matches still counts once, and the
		/// read lock is held only for that query.
		/// </summary>
		private int CountDIPsWithSubmittedFAFs() {
			ScrolledDataGrid grid = this.dataGrid;
			ArrayList rows = grid.DataSource as ArrayList;
			int count = 0;
			for (int i = 0; i < rows.Count; i++) {
				Case row = (Case) rows[i];
				if (grid.IsSelected(i) && row.FormIllustration.FormType == FormType.Dip) {
					String xpath = @"/index/document[dipSource=" + row.FormID + @" and (transactionStatus=1 or transactionStatus=2)]";
					using (XmlReadLock xmlReadLock = SearchIndex.Instance.Read()) {
						XmlNodeList dipNodes = xmlReadLock.Data.SelectNodes(xpath);
						if (dipNodes.Count > 0) {
							count++;
						}
					}
				}
			}
			return count;
		}
		/// <summary>
		/// Counts selected undecided DIPs (Decision 0) that have a pending outbox message with a
		/// matching ApplicationId; without stored pending messages, none are counted.
		/// </summary>
		private int CountDIPsWithoutDecision() {
			ScrolledDataGrid grid = this.dataGrid;
			ArrayList rows = grid.DataSource as ArrayList;
			int count = 0;
			for (int i = 0; i < rows.Count; i++) {
				Case row = (Case) rows[i];
				if (grid.IsSelected(i) && row.FormIllustration.FormType == FormType.Dip && row.Decision == 0) {
					bool isOutboxEmpty = true;
					if (storageManager.Contains(StorageManager.PENDING_MESSAGES_KEY)) {
						var pendingApplications = storageManager.GetData(StorageManager.PENDING_MESSAGES_KEY) as ArrayList;
						foreach (Message message in pendingApplications) {
							if (message.ApplicationId == row.CaseID) {
								isOutboxEmpty = false;
								break;
							}
						}
					}
					if (!isOutboxEmpty) {
						count++;
					}
				}
			}
			return count;
		}
		/// <summary>
		/// Counts selected rows not case-tracked by route whose transaction status is reference
		/// entry 0 or 4.
		/// </summary>
		private int CountRowsReadyForSubmission() {
			ScrolledDataGrid grid = this.dataGrid;
			ArrayList rows = grid.DataSource as ArrayList;
			int count = 0;
			for (int i = 0; i < rows.Count; i++) {
				Case row = (Case) rows[i];
				if (grid.IsSelected(i) && !row.CaseTrackedByRoute && (row.TransactionStatus == referenceData.SelectSingleNode("caseTracking/transactionStatuses/transactionStatus[@ixvelor_id='0']").InnerText || row.TransactionStatus == referenceData.SelectSingleNode("caseTracking/transactionStatuses/transactionStatus[@ixvelor_id='4']").InnerText)) {
					count++;
				}
			}
			return count;
		}
		/// <summary>
		/// Same test as CountRowsReadyForSubmission, but also skips rows that carry a SubmitCommand
		/// and returns row indices, so it can hold fewer entries than that count.
		/// </summary>
		private ArrayList GetRowsReadyForSubmission() {
			ScrolledDataGrid grid = this.dataGrid;
			ArrayList rows = grid.DataSource as ArrayList;
			ArrayList rowIndices = new ArrayList();
			for (int i = 0; i < rows.Count; i++) {
				Case row = (Case) rows[i];
				if (grid.IsSelected(i) && !row.CaseTrackedByRoute && row.SubmitCommand == null && (row.TransactionStatus == referenceData.SelectSingleNode("caseTracking/transactionStatuses/transactionStatus[@ixvelor_id='0']").InnerText || row.TransactionStatus == referenceData.SelectSingleNode("caseTracking/transactionStatuses/transactionStatus[@ixvelor_id='4']").InnerText)) {
					rowIndices.Add(i);
				}
			}
			return rowIndices;
		}
		/// <summary>
		/// Selected DIP cases from the current-cases grid; an unbound grid gives an empty list.
		/// </summary>
		private List<Case> GetSuitableRowsForCaseTrackDecision() {
			var rows = this.dataGrid.DataSource as ArrayList;
			var suitableRows = new List<Case>();
			if (rows != null) {
				for (int i = 0; i < rows.Count; i++) {
					var row = (Case) rows[i];
					if (this.dataGrid.IsSelected(i) && row.FormIllustration.FormType == FormType.Dip) {
						suitableRows.Add(row);
					}
				}
			}
			return suitableRows;
		}
		/// <summary>
		/// Selected FAF cases whose case-tracking interval has elapsed, according to CaseManager.
		/// </summary>
		private List<Case> GetSuitableApplicationsForCaseTrack() {
			var rows = this.dataGrid.DataSource as ArrayList;
			var suitableRows = new List<Case>();
			for (int i = 0; i < rows.Count; i++) {
				var row = (Case) rows[i];
				if (this.dataGrid.IsSelected(i) && row.FormIllustration.FormType == FormType.Faf && CaseManager.CaseTrackingAfterIntervalElapsed(row))
						{
					suitableRows.Add(row);
				}
			}
			return suitableRows;
		}
		/// <summary>
		/// With clearOtherSelections false, the matching row is added to the existing selection.
		/// </summary>
		public void SelectCaseByFormID(int formID, bool clearOtherSelections) {
			if (clearOtherSelections) {
				UnselectAllRows();
			}
			SelectCaseByFormID(formID);
		}
		/// <summary>
		/// Acts on the first row with this FormID, then returns; nothing happens if no row matches.
		/// </summary>
		public void SelectCaseByFormID(int formID) {
			ScrolledDataGrid grid = CurrentGrid;
			ArrayList rows = (ArrayList) grid.DataSource;
			for (int i = 0; i < rows.Count; i++) {
				if (((Case) rows[i]).FormID == formID) {
					grid.Select(i);
					EnableIconButtons(i);
					EnableButtons(true);
					this.toolTip.SetToolTip(this.btnSubmit, "Click to submit the highlighted case to DorraBex");
					// Scrolls only when the row may fall at or beyond the last visible row.
					if (i >= grid.VisibleRowCount - 1) {
						grid.ScrollTo(i);
					}
					// Adds up the MDI parent, form, group box and grid offsets to place the cursor
					// over the row. Example with the others at 0: form Y 100, group box Y 40, grid
					// Y 10, cell Y 60 and height 16 give 100+40+10+19+60+8 = 237. This needs
					// MdiParent to be set.
					Rectangle r = grid.GetCellBounds(i, 4);
					const int columnHeaderWidth = 19;
					int x = this.MdiParent.Location.X + this.Location.X + this.grpbxResults.Location.X + grid.Location.X + (grid.Width / 2);
					int y = this.MdiParent.Location.Y + this.Location.Y + this.grpbxResults.Location.Y + grid.Location.Y + columnHeaderWidth + r.Y + (r.Height / 2);
					// The cursor is moved before the tooltip is set so the tooltip appears over
					// the selected row.
					Cursor.Position = new Point(x, y); // Position mouse first as well
					DisplayToolTip(i);
					return;
				}
			}
		}
	}
}
