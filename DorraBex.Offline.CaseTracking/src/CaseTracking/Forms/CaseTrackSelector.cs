/*
 * Asks which way to case track and hands the request to the owning CaseManagement form. The
 * constructor fills the intermediary list from the current user's registration data and checks one
 * radio button to set the starting mode. Picking an intermediary rebuilds the route list from that
 * user's routes, and the route radio shows or hides both lists together. On OK, the handler checks
 * connectivity and then calls either CaseTrackByApplicationID or CaseTrackByRoute on parentForm.
 * The result decides whether a message is shown and whether the dialog closes. The dialog's only
 * state is parentForm and the current control values, so the constructor has to run before any
 * handler.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using DorraBex.Security;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.Properties;
using System.ComponentModel;
using DorraBex.ViewModels;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.StorageProviders;
using DorraBex.Offline.Registration;
using DorraBex.Offline.CaseTracking.Forms;
using DorraBex.Registration.Core;


namespace DorraBex.Offline.CaseTracking.CaseTracking.Forms
{
    /// <summary>
    /// Lets the user choose case tracking by selected grid rows or by club/network route. The
    /// requests are made by parentForm. This dialog maps the outcomes to messages and closes when
    /// Success is true.
    /// </summary>
    public class CaseTrackSelector : Form
    {
        /// <summary>
        /// OK has no DialogResult of its own, so only btnOK_Click decides whether the dialog
        /// closes. Cancel is both the form's CancelButton and a DialogResult.Cancel button.
        /// </summary>
        private BriterioButton btnOK;
        private BriterioButton btnCancel;
        private GroupBox grpbxChoose;
        private Label lblIntro;
        private RadioButton rbByAppID;
        private RadioButton rbByRouteNumber;
        /// <summary>
        /// Dispose checks this container for null before disposing it.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private ComboBox cmbIntermediary;
        private Label lblIntermediary;
        /// <summary>
        /// Filled only by cmbIntermediary_SelectedIndexChanged. Each ListItem value is a route ID
        /// as text, which btnOK_Click passes unchanged to CaseTrackByRoute.
        /// </summary>
        private ComboBox cmbRoute;
        private Label lblRoute;

        /// <summary>
        /// The owning CaseManagement form. Every case track request and every outcome code handled
        /// here comes from its methods.
        /// </summary>
        private CaseManagement parentForm;

        /// <summary>
        /// A row count of 0 or less makes route mode the default.
        /// </summary>
        public CaseTrackSelector(CaseManagement _parentForm, int numRowsSelectedInGrid)
        {
            // Must run first, because it creates the controls and attaches the handlers that the
            // lines below fill and trigger. Without it, cmbIntermediary would still be null.
            InitializeComponent();
            parentForm = _parentForm;

            // The user information fetched here is not kept. cmbIntermediary_SelectedIndexChanged
            // asks the service again.
            IRegistrationService registrationService = RegistrationManager.RegistrationService;

            // Only an AdministratorInfo fills the intermediary list. For any other user both lists
            // stay empty, and route mode can only end with "Please select a club or network."
            AdministratorInfo administratorInfo = registrationService.GetUserInformation() as AdministratorInfo;
            // The "as" cast gives null for any user who is not an AdministratorInfo, which skips
            // filling the list.
            if (administratorInfo != null)
            {
                // The user's own entry comes first only when they are also an IntermediaryInfo.
                // Superiors follow in the order given.
                if (typeof(IntermediaryInfo).IsAssignableFrom(administratorInfo.GetType()))
                {
                    // The item value is the registration ID as text.
                    // cmbIntermediary_SelectedIndexChanged parses it back to uint.
                    cmbIntermediary.Items.Add(new ListItem(string.Format("{0} {1}", administratorInfo.Forename, administratorInfo.Surname), Convert.ToString(((IntermediaryInfo)administratorInfo).RegistrationID)));
                }

                // For example, an administrator who is also an intermediary and has two superiors
                // gets three entries, with their own name first.
                foreach (SuperiorUser superior in administratorInfo.Superiors)
                {
                    cmbIntermediary.Items.Add(new ListItem(string.Format("{0} {1}", superior.Forename, superior.Surname), Convert.ToString(superior.RegistrationID)));
                }
            }

            // The handlers are already attached, so checking rbByRouteNumber fires
            // rbByRouteNumber_CheckedChanged and shows the route controls. No intermediary is
            // preselected, so cmbRoute stays empty until the user picks one.
            if (numRowsSelectedInGrid > 0)
            {
                // The route radio starts unchecked, so its CheckedChanged handler does not fire
                // here. The route controls stay hidden, as the designer set them.
                rbByAppID.Checked = true;
            }
            else
            {
                rbByRouteNumber.Checked = true;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, only base.Dispose runs and the container is left alone.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CaseTrackSelector));
            this.btnOK = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.btnCancel = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.grpbxChoose = new System.Windows.Forms.GroupBox();
            this.cmbRoute = new System.Windows.Forms.ComboBox();
            this.lblRoute = new System.Windows.Forms.Label();
            this.cmbIntermediary = new System.Windows.Forms.ComboBox();
            this.lblIntermediary = new System.Windows.Forms.Label();
            this.rbByRouteNumber = new System.Windows.Forms.RadioButton();
            this.rbByAppID = new System.Windows.Forms.RadioButton();
            this.lblIntro = new System.Windows.Forms.Label();
            this.grpbxChoose.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Location = new System.Drawing.Point(168, 270);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(82, 20);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(258, 270);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(82, 20);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grpbxChoose
            // 
            this.grpbxChoose.Controls.Add(this.cmbRoute);
            this.grpbxChoose.Controls.Add(this.lblRoute);
            this.grpbxChoose.Controls.Add(this.cmbIntermediary);
            this.grpbxChoose.Controls.Add(this.lblIntermediary);
            this.grpbxChoose.Controls.Add(this.rbByRouteNumber);
            this.grpbxChoose.Controls.Add(this.rbByAppID);
            this.grpbxChoose.Controls.Add(this.lblIntro);
            this.grpbxChoose.Location = new System.Drawing.Point(14, 9);
            this.grpbxChoose.Name = "grpbxChoose";
            this.grpbxChoose.Size = new System.Drawing.Size(476, 251);
            this.grpbxChoose.TabIndex = 517;
            this.grpbxChoose.TabStop = false;
            // 
            // cmbRoute
            // 
            this.cmbRoute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRoute.Location = new System.Drawing.Point(48, 200);
            this.cmbRoute.Name = "cmbRoute";
            this.cmbRoute.Size = new System.Drawing.Size(386, 21);
            this.cmbRoute.TabIndex = 555;
            this.cmbRoute.Visible = false;
            // 
            // lblRoute
            // 
            this.lblRoute.Location = new System.Drawing.Point(48, 184);
            this.lblRoute.Name = "lblRoute";
            this.lblRoute.Size = new System.Drawing.Size(192, 16);
            this.lblRoute.TabIndex = 554;
            this.lblRoute.Text = "Which club or network are you using?";
            this.lblRoute.Visible = false;
            // 
            // cmbIntermediary
            // 
            this.cmbIntermediary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIntermediary.Location = new System.Drawing.Point(48, 152);
            this.cmbIntermediary.Name = "cmbIntermediary";
            this.cmbIntermediary.Size = new System.Drawing.Size(216, 21);
            this.cmbIntermediary.TabIndex = 553;
            this.cmbIntermediary.Visible = false;
            this.cmbIntermediary.SelectedIndexChanged += new System.EventHandler(this.cmbIntermediary_SelectedIndexChanged);
            // 
            // lblIntermediary
            // 
            this.lblIntermediary.Location = new System.Drawing.Point(48, 136);
            this.lblIntermediary.Name = "lblIntermediary";
            this.lblIntermediary.Size = new System.Drawing.Size(138, 14);
            this.lblIntermediary.TabIndex = 552;
            this.lblIntermediary.Text = "Please select Intermediary";
            this.lblIntermediary.Visible = false;
            // 
            // rbByRouteNumber
            // 
            this.rbByRouteNumber.Location = new System.Drawing.Point(158, 94);
            this.rbByRouteNumber.Name = "rbByRouteNumber";
            this.rbByRouteNumber.Size = new System.Drawing.Size(184, 24);
            this.rbByRouteNumber.TabIndex = 1;
            this.rbByRouteNumber.Text = "Case track by club or network";
            this.rbByRouteNumber.CheckedChanged += new System.EventHandler(this.rbByRouteNumber_CheckedChanged);
            // 
            // rbByAppID
            // 
            this.rbByAppID.Location = new System.Drawing.Point(158, 62);
            this.rbByAppID.Name = "rbByAppID";
            this.rbByAppID.Size = new System.Drawing.Size(184, 24);
            this.rbByAppID.TabIndex = 0;
            this.rbByAppID.Text = "Case track selected rows in grid";
            // 
            // lblIntro
            // 
            this.lblIntro.Location = new System.Drawing.Point(14, 24);
            this.lblIntro.Name = "lblIntro";
            this.lblIntro.Size = new System.Drawing.Size(448, 16);
            this.lblIntro.TabIndex = 1;
            this.lblIntro.Text = "Please select the method of case tracking you would like to use:";
            this.lblIntro.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // CaseTrackSelector
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(504, 304);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpbxChoose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = Resources.ApplicationIcon;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CaseTrackSelector";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Submit Case Track Request";
            this.grpbxChoose.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Each path sets Success, and the check at the end is the only place OK closes the dialog.
        /// When Success is false, the dialog stays open so the user can retry.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            bool Success = true;

            // The return leaves the dialog open and skips the connectivity check and both
            // requests.
            if (!rbByAppID.Checked && !rbByRouteNumber.Checked)
            {
                BriterioMessageBox.Show("Please select the method of case tracking you would like to use.", Text);
                Success = false;
                return;
            }

            // Connectivity is checked before any request. When offline, the dialog stays open.
            if (!NetworkApplicationManager.IsConnected)
            {
                // No request is made and the dialog stays open, so the user can press OK again
                // after reconnecting.
                BriterioMessageBox.Show("No internet connection has been detected. You must be connected to the internet to perform a case track request.", Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Success = false;
            }
            else
            {
                // uniquely identified by app IDs.
                if (rbByAppID.Checked)
                {
                    // Most outcome codes, including refusals, leave Success true, so the dialog
                    // closes after its message. Only CASETRACK_FAILED and CASETRACK_NOSELECTION
                    // keep it open, and NOSELECTION shows no message.
                    int nResult = parentForm.CaseTrackByApplicationID();

                    string displayResult;

                    switch (nResult)
                    {
                        case CaseManagement.CASETRACK_TOOMANYROWSSELECTED:
                            // The limit is read when the message is shown, so the text reflects
                            // the current CASETRACK_LIMIT parameter. Success stays true, so the
                            // dialog closes.
                            int numRowsPerCaseTrack = ReferenceDataManager.ObsoleteGetSystemParameterAsInt("CASETRACK_LIMIT");
                            // For example, a CASETRACK_LIMIT of 20 gives "You can only case track
                            // 20 cases at a time".
                            displayResult = string.Format("There are too many cases selected. You can only case track {0} cases at a time", numRowsPerCaseTrack);
                            BriterioMessageBox.Show(displayResult, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            break;
                        // Both codes read the same two settings. Only the wording differs: "All of
                        // the selected cases" for MULTIPLE and "The selected case" for SINGLE.
                        case CaseManagement.CASETRACK_CANTCASETRACK_MULTIPLE:
                        case CaseManagement.CASETRACK_CANTCASETRACK_SINGLE:
                            // Both keys must exist in appSettings or GetValue throws
                            // InvalidOperationException. Values of 24 and "hours" produce "within
                            // the last 24 hours".
                            AppSettingsReader repeatedCaseTrackTimeLimitAppSettingsReader = new AppSettingsReader();
                            int repeatedCaseTrackTimeLimit = (int)repeatedCaseTrackTimeLimitAppSettingsReader.GetValue("RepeatedCaseTrackTimeLimit", typeof(int));
                            string repeatedCaseTrackTimeUnit = (string)repeatedCaseTrackTimeLimitAppSettingsReader.GetValue("RepeatedCaseTrackTimeUnit", typeof(string));
                            if (nResult == CaseManagement.CASETRACK_CANTCASETRACK_MULTIPLE)
                            {
                                displayResult = String.Format("All of the selected cases have been tracked within the last {0} {1}. Please try again later.", repeatedCaseTrackTimeLimit.ToString(), repeatedCaseTrackTimeUnit);
                            }
                            else
                            {
                                displayResult = String.Format("The selected case has been tracked within the last {0} {1}. Please try again later.", repeatedCaseTrackTimeLimit.ToString(), repeatedCaseTrackTimeUnit);
                            }
                            // Uses a fixed caption instead of the dialog's Text, unlike most of
                            // the other outcome messages.
                            BriterioMessageBox.Show(displayResult, "Cannot Submit Case Track Request");
                            Success = true;
                            break;
                        case CaseManagement.CASETRACK_CONTAINSILLUSTRATION:
                            BriterioMessageBox.Show("At least one of the rows in the selection is an Illustration.\nPlease ensure Illustrations are not selected before performing a case-track.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            Success = true;
                            break;
                        case CaseManagement.CASETRACK_HASNODECISION_MULTIPLE:
                            BriterioMessageBox.Show("At least one of the DIPs in the selection have not received a decision yet, and therefore cannot be case-tracked.\nPlease ensure rows such as these are not selected before performing a case-track.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            Success = true;
                            break;
                        case CaseManagement.CASETRACK_HASFULLAPP_MULTIPLE:
                            BriterioMessageBox.Show("At least one of the DIPs in the selection have a submitted Full App associated with them, and therefore cannot be case-tracked.\nPlease ensure rows such as these are not selected before performing a case-track.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            Success = true;
                            break;
                        case CaseManagement.CASETRACK_NOTSUBMITTED:
                            BriterioMessageBox.Show("At least one of the selected rows have not been submitted yet.\nPlease ensure only submitted cases are selected before performing a case-track.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            Success = true;
                            break;
                        // Shown with a Stop icon. Success is false, so the dialog stays open for
                        // another attempt.
                        case CaseManagement.CASETRACK_FAILED:
                            Success = false;
                            BriterioMessageBox.Show("Web Service error. Case track request failed.", Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            break;
                        // Nothing is shown and the dialog stays open, so the user sees no response
                        // to OK.
                        case CaseManagement.CASETRACK_NOSELECTION:
                            Success = false;
                            break;
                        case CaseManagement.CASETRACK_INVALIDSELECTION:
                            BriterioMessageBox.Show("There are multiple DIP rows selected in the grid. DIPs with decisions can only be case-tracked one at a time.\nPlease ensure only one row of this type is selected before attempting to case track.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            Success = true;
                            break;
                        // Unlike CASETRACK_NOSELECTION, this code explains the empty selection and
                        // then closes the dialog. The user has to reopen it after selecting rows.
                        case CaseManagement.CASETRACK_NOSELECTION_GIVESOLUTION:
                            BriterioMessageBox.Show("There are no rows selected in the grid. Please select one or more rows and try again.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            Success = true;
                            break;
                        // The enum is cast to int so it can share this switch with the int
                        // constants. Its value must differ from every constant above, or the
                        // duplicate case label fails to compile.
                        case (int)CaseManagement.CaseTrackSelectorResult.CaseTrackWorked:
                            // The success message uses a fixed caption, not the dialog's Text.
                            BriterioMessageBox.Show("Thank you for submitting your Case Track request, your request will be received shortly and you will be able to view the latest status by clicking on 'Details'. Please wait until the 'Awaiting response' message is removed.", "DorraBex Offline");
                            Success = true;
                            break;
                        // Unrecognised codes close the dialog without a message.
                        default:
                            Success = true;
                            break;
                    }
                }
                else if (cmbRoute.SelectedItem != null)
                {
                    // The item value is the route ID as text.
                    if (parentForm.CaseTrackByRoute(((ListItem)cmbRoute.SelectedItem).Value))
                    {
                        // CaseTrackByRoute returns a bool rather than an outcome code, so this
                        // branch has only two results: a confirmation that closes the dialog, or
                        // an error that keeps it open.
                        BriterioMessageBox.Show("Thank you for submitting your Case Track request. This request will return all of your cases to the Case Management grid with a partial summary. To return a Full Summary of case details, you must highlight the required case on the Case Management grid and \"Case Track\" a second time by \"Selected Rows in the Grid\".", "DorraBex Offline");
                        Success = true;
                    }
                    else
                    {
                        // Unlike the app-ID failure, this message has no Stop icon or explicit
                        // buttons. It still keeps the dialog open.
                        BriterioMessageBox.Show("Web Service error. Case track request failed.", Text);
                        Success = false;
                    }
                }
                else
                {
                    // Reached in route mode when no route is selected. This happens when no
                    // intermediary has been picked, or when the picked one has no matching routes.
                    BriterioMessageBox.Show("Please select a club or network.", Text);
                    Success = false;
                }
            }
            // Close runs only after any message box above has been dismissed.
            if (Success)
            {
                Close();
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closes without calling parentForm, whatever the radio and list state. Nothing is
            // submitted from this path.
            Close();
        }

        /// <summary>
        /// Only the route radio has a handler. Choosing the app-ID radio unchecks this one, which
        /// hides the route controls while keeping their selections.
        /// </summary>
        private void rbByRouteNumber_CheckedChanged(object sender, EventArgs e)
        {
            // All four route controls are shown or hidden together. Only visibility changes, so
            // the items and selections in both lists survive a switch back and forth.
            if (rbByRouteNumber.Checked)
            {
                lblIntermediary.Visible = true;
                cmbIntermediary.Visible = true;
                lblRoute.Visible = true;
                cmbRoute.Visible = true;
            }
            else
            {
                lblIntermediary.Visible = false;
                cmbIntermediary.Visible = false;
                lblRoute.Visible = false;
                cmbRoute.Visible = false;
            }
        }

        /// <summary>
        /// Runs when the user picks an intermediary. The constructor never sets a selection, so the
        /// route list stays empty until then.
        /// </summary>
        private void cmbIntermediary_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The route list is rebuilt from scratch and the user information is fetched again on
            // every change.
            cmbRoute.Items.Clear();

            IRegistrationService registrationService = RegistrationManager.RegistrationService;

            AdministratorInfo administratorInfo = registrationService.GetUserInformation() as AdministratorInfo;
            // For a user who is not an AdministratorInfo, the route list is left cleared and
            // empty.
            if (administratorInfo != null)
            {
                uint registrationId = 0;
                // A failed parse leaves registrationId at 0, so only routes whose IntermediaryID
                // is 0 would be listed.
                uint.TryParse(((ListItem)cmbIntermediary.SelectedItem).Value, out registrationId);

                // For example, picking an entry whose value is "1042" lists only the routes whose
                // IntermediaryID is 1042, in the order administratorInfo.Routes gives them.
                foreach (Route route in administratorInfo.Routes)
                {
                    if (route.IntermediaryID == registrationId)
                    {
                        // The route's Name is displayed, and its ID becomes the text value that
                        // btnOK_Click reads back.
                        cmbRoute.Items.Add(new ListItem(route.Name, Convert.ToString(route.ID)));
                    }
                }

                // The first route is preselected so OK can submit straight away. With no routes,
                // OK reports "Please select a club or network."
                if (cmbRoute.Items.Count > 0)
                {
                    cmbRoute.SelectedIndex = 0;
                }
            }
        }
    }
}
