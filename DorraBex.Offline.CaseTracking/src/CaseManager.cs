/*
 * Handles forms and cases on the client. It submits forms in batches, asking the user once about
 * material changes and counting the results. It writes server decisions and case-track results
 * into the shared search index XML while holding its write locks, and it downloads KFI data and
 * PDFs, tidies decision certificate PDFs, groups associated cases, and moves cases between live
 * and archive storage. Instance state is per operation: the submission counters are reset for each
 * batch, and the archive journals are rebuilt for each selected case so a failed case can be
 * rolled back. Most other members are static and work directly on the SearchIndex and
 * ArchiveSearchIndex singletons.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using System.Xml.Serialization;
using System.Configuration;

using com.ixveLor.ServiceModel.Protocols;

using DorraBex.Utilities;
using DorraBex.Utilities.Logging;
using DorraBex.Utilities.Exceptions;
using DorraBex.Shared.Utilities;
using DorraBex.Shared.Utilities.Enums;
using DorraBex.Client.Utilities;

using BRITERIO = DorraBex.Offline;

using DorraBex.DataModel;
using DorraBex.Security;
using DorraBex.Registration.Core;
using DorraBex.Offline.Auditing;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.StorageProviders;
using DorraBex.Offline.UserData;
using DorraBex.Offline.XmlManager;
using DorraBex.Offline.CaseTracking.CaseTracking;
using DorraBex.Offline.CaseTracking.Services.KFI;
using DorraBex.Offline.CaseTracking.FormServices;
using DorraBex.Offline.CaseTracking.Forms;
using DorraBex.Offline.Forms.Shared.Model.DIP;
using DorraBex.Offline.CaseTracking.Decisions;
using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.Offline.Documents;
using DorraBex.ViewModels.Services;
using DorraBex.DataModel.Enums;

namespace DorraBex.Offline.CaseTracking
{
    /// <summary>
    /// An instance carries the state for one submission batch or one archive/restore run. The
    /// static members need no instance and lock the search index themselves. Which constructor is
    /// used decides which instance features work: the folder paths and storageManager exist only
    /// after the three-argument constructor that takes a StorageManager.
    /// </summary>
    public class CaseManager
    {
        /// <summary>
        /// Every date this class writes into the search index uses this layout: day, month,
        /// four-digit year, then 24-hour time with seconds. Code that parses these values back must
        /// expect day-first order, not month-first.
        /// </summary>
        private const string DateFormat = "dd/MM/yyyy HH:mm:ss";

        /// <summary>
        /// The user's answer to the material-change prompt, as three cases. Yes adds
        /// FormSubmissionOptions.ProcessMaterialChanges for every form in the batch, No submits the
        /// forms as they are, and Cancel stops the batch before anything is sent.
        /// </summary>
        enum InteruptableResult
        {
            Yes,
            No,
            Cancel
        };

        /// <summary>
        /// Equal to DateTime.MinValue. DateTime.TryParse sets its output to this value when parsing
        /// fails, so comparing against it tells whether a stored date was read.
        /// </summary>
        private static readonly DateTime DefaultDateTime = new DateTime();
        private User user;
        private Forms.ProgressBar progressBar;
        private CaseTracking.ICaseTracker caseTracker;
        /// <summary>
        /// Only forms whose submit call returned are counted here, and only these counts feed the
        /// thank-you message. ResetCounters zeroes them at the start of each batch.
        /// </summary>
        private int m_dipCount = 0;
        private int m_fafCount = 0;
        private int m_kfiCount = 0;
        /// <summary>
        /// Counts every failure shown to the user during a batch; SubmitForms returns true only
        /// while it is still zero. ResetCounters does not touch it. The static SubmitForms path
        /// builds a fresh instance for each call, so it starts at zero there.
        /// </summary>
        private int errorCount = 0;

        /// <summary>
        /// Journals for the archive/restore rollback. ArchiveOrRestoreCases recreates all six lists
        /// before each selected case, ArchiveOrRestoreCase appends to them as each step completes,
        /// and RollBackArchiveOrRestore reads them to undo exactly the steps recorded for the
        /// current case group.
        /// </summary>
        private List<string> kfiPdfsMoved;
        private List<string> decisionPdfsMoved;
        private List<XmlNode> nodesRemoved;
        private List<XmlNode> nodesAdded;
        private List<string> formsMoved;
        private List<Storage.Case> casesMoved;
     
        /// <summary>
        /// The base backup path inside the user's data folder. ArchiveOrRestoreCases appends a
        /// space and a timestamp to it for each run. CopyTo skips any directory whose name contains
        /// its last segment, so existing backups are never copied into a new one.
        /// </summary>
        private string storageBackupLocation;
        /// <summary>
        /// The root of this user's stored data, which is the folder copied whole before any archive
        /// or restore.
        /// </summary>
        private string storageBackUpSource;
        /// <summary>
        /// The live KFI PDF folder, the live decision certificate folder, and the archive PDF
        /// folder. Only the StorageManager constructor sets them, so archive and restore fail on an
        /// instance built by either other constructor.
        /// </summary>
        private string m_CurrentKfiPdfLocation;
        private string m_DIPDecisionDirectory;
        private string m_ArchivePdfLocation;
        private DorraBex.Offline.Storage.StorageManager storageManager;
        private MessageReader messageReader;
        /// <summary>
        /// Used by the static download helpers, which need nothing but the user.
        /// </summary>
        public CaseManager(User user)
        {
            this.user = user;
        }

        /// <summary>
        /// Required for ArchiveOrRestoreCases. The per-user folders are keyed by what
        /// GetSafeHashedKey returns for the lower-cased user id, so user ids that differ only in
        /// letter case share the same folders.
        /// </summary>
        public CaseManager(User user, Offline.Storage.StorageManager storageManager, MessageReader messageReader)
        {
            this.user = user;
            this.storageManager = storageManager;
            this.messageReader = messageReader;

            string hashedUserId = storageManager.GetSafeHashedKey(user.RALDAROUserID.ToLower());
            this.storageBackUpSource = string.Format("{0}\\{1}", StorageLocator.DataFolder, hashedUserId);
            this.storageBackupLocation = string.Format("{0}\\{1}\\{2}", StorageLocator.DataFolder, hashedUserId, "StorageBackup");
            this.m_DIPDecisionDirectory = StorageLocator.DecisionCertificates;
            this.m_CurrentKfiPdfLocation = StorageLocator.PDFsFolder;
            // The archive PDF folder holds both KFI PDFs and decision certificates once they are
            // archived; ArchiveOrRestoreCase moves both kinds here.
            this.m_ArchivePdfLocation = string.Format("{0}\\{1}\\{2}\\{3}", StorageLocator.DataFolder, hashedUserId, StorageManager.ARCHIVE_FOLDER_NAME, "PDFs");
        }

        /// <summary>
        /// The constructor for submission. The case tracker is needed only when a FAF or BTLFAF is
        /// submitted, where CheckSubmissionPreConditions throws if it is missing.
        /// </summary>
        public CaseManager(User user, Offline.CaseTracking.CaseTracking.ICaseTracker caseTracker)
        {
            this.user = user;
            this.caseTracker = caseTracker;
        }

        /// <summary>
        /// Wraps one form and passes no message reader and no case tracker. A FAF or BTLFAF sent
        /// this way raises InvalidOperationException once its bank account check passes.
        /// </summary>
        [Obsolete("See DorraBex.ViewModels.Services.Submission.FormSubmitter")]
        static public bool SubmitForm(FormInfo formInfo, User user)
        {
            return SubmitForm(formInfo, null, user, null);
        }

        /// <summary>
        /// Wraps the single form in a one-element array so it goes through the same batch path,
        /// with the same prompt, progress bar and thank-you message.
        /// </summary>
        [Obsolete("See DorraBex.ViewModels.Services.Submission.FormSubmitter")]
        static public bool SubmitForm(FormInfo formInfo, MessageReader messageReader, User user, Offline.CaseTracking.CaseTracking.ICaseTracker caseTracker)
        {
            return SubmitForms(new FormInfo[] { formInfo }, messageReader, user, caseTracker);
        }

        /// <summary>
        /// Builds one DipDecision for each Decision element directly under the response. The
        /// relative XPath does not reach deeper descendants. A response with none gives an empty
        /// list, never null.
        /// </summary>
        public static List<DipDecision> GetDecisionsFromResponse(XmlElement response)
        {
            var decisions = new List<DipDecision>();

            foreach (XmlElement decisionElement in response.SelectNodes("Decision"))
            {
                var decision = new DipDecision(decisionElement);
                decisions.Add(decision);
            }

            return decisions;
        }

        /// <summary>
        /// Each case is turned into a FormInfo through its FormID, keeping the collection's order.
        /// That order is the order in which forms are submitted and the progress bar advances.
        /// </summary>
        [Obsolete( "See DorraBex.ViewModels.Services.Submission.FormSubmitter" )]
        static public bool SubmitForms(System.Collections.ICollection cases, MessageReader messageReader, User user, Offline.CaseTracking.CaseTracking.ICaseTracker caseTracker)
        {
            FormInfo[] forms = new FormInfo[cases.Count];
            int count = 0;
            foreach (Offline.Storage.Case applyCase in cases)
            {
                forms[count++] = FormInfoManager.GetFormInfo(applyCase.FormID.ToString());
            }

            return SubmitForms(forms, messageReader, user, caseTracker);
        }

        /// <summary>
        /// Bridges the static API to the instance workflow. The message reader is set through the
        /// property because the tracker constructor does not take one.
        /// </summary>
        static private bool SubmitForms(FormInfo[] forms, MessageReader messageReader, User user, Offline.CaseTracking.CaseTracking.ICaseTracker caseTracker)
        {
            var caseManager = new CaseManager(user, caseTracker);
            caseManager.MessageReader = messageReader;

            return caseManager.SubmitForms(forms);
        }

        /// <summary>
        /// Shows the wait cursor, resets the counters, asks once about material changes, then
        /// submits each form with a progress bar and shows a thank-you. A Cancel answer returns
        /// false before the progress bar exists, and the outer finally still restores the cursor.
        /// An exception other than the three caught in SubmitForm leaves through both finally
        /// blocks, so the bar is closed and the cursor restored before it reaches the caller.
        /// </summary>
        private bool SubmitForms(FormInfo[] forms)
        {
            Cursor cacheCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // The reset comes before the prompt so the thank-you message reflects only the
                // forms of this call.
                ResetCounters();

                FormSubmissionOptions options = FormSubmissionOptions.None;

                // One prompt covers the whole batch, and its answer becomes the option used for
                // every form submitted below.
                InteruptableResult result = QueryProcessMaterialChanges(forms);

                if (result == InteruptableResult.Yes)
                {
                    options = options | FormSubmissionOptions.ProcessMaterialChanges;
                }
                else if (result == InteruptableResult.Cancel)
                {
                    BriterioMessageBox.Show("Form submission aborted", "DorraBex Online");
                    return false;
                }
                
                // The progress bar is owned by the open form named mdiFrame, and its range is the
                // number of forms, which matches the one increment made per form.
                progressBar = new DorraBex.Offline.CaseTracking.Forms.ProgressBar(ProgressBarModes.FormSubmission, forms.Length);
                progressBar.Show(System.Windows.Forms.Application.OpenForms["mdiFrame"]);
                              
                try
                {
                    foreach (FormInfo formInfo in forms)
                    {
                        // NotSubmitted forms are sent fresh. Unknown forms first ask the server
                        // what became of their earlier message. Any other status shows a refusal,
                        // adds nothing to errorCount, and the loop moves on to the next form.
                        switch (formInfo.TransactionStatus)
                        {
                            case TransactionStatus.NotSubmitted:
                                SubmitForm(formInfo, options);
                                break;
                            case TransactionStatus.Unknown:
                                ResolveFormSubmission(formInfo, options);
                                break;
                            default:
                                BriterioMessageBox.Show("Transaction status does not permit form submission",
                                    "Form Submission Denied",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                                break;
                        }
                        // The bar advances once per form, whatever the outcome, so it always
                        // reaches forms.Length.
                        progressBar.Increment();
                    }
                }
                finally
                {
                    //ensure that progress bar is closed before message box is displayed
                    progressBar.Close();
                    progressBar = null;
                }
            }
            finally
            {
                Cursor.Current = cacheCursor;
            }

            // Shown only after the progress bar is closed and the cursor restored. It is skipped
            // when no DIP or FAF form was counted.
            ShowSubmitFormsThankYouMessage();
            return (errorCount == 0);
        }

        /// <summary>
        /// Nothing is sent unless every precondition passes. formInfo is passed by reference
        /// because the FAF precondition can replace it with the info for a newly stored copy of the
        /// form, and that copy is what gets submitted.
        /// </summary>
        private void SubmitForm(FormInfo formInfo, FormSubmissionOptions options)
        {
            if (CheckSubmissionPreConditions(ref formInfo))
            {
                // The submitter is picked by form type after the preconditions, so a replaced
                // formInfo still selects the right submitter.
                IFormSubmitter formSubmitter = FormSubmitterFactory.GetFormSubmitter(formInfo.FormType);
                try
                {
                    XmlNode response = formSubmitter.SubmitForm(formInfo, options);

                    // HandleFormResponse catches its own FormProcessingException, so a failure
                    // there adds to errorCount, while IncrementCounters below still counts the
                    // form as submitted.
                    HandleFormResponse(formInfo, response);

                    IncrementCounters(formInfo.FormType);
                }
                catch (ClientProtocolException ex)
                {
                    // The three catch blocks each add one to errorCount and show a dialog, so the
                    // batch goes on to the next form. Exceptions of any other type are not caught
                    // here.
                    ++errorCount;

                    Trace.Write(ex);
                    BriterioMessageBox.Show("Connection Error \n\nTo recover, please re-submit the case again",
                       "Connection Error",
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Error);
                }
                catch (FormProcessingException pex)
                {
                    ++errorCount;

                    Trace.Write(pex);

                    // The dialog reads "Form Submission Failed." followed by a blank line and then
                    // the exception's own message.
                    string message = string.Format("Form Submission Failed.{0}{0}{1}",
                        Environment.NewLine,
                        pex.Message);

                    // The caption tells a client-side failure from a server-side one by using the
                    // ExceptionSource that the exception carries.
                    string caption = (pex.ExceptionSource == ExceptionSource.Client)
                        ? "Form Processing Error"
                        : "Server Processing Error";
                    BriterioMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (MaterialChangeException mce)
                {
                    ++errorCount;
                    Trace.Write(mce);
                    string message = string.Empty;
                    string caption = string.Empty;
                    // A client-side material change failure shows the exception text. A
                    // server-side one shows fixed guidance instead, telling the user to resubmit
                    // from the grid and answer No to a new Illustration.
                    if (mce.ExceptionSource == ExceptionSource.Client)
                    {
                        message = string.Format("Form Submission Failed.{0}{1}{2}",
                            Environment.NewLine,
                            Environment.NewLine,
                            mce.Message);
                        caption = "Form Processing Error";
                    }
                    else
                    {
                        message = string.Format("We are currently unable to process this Illustration request.{0}{1}To submit the full application without a new Illustration, please return to your case management grid, resubmit the application and select 'No' to a new Illustration when prompted. Alternatively, please try again later.",
                            Environment.NewLine,
                            Environment.NewLine);
                        caption = "Server Processing Error";
                    }
                    BriterioMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        
        /// <summary>
        /// The handler is chosen by form type, the same way as the submitter. It is called both
        /// after a fresh submit and when a completed receipt is found in ResolveFormSubmission.
        /// </summary>
        private void HandleFormResponse(FormInfo formInfo, XmlNode response)
        {
            IFormResponseHandler formResponseHandler = FormResponseHandlerFactory.GetFormResponseHandler(formInfo.FormType);

            try
            {
                // Only FormProcessingException is turned into a dialog. Any other exception from
                // the handler goes back to SubmitForm, which catches only the three submission
                // exception types.
                formResponseHandler.HandleResponse(formInfo, response);
            }
            catch (FormProcessingException fex)
            {
                ++errorCount;

                Trace.Write(fex);

                string message = "The form was submitted but an error occured while processing the response. \n\n " + fex.Message;

                BriterioMessageBox.Show(message, "Submission Response Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Used for forms whose earlier send has no known outcome. It asks the server for the
        /// receipt of the stored message id rather than sending again at once.
        /// </summary>
        public void ResolveFormSubmission(FormInfo formInfo, FormSubmissionOptions options)
        {
            // This ArgumentException is not caught inside the batch loop, so an Unknown form with
            // no message id ends the whole SubmitForms call.
            if (formInfo.MessageId == null || formInfo.MessageId.Length == 0)
            {
                throw new ArgumentException("FormInfo must have a valid message id", "formInfo");
            }

            IFormSubmitter formSubmitter = FormSubmitterFactory.GetFormSubmitter(formInfo.FormType);

            // The receipt's MessageStatus decides between sending again, processing a response
            // that already exists, and telling the user to wait.
            MessageReceipt messageReceipt = formSubmitter.GetMessageReceipt(formInfo.MessageId);

            switch (messageReceipt.MessageStatus)
            {
                // The server has no record of the message, so the form goes through SubmitForm
                // again, preconditions included.
                case MessageStatus.Unknown:
                    // resubmit
                    SubmitForm(formInfo, options);
                    break;

                // The server already finished, so its stored response is applied without sending
                // again. The counters are not incremented on this path.
                case MessageStatus.Complete:
                    HandleFormResponse(formInfo, messageReceipt.Response);
                    break;

                // Nothing is counted and errorCount is unchanged; the form stays Unknown and can
                // be resolved on a later attempt.
                case MessageStatus.Processing:
                    BriterioMessageBox.Show("The server is busy processing the original request. Message Id :" + formInfo.MessageId + "\nplease try again later",
                        "Server Busy", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }

        /// <summary>
        /// DIP and BTLDIP share one counter, FAF and BTLFAF share another, and KFI has its own.
        /// Form types not listed are not counted, and the KFI count is not used by the thank-you
        /// message.
        /// </summary>
        private void IncrementCounters(string formType)
        {
            if ((formType == "DIP") || (formType == "BTLDIP"))
            {
                m_dipCount++;
            }
            else if ((formType == "FAF") || (formType == "BTLFAF"))
            {
                m_fafCount++;
            }
            else if (formType == "KFI")
            {
                m_kfiCount++;
            }
        }

        /// <summary>
        /// Leaves errorCount as it is; only the three per-type counters go back to zero.
        /// </summary>
        private void ResetCounters()
        {
            m_dipCount = 0;
            m_fafCount = 0;
            m_kfiCount = 0;
        }

        /// <summary>
        /// Builds the thank-you text from the two counts and returns an empty string when both are
        /// zero. A count of exactly one gives a singular noun; any other count gives a plural. For
        /// example, dipCount 2 and fafCount 1 names the DIP forms in the plural and the FAF form in
        /// the singular, joined by " and your".
        /// </summary>
        public string DeterminFormsThankYouMessage(int dipCount, int fafCount)
        {
            if ((dipCount + fafCount) == 0)
            {
                return string.Empty;
            }

            // A count of zero also produces "s", but each suffix is used only when its own count
            // is above zero.
            string dipS = (dipCount == 1) ? "" : "s";
            string fafS = (fafCount == 1) ? "" : "s";

            string fafMessage = string.Empty;

            StringBuilder buf = new StringBuilder();
            // The opening is appended first, then the form names, then the follow-up sentences
            // gathered in fafMessage, so the follow-ups always come after every form name.
            buf.AppendFormat("Thank you for submitting your");

            if (dipCount > 0)
            {
                buf.AppendFormat(" Decision in Principle form{0}",
                    dipS);

                // The DIPs will always be processed before the corresponding FAFs, so we don't need any information or reminders 
                // about FAFs visible for new DIP submissions, only for DIP/FAF combination submissions.
                fafMessage += String.Format(". Your decision{0} will be returned to the Case Management Grid shortly.", dipS);
            }

            // The FAF follow-up sentence is added whenever FAFs were counted, even when DIPs were
            // too, so a mixed batch gets both follow-up sentences.
            if (fafCount > 0)
            {
                if (dipCount > 0)
                {
                    buf.AppendFormat(" and your");
                }

                if (fafCount > 0)
                {
                    buf.AppendFormat(" Full Application Form{0}", fafS);
                }

                fafMessage += string.Format(". You can get updates on the progress of your case by highlighting the case and clicking the 'Case track' button 24 hours after submission.");
            }

            buf.AppendFormat(fafMessage);

            // Each follow-up fragment starts with ". " after a sentence that already ends in a
            // full stop, so joining them leaves "shortly.. You". Replacing ".." with "." turns
            // that into "shortly. You".
            return buf.ToString().Replace("..", ".");
        }

        /// <summary>
        /// When neither counter moved, for example when every form failed, no dialog is shown.
        /// </summary>
        private void ShowSubmitFormsThankYouMessage()
        {
            string message = DeterminFormsThankYouMessage(m_dipCount, m_fafCount);

            if (!string.IsNullOrEmpty(message))
            {
                BriterioMessageBox.Show(message, "DorraBex Online");
            }
        }

        /// <summary>
        /// Checks run in this order: network and online login, loading the form, the FAF-only
        /// checks, the address check, then warnings. A false result skips the form. Only the
        /// network failure adds to errorCount, so the other false results do not make SubmitForms
        /// return false.
        /// </summary>
        private bool CheckSubmissionPreConditions(ref FormInfo formInfo)
        {
            //BRITERIO-3338 Prevent submission if there is a network card failure.
            if(!NetworkStatusAllowsSubmission())
            {
                BriterioMessageBox.Show( string.Format("We are unable to identify your internet connection, please log out and back into BRITERIO.{0}You will then be able to submit your case from the case management grid.", Environment.NewLine) );
                errorCount++;
                return false;
            }

            // The stored form is loaded by form id and type; the document loaded here is what the
            // address check and the warnings see.
            XmlDocument formData = StorageUtils.GetFormDocument(formInfo.FormId, formInfo.FormType);

            if (formData == null)
            {
                BriterioMessageBox.Show("Form not found in storage. Form key: " + formInfo.StorageKey, "DorraBex Online");
            }

            // FAF and BTLFAF forms reload the document and then go through the bank account check,
            // the optional copy to a new form, and the DIP decision check.
            if ((formInfo.FormType == "FAF") || (formInfo.FormType == "BTLFAF"))
            {
                formData = StorageUtils.GetFormDocument(formInfo.FormId, formInfo.FormType);
                bool isFirstBank;
                // isFirstBank is set by the confirmation. When the account is confirmed and it is
                // the first bank, the form data is stored again through AddForm, which may change
                // faFFormID, and formInfo is rebuilt from that id so the submission uses it.
                if (BankAccountConfirmation.BankAccountConfirmed(formData, formInfo.FormType, out isFirstBank))
                {

                    if (isFirstBank)
                    {
                        string faFFormID = formInfo.FormId;
                        StorageManager storageManager = new StorageManager();
                        storageManager.AddForm(formInfo.FormType, ref faFFormID, string.Empty, formData.SelectSingleNode("//data"), true);

                        formInfo = FormInfoManager.GetFormInfo(faFFormID);
                    }
                }
                else
                {
                    // An unconfirmed bank account stops the submission without a dialog here or
                    // any change to errorCount.
                    return false;
                }

                // This check comes after the bank step, so the exception is raised only for FAF
                // forms that passed it. It is not one of the exception types SubmitForm catches.
                if (caseTracker == null)
                {
                    throw new InvalidOperationException("ICaseTraker must not be null when submitting FAF and BTL FAFs");
                }

                // The decision checker looks up the related DIP through the case tracker and
                // compares it with the FAF's data.
                DecisionChecker decisionChecker = new DecisionChecker(caseTracker);
                if (formData == null)
                {
                    formData = StorageUtils.GetFormDocument(formInfo.FormId, formInfo.FormType);
                }
                // DipNotFound shows its own message. Invalid and Cancelled stop the submission
                // without one. Any other result lets the form go on to the address check.
                switch (decisionChecker.CheckFafDecision(formInfo, formData))
                {
                    case DecisionCheckResult.DipNotFound:
                        BriterioMessageBox.Show("The corresponding DIP appears to have been deleted. Submission Failed.", "DorraBex Online");
                        return false;

                    case DecisionCheckResult.Invalid:
                    case DecisionCheckResult.Cancelled:
                        return false;
                }
            }

            // The address check applies to every form type, not only FAFs, and a false result
            // stops the submission.
            if (!Offline.CaseTracking.QASAddressConfirmation.CheckAddress(formData, formInfo.FormType))
            {
                return false;
            }

            // The warnings are checked last, after every check that can refuse the form.
            FormSubmissionWarnings warnings = new FormSubmissionWarnings();

            warnings.CheckForm(formData, formInfo.FormType);
            
            return true;
        }

        /// <summary>
        /// Both conditions must hold: a network must be available and the user must be logged in
        /// online.
        /// </summary>
        private bool NetworkStatusAllowsSubmission()
        {
            return NetworkApplicationManager.IsNetworkAvailable && UserContext.IsAuthenticatedOnline;
        }

        /// <summary>
        /// Decides whether to offer a new Illustration. A batch with exactly one material-change
        /// case gets a detailed per-field message. A batch with several gets one summary listing
        /// applicant names. An empty batch, or one with nothing to report, returns No without a
        /// prompt.
        /// </summary>
        private InteruptableResult QueryProcessMaterialChanges(FormInfo[] forms)
        {
            MaterialChangeCase[] materialChangeCases = MaterialChangeCaseBuilder.BuildMaterialChangeCases(forms);

            InteruptableResult result = InteruptableResult.No;

            // The single-case path returns No at once unless the case is NotSubmitted and has a
            // change list that is non-empty and not "none".
            if (materialChangeCases.Length == 1)
            {
                if (materialChangeCases[0].FormInfo.TransactionStatus != TransactionStatus.NotSubmitted)
                {
                    return result;
                }

                string changes = materialChangeCases[0].MaterialChanges;

                // "none" and the empty string both mean no change, so no prompt is shown.
                if (changes == null || changes.Length == 0 || changes == "none")
                {
                    return result;
                }

                string mcMessage = string.Empty;

                string mcCaption = "Material Change";
                bool checkMaterialChangeLength = false;

                // The KFI_OUT_OF_DATE token is turned into an opening sentence and removed. For
                // "KFI_OUT_OF_DATE,Scheme Code" the opening is added and changes becomes "Scheme
                // Code". For the token alone changes becomes "", and the checkMaterialChangeLength
                // branch below adds the Yes/No instruction.
                if (changes.StartsWith("KFI_OUT_OF_DATE"))
                {
                    mcMessage = "The Illustration associated with this application is out of date.  A new one should be completed. ";
                    changes = changes.Replace("KFI_OUT_OF_DATE,", "");
                    changes = changes.Replace("KFI_OUT_OF_DATE", "");
                    checkMaterialChangeLength = true;
                }

                // A string with no commas splits into one element, so "" gives one empty element
                // instead of an empty array.
                string[] materialChanges = changes.Split(',');

                // An empty first element means no field changes are left after the token was
                // removed.
                if (materialChanges[0].Length > 0)
                {
                    if (materialChanges.Length == 1)
                    {
                        string mc = materialChanges[0];

                        if (mc.Equals("Scheme Code"))
                        {
                            mc = "Product";
                        }

                        mcMessage += "There is a material change in the " + mc + " between the Illustration and Full App in this application. A new Illustration is needed to reflect this change. Please click Yes to produce a new Illustration or click No to submit the Full App without a new Illustration.";
                    }
                    else
                    {
                        // Several fields make the caption "Material Changes" and list the fields
                        // joined by ", ". Only the first listed field is mapped from "Scheme Code"
                        // to "Product"; later ones are written as they are. For "Rate,Term" the
                        // list reads "Rate, Term".
                        mcCaption += "s";

                        mcMessage += "There are material changes in the following fields between the Illustration and Full App in this application: ";

                        int count = 0;

                        // count goes up for every element, including a skipped KFI_OUT_OF_DATE, so
                        // the separator logic depends on position in the split list, not on the
                        // number of names written.
                        foreach (string materialChange in materialChanges)
                        {
                            if (materialChange != "KFI_OUT_OF_DATE")
                            {
                                if (count > 0)
                                {
                                    mcMessage += ", " + materialChange;
                                }
                                else
                                {
                                    if (materialChange.Equals("Scheme Code"))
                                    {
                                        mcMessage += "Product";
                                    }
                                    else
                                    {
                                        mcMessage += materialChange;
                                    }
                                }
                            }

                            count++;
                        }

                        mcMessage += "\nA new Illustration is needed to reflect these changes. Please click Yes to produce a new Illustration or click No to submit the Full App without a new Illustration.";
                    }
                }
                else if (checkMaterialChangeLength)
                {
                    mcMessage += "Please click Yes to produce a new Illustration or click No to submit the Full App without a new Illustration.";
                }

                if (mcMessage.Length > 0)
                {
                    // The dialog's details option is turned on only when the split list has more
                    // than six elements.
                    bool showDetails = (materialChanges.Length > 6) ? true : false;

                	DialogResult dialogResult = BriterioMessageBox.Show(mcMessage, mcCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, showDetails);

                    // Closing the dialog without a button gives DialogResult.None, which is
                    // treated as Cancel. No leaves result as No.
                    if (dialogResult == DialogResult.Yes)
                    {
                        result = InteruptableResult.Yes;
                    }
                    else if ((dialogResult == DialogResult.Cancel) || (dialogResult == DialogResult.None))
                    {
                        result = InteruptableResult.Cancel;
                    }
                }
            }
            else if (materialChangeCases.Length > 0)
            {
                // Two flags gather the batch: one for any NotSubmitted case whose changes start
                // with the out-of-date token, one for any NotSubmitted case whose changes do not,
                // whatever the rest of that string holds.
                bool checkOutOfKfiMessage = false;
                bool checkMaterialChangeLength = false;
                foreach (MaterialChangeCase mcc in materialChangeCases)
                {
                    if (mcc.FormInfo.TransactionStatus == TransactionStatus.NotSubmitted)
                    {
                        string changes = mcc.MaterialChanges;

                        if (changes.StartsWith("KFI_OUT_OF_DATE"))
                        {
                            checkOutOfKfiMessage = true;
                        }
                        else
                        {
                            checkMaterialChangeLength = true;
                        }
                    }
                }

                // The title states which kinds of problem were found: out-of-date only, material
                // changes only, or both. With neither flag set the title stays empty and no prompt
                // is shown.
                string title = string.Empty;

                if (checkOutOfKfiMessage)
                {
                    if (checkMaterialChangeLength)
                    {
                        title = "At least one of the selected cases is associated with an out-of-date Illustration and/or contains material changes:\n";
                    }
                    else
                    {
                        title = "At least one of the selected cases is associated with an out-of-date Illustration:\n";
                    }
                }
                else
                {
                    if (checkMaterialChangeLength)
                    {
                        title = "At least one of the selected cases contains material changes:\n";
                    }
                }

                int index = 0;

                // The name list covers every case in the batch, including cases that set neither
                // flag. Names are separated by ", " and the last one is followed by a newline
                // before the instruction sentence.
                if (checkOutOfKfiMessage | checkMaterialChangeLength)
                {
                    foreach (MaterialChangeCase mcc in materialChangeCases)
                    {
                        // The :s format specifier has no effect on string arguments, so each name
                        // is first name, one space, surname.
                        title += string.Format("{0:s} {1:s}", mcc.ApplicantFirstName, mcc.ApplicantSurname);

                        if (index < (materialChangeCases.Length - 1))
                        {
                            title += ", ";
                        }
                        else
                        {
                            title += "\n";
                        }

                        index++;
                    }

                    title += "New Illustrations are needed for these cases. Please click Yes to produce a new Illustration for each case or click No to submit the Full Apps without new Illustrations.";

                    // Unlike the single-case prompt, this one always shows details, since the name
                    // list can be long.
                    DialogResult dialogResult = BriterioMessageBox.Show(title, "Material Changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, true);

                    if (dialogResult == DialogResult.Yes)
                    {
                        result = InteruptableResult.Yes;
                    }
                    else if ((dialogResult == DialogResult.Cancel) || (dialogResult == DialogResult.None))
                    {
                        result = InteruptableResult.Cancel;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Downloads the KFI for the reference number and saves it as a new case, returning its
        /// name. Any exception is caught and shown as one failure dialog, so the caller gets null
        /// on failure instead of an exception.
        /// </summary>
        public string DownloadKfi(string referenceNumber, StorageManager storageManager)
        {
            string newCaseName = null;
            OnlineFormServices onlineFormServices = new OnlineFormServices();
            Cursor cacheCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                KfiReference kfiRef = new KfiReference(referenceNumber);
                // The string reference is wrapped in a KfiReference before being sent to the
                // online service.
                newCaseName = onlineFormServices.DownloadAndSaveKfi(kfiRef);
            }
            catch
            {
                BriterioMessageBox.Show("Request for Illustration data failed.", "Illustration Request Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = cacheCursor;
            }

            return newCaseName;
        }

        /// <summary>
        /// A static wrapper that builds a user-only instance for a single download.
        /// </summary>
        static public string DownloadKfi(string referenceNumber, StorageManager storageManager, User user)
        {
            CaseManager caseManager = new CaseManager(user);
            return caseManager.DownloadKfi(referenceNumber, storageManager);
        }

        /// <summary>
        /// Saves the downloaded PDF in the live PDFs folder under the reference number, then offers
        /// to open it. Errors while saving are caught by the inner try. A failure in the download
        /// call itself is outside that try and reaches the caller after the cursor is restored.
        /// </summary>
        public void DownloadKfiPdf(string referenceNumber)
        {
            Cursor cacheCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                OnlineFormServices onlineFormServices = new OnlineFormServices();
                KfiReference kfiRef = new KfiReference(referenceNumber);

                Services.KFI.Document document = onlineFormServices.DownloadKfiPdf(kfiRef);

                try
                {
                    // An empty or missing byte array is reported as "no PDF data" and nothing is
                    // written.
                    byte[] data = document.Data;

                    if ((data != null) && (data.Length > 0))
                    {
                        string newPdfKfiName;
                        // A reference such as "AB123" produces the file name "AB123.pdf"; an empty
                        // reference falls back to a name built from the current time.
                        if (referenceNumber.Length > 0)
                        {
                            newPdfKfiName = referenceNumber + ".pdf";
                        }
                        else
                        {
                            newPdfKfiName = "KFI " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + ".pdf";
                        }

                        string filePdfKfi = Path.Combine(StorageLocator.PDFsFolder, newPdfKfiName);

                        // The writer returns false instead of throwing when it cannot save, which
                        // shows the same warning as the catch block below.
                        if (FileUtils.WritePDFFromByteArray(data, filePdfKfi))
                        {
                            if (BriterioMessageBox.Show(string.Format("The PDF has been saved to {0}. Do you want to open this PDF now?", filePdfKfi),
                                                    "Open PDF",
                                                    MessageBoxButtons.YesNo,
                                                    MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                DorraBex.Offline.Forms.Shared.Utilities.OpenPDF(filePdfKfi);
                            }
                        }
                        else
                        {
                            BriterioMessageBox.Show("Failed to process and/or save the PDF file from Illustration " + referenceNumber + ".",
                                "Error Saving Illustration PDF", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        BriterioMessageBox.Show("No PDF data was found for Illustration " + referenceNumber + ".", "No Illustration PDF data", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch (Exception ex)
                {
                    Trace.Write(ex);
                    BriterioMessageBox.Show("Failed to process and/or save the PDF file from Illustration " + referenceNumber + ".", "Error Saving Illustration PDF", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            finally
            {
                Cursor.Current = cacheCursor;
            }   
        }

        static public void DownloadKfiPdf(string referenceNumber, User user)
        {
            CaseManager caseManager = new CaseManager(user);
            caseManager.DownloadKfiPdf(referenceNumber);
        }

        /// <summary>
        /// Returns null when the service call fails, after the error dialog, and the service's list
        /// otherwise. Callers have to handle the null result.
        /// </summary>
        static public List<KfiSearchResult> OnlineKfiSearch(KfiSearchTerms terms)
        {
            List<KfiSearchResult> result = null;
            Cursor cacheCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                OnlineFormServices onlineFormServices = new OnlineFormServices();
                result = onlineFormServices.OnlineKfiSearch(terms);
            }
            catch (Exception ex)
            {
                Trace.Write(ex);
                BriterioMessageBox.Show("Failed to perform online Illustration search - could not contact web service.", "Search Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = cacheCursor;
            }

            return result;
        }

        /// <summary>
        /// Tidies decision certificate PDFs in a folder. A file whose eight-digit case id matches a
        /// DIP or BTLDIP index entry is deleted if that entry records a different certificate.
        /// Otherwise, if its name carries an underscore suffix, that suffix is stripped and the
        /// index is updated to the new name. Each file takes its own write lock on
        /// SearchIndex.Instance. A missing folder ends the method quietly.
        /// </summary>
        static public void CleanOldDIPDecisionPDFs( string dipDecisionDirectory, BaseDataSource<XmlDocument> searchIndex)
        {
            if (!Directory.Exists(dipDecisionDirectory))
            {
                return;
            }

            // Matches each run of eight digits. A longer run gives one match for each complete
            // block of eight it holds.
            Regex regex = new Regex("[0-9]{8}");
            String[] FileEntries = Directory.GetFiles(dipDecisionDirectory, "*.pdf");
            foreach (string filename in FileEntries)
            {
                // Removes the folder prefix so only the file name part is searched, which keeps
                // digits in the folder path from matching.
                string file = filename.Remove(0, dipDecisionDirectory.Length);
                MatchCollection matches = regex.Matches(file);

                string matchedCaseId = string.Empty;
                if (matches != null && matches.Count > 0)
                {
                    // The last eight-digit run in the name is taken as the case id. For
                    // "\ref12345678.pdf" that is "12345678".
                    matchedCaseId = matches[matches.Count - 1].Value;

                    if (matchedCaseId.Length == 8)
                    {
                        // The write lock covers the lookup and any index change for this file
                        // only, and is released before the next file is examined.
                        using (Offline.Storage.XmlWriteLock searchIndexWriteLock = SearchIndex.Instance.CheckOut(true))
                        {
                            XmlNode caseToUpdate = searchIndexWriteLock.Data.SelectSingleNode(string.Format("/index/document[caseID='{0}' and (type='DIP' or type='BTLDIP')]", matchedCaseId));

                            if (caseToUpdate != null)
                            {
                                // A file is kept and possibly renamed when its full path equals
                                // the recorded certificate path, or equals that file name placed
                                // under StorageLocator.DecisionCertificates. Any other file with a
                                // matching case id is deleted, and a failed delete is only traced.
                                var certificateFilename = XmlUtils.GetInnerText(caseToUpdate, "decisionCertificatePDF");

                                if (certificateFilename.Length > 0)
                                {
                                    //let's work out if we should rename this file accordingly to the method outlined in BRITERIO-2717
                                    if (filename != certificateFilename && filename != Path.Combine(StorageLocator.DecisionCertificates, Path.GetFileName(filename)))
                                    {
                                        try
                                        {
                                            File.Delete(filename);
                                        }
                                        catch (IOException ex)
                                        {
                                            Trace.WriteLine(ex, "Warning");
                                        }
                                        continue;
                                    }
                                    else
                                    {
                                        // Despite its name, this is the position of the first
                                        // underscore.
                                        int dashPosition = file.IndexOf("_");
                                        if (dashPosition > -1)
                                        {
                                            // For "\12345678_ab12.pdf" the underscore is at index
                                            // 9, so the removed suffix is "ab12", and the file
                                            // becomes "...\12345678.pdf" once "_ab12.pdf" is
                                            // replaced with ".pdf".
                                            string correctCheckSum = file.Substring(dashPosition + 1, file.LastIndexOf(".pdf") - (dashPosition + 1));
                                            string correctedFilename = filename.Replace(string.Format("_{0}.pdf", correctCheckSum), ".pdf");
                                            try
                                            {
                                                // The index entry is changed only after the move
                                                // succeeds, so a failed rename leaves both the file
                                                // and its recorded path as they were.
                                                File.Move(filename, correctedFilename);
                                                caseToUpdate.SelectSingleNode("decisionCertificatePDF").InnerText = correctedFilename;
                                            }
                                            catch (IOException ioe)
                                            {
                                                Trace.WriteLine(ioe, "Warning");
                                            }
                                            continue;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the case has never been tracked, or when the configured interval since
        /// the last track has passed. For example, a last track at 10:00 with a limit of 30 minutes
        /// returns false until 10:30 and true from then on.
        /// </summary>
        static public bool CaseTrackingAfterIntervalElapsed(Offline.Storage.Case caseToTest)
        {
            if (caseToTest.TimeOfLastCaseTrack == DateTime.MinValue)
            {
                return true;
            }

            // Both settings are read on every call. AppSettingsReader throws when a key is missing
            // or cannot be converted to the requested type.
            AppSettingsReader configReader = new AppSettingsReader();

            int timeLimit = (int) configReader.GetValue("RepeatedCaseTrackTimeLimit", typeof(int));
            string timeUnit = (string) configReader.GetValue("RepeatedCaseTrackTimeUnit", typeof(string));
            DateTime timeToExceed = DateTime.MinValue;

            // Only the four lower-case unit names are recognised. Any other unit leaves
            // timeToExceed at DateTime.MinValue, so the method returns true.
            switch (timeUnit)
            {
                case "seconds":
                    timeToExceed = caseToTest.TimeOfLastCaseTrack.AddSeconds(timeLimit);
                    break;
                case "minutes":
                    timeToExceed = caseToTest.TimeOfLastCaseTrack.AddMinutes(timeLimit);
                    break;
                case "hours":
                    timeToExceed = caseToTest.TimeOfLastCaseTrack.AddHours(timeLimit);
                    break;
                case "days":
                    timeToExceed = caseToTest.TimeOfLastCaseTrack.AddDays(timeLimit);
                    break;
            }

            // Reaching the deadline exactly counts as elapsed.
            if (DateTime.Now < timeToExceed)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Permission levels are compared through the enum's order, so a higher value means more
        /// permission. An Unknown level, or a club with no matching route for this user, refuses
        /// the case.
        /// </summary>
        static public bool HasCaseValidFsaPermissions(Offline.Storage.Case caseToSubmit, User user)
        {
            IFormIllustration formIllustration = FormTypeUtils.GetFormIllustration(caseToSubmit);
            FsaPermissionLevel permissionsNeededByCase = formIllustration.MinimumFsaPermissionLevel;

            // The route is looked up by the case's club name, and its permission level is what is
            // compared with the form's minimum.
            ImpiRoutes clubDetails = user.ImpiRoutes;
            ImpiRoute currentClub = clubDetails.GetImpiRouteByName(caseToSubmit.Club);
            
            FsaPermissionLevel userFsaPermissionLevel = FsaPermissionLevel.Unknown;

            if (currentClub != null)
            {
                userFsaPermissionLevel = currentClub.FsaPermissionLevel;
            }

            // The user's level must be known and at least the case's minimum.
            if ((userFsaPermissionLevel == FsaPermissionLevel.Unknown) || (userFsaPermissionLevel < permissionsNeededByCase))
            {
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Sets the decision's porting flag to true when any applicant in the stored form data is
        /// porting; a form with no applicants gives false.
        /// </summary>
        public static void AddAdditionalFormDataToDecision(XmlDocument formData, DipDecision decision)
        {
            XmlDocument temp = new XmlDocument();
            // The /form/data node is copied into a fresh document as its root element, which is
            // the shape DIPDataModel is given here.
            temp.AppendChild(temp.ImportNode(formData.SelectSingleNode("/form/data"), true));
            DIPDataModel model = new DIPDataModel(temp);

            bool isPorting = false;
            // Combined with OR, so one porting applicant is enough to make the decision porting.
            for (int i = 0; i < model.Applicants.Count; i++)
            {
    	        isPorting |= model.Applicants[i].IsPorting;
            }
    	        decision.IsPorting = isPorting;
        }

        /// <summary>
        /// Marks the entry as a Refer decision with the current time as decision date, using the
        /// same five-field update as accept and decline.
        /// </summary>
        static public void HandleDecisionAsReferralForSingleProperty(XmlNode indexEntryToUpdate)
        {
            UpdateSearchIndexWithDecisionStatuses(indexEntryToUpdate, Decision.Refer, DateTime.Now);
        }

        /// <summary>
        /// Writes one case-track result into the search index. The entry is looked up first as a
        /// BTLFAF property and then as a FAF document. The caseTrackResponse and propertyDetails
        /// children are rebuilt from scratch, while product, loan amounts and decision are updated
        /// in place. When no entry matches, the index is not changed.
        /// </summary>
        static public void UpdateCaseTrackByAppIdResponse(CaseTracking.CasetrackApplicationResponse response)
        {
            using (XmlWriteLock writeLock = SearchIndex.Instance.CheckOut(true))
            {
                // BTLFAF results live on a property under the document, so the property is tried
                // before the document-level FAF match.
                XmlNode rootNode = writeLock.Data.SelectSingleNode(string.Format("/index/document[type='BTLFAF']/properties/property[caseID='{0}']", response.ApplicationReference));
                if (rootNode == null)
                {
                    rootNode = writeLock.Data.SelectSingleNode(string.Format("/index/document[caseID='{0}' and (type = 'FAF')]", response.ApplicationReference));
                }

                if (rootNode != null)
                {
                    // An existing caseTrackResponse is emptied and reused, so it keeps its
                    // position among the entry's children. Otherwise a new one is appended.
                    XmlNode caseTrackNode = rootNode.SelectSingleNode("caseTrackResponse");
                    if (caseTrackNode != null)
                    {
                        caseTrackNode.InnerXml = string.Empty;
                    }
                    else
                    {
                        caseTrackNode = writeLock.Data.CreateElement("caseTrackResponse");
                        rootNode.AppendChild(caseTrackNode);
                    }

                    // Each business area becomes a BUSINESSAREA element with AREASTATUS and NAME
                    // attributes, and each of its groups becomes a GROUP child holding NAME, TEXT
                    // and COMPLETIONDATE.
                    foreach (BusinessArea ba in response.BusinessAreas)
                    {
                        XmlElement businessArea = writeLock.Data.CreateElement("BUSINESSAREA");
                        businessArea.Attributes.Append(writeLock.Data.CreateAttribute("AREASTATUS"));
                        businessArea.Attributes["AREASTATUS"].Value = ba.Status;
                        businessArea.Attributes.Append(writeLock.Data.CreateAttribute("NAME"));
                        businessArea.Attributes["NAME"].Value = ba.Name;

                        foreach (BusinessAreaGroup baGroup in ba.Groups)
                        {
                            XmlElement group = writeLock.Data.CreateElement("GROUP");
                            businessArea.AppendChild(group);

                            XmlElement name = writeLock.Data.CreateElement("NAME");
                            name.InnerText = baGroup.Name;
                            group.AppendChild(name);

                            XmlElement description = writeLock.Data.CreateElement("TEXT");
                            description.InnerText = baGroup.Description;
                            group.AppendChild(description);

                            XmlElement completionDate = writeLock.Data.CreateElement("COMPLETIONDATE");
                            // A missing completion date still writes an empty COMPLETIONDATE, so
                            // every GROUP has the same three children.
                            if (baGroup.CompletionDate != null)
                            {
                                completionDate.InnerText = ((DateTime)baGroup.CompletionDate).ToString(DateFormat);
                            }
                            group.AppendChild(completionDate);
                        }

                        caseTrackNode.AppendChild(businessArea);
                    }

                    // TERMYEARS, INTERESTRATE, REPAYMENTMETHOD and VALAPPOINTDATE are always
                    // added, and are left empty when the response has no value.
                    XmlElement term = writeLock.Data.CreateElement("TERMYEARS");
                    if (response.Term.HasValue)
                    {
                        term.InnerText = response.Term.Value.ToString();
                    }
                    caseTrackNode.AppendChild(term);

                    XmlElement interestRate = writeLock.Data.CreateElement("INTERESTRATE");
                    if (response.ProductInterestRate.HasValue)
                    {
                        interestRate.InnerText = response.ProductInterestRate.Value.ToString();
                    }
                    caseTrackNode.AppendChild(interestRate);

                    XmlElement repaymentMethod = writeLock.Data.CreateElement("REPAYMENTMETHOD");
                    if (response.RepaymentMethod != null)
                    {
                        repaymentMethod.InnerText = response.RepaymentMethod;
                    }
                    caseTrackNode.AppendChild(repaymentMethod);

                    XmlElement valuationDate = writeLock.Data.CreateElement("VALAPPOINTDATE");
                    if (response.ValuationDate != null)
                    {
                        valuationDate.InnerText = ((DateTime)response.ValuationDate).ToString(DateFormat);
                    }
                    caseTrackNode.AppendChild(valuationDate);

                    // The entry must already have a statusDate child; it is overwritten with the
                    // current time and never created here.
                    XmlNode statusDate = rootNode.SelectSingleNode("statusDate");
                    statusDate.InnerText = DateTime.Now.ToString(DateFormat);

                    // Property details are replaced only when the response includes a property.
                    // Without one, the existing propertyDetails are left unchanged.
                    if (response.Property != null)
                    {
                        XmlNode propDetailsNode = rootNode.SelectSingleNode("propertyDetails");

                        if (propDetailsNode != null)
                        {
                            propDetailsNode.InnerXml = string.Empty;
                        }
                        else
                        {
                            propDetailsNode = writeLock.Data.CreateElement("propertyDetails");
                            rootNode.AppendChild(propDetailsNode);
                        }

                        XmlElement type = writeLock.Data.CreateElement("TYPE");
                        type.InnerText = response.Property.Type;
                        propDetailsNode.AppendChild(type);

                        XmlElement style = writeLock.Data.CreateElement("STYLE");
                        style.InnerText = response.Property.Style;
                        propDetailsNode.AppendChild(style);

                        XmlElement yearBuilt = writeLock.Data.CreateElement("YEARBUILT");
                        yearBuilt.InnerText = response.Property.YearBuilt.ToString();
                        propDetailsNode.AppendChild(yearBuilt);

                        XmlElement accomm = writeLock.Data.CreateElement("ACCOMMODATION");
                        accomm.InnerText = response.Property.Accommodation;
                        propDetailsNode.AppendChild(accomm);

                        XmlElement living = writeLock.Data.CreateElement("NOOFLIVINGROOMS");
                        living.InnerText = response.Property.LivingRoomCount.ToString();
                        propDetailsNode.AppendChild(living);

                        XmlElement bedrooms = writeLock.Data.CreateElement("NOOFBEDROOMS");
                        bedrooms.InnerText = response.Property.BedroomCount.ToString();
                        propDetailsNode.AppendChild(bedrooms);

                        XmlElement tenure = writeLock.Data.CreateElement("TENURE");
                        tenure.InnerText = response.Property.Tenure;
                        propDetailsNode.AppendChild(tenure);

                        XmlElement groundRent = writeLock.Data.CreateElement("GROUNDRENT");
                        groundRent.InnerText = response.Property.GroundRent.ToString();
                        propDetailsNode.AppendChild(groundRent);

                        XmlElement unexp = writeLock.Data.CreateElement("UNEXPIREDTERM");
                        unexp.InnerText = response.Property.UnexpiredTerm.ToString();
                        propDetailsNode.AppendChild(unexp);

                        XmlElement pres = writeLock.Data.CreateElement("PRESENTVAL");
                        pres.InnerText = response.Property.CurrentValuation.ToString();
                        propDetailsNode.AppendChild(pres);

                        XmlElement post = writeLock.Data.CreateElement("POSTWORKSVALUATION");
                        post.InnerText = response.Property.PostworksValuation.ToString();
                        propDetailsNode.AppendChild(post);

                        XmlElement ret = writeLock.Data.CreateElement("RETENTIONAMOUNT");
                        ret.InnerText = response.Property.RetentionAmount.ToString();
                        propDetailsNode.AppendChild(ret);

                        XmlElement rein = writeLock.Data.CreateElement("REINSTATEMENTCOST");
                        rein.InnerText = response.Property.ReinstatementCost.ToString();
                        propDetailsNode.AppendChild(rein);
                    }

                    // These three fields are updated only if the entry already has them; missing
                    // ones are not created.
                    XmlNode product = rootNode.SelectSingleNode("product");
                    if (product != null)
                    {
                        product.InnerText = response.ProductName;
                    }

                    XmlNode loanAmt = rootNode.SelectSingleNode("loanAmount");
                    if (loanAmt != null)
                    {
                        loanAmt.InnerText = response.SecuredAmount.ToString();
                    }

                    XmlNode unsecuredAmt = rootNode.SelectSingleNode("unsecuredAmount");
                    if (unsecuredAmt != null)
                    {
                        unsecuredAmt.InnerText = response.UnsecuredAmount.ToString();
                    }

                    // An empty or missing decision leaves any stored decisionName unchanged, while
                    // a non-empty one is inserted or overwritten.
                    if (!String.IsNullOrEmpty(response.Decision))
                    {
                        InsertOrUpdateXmlElement(rootNode, "decisionName", response.Decision);
                    }
                }
            }
        }

        /// <summary>
        /// Applies a route-wide case-track result. Applications already in the grid get updated
        /// status fields. Applications not yet in the index are added as new FAF documents marked
        /// byRoute="true", which ArchiveOrRestoreCase later finds by case id instead of form id.
        /// </summary>
        static public void UpdateCaseTrackByRouteResponse(CasetrackRouteResponse response)
        {
            using (XmlWriteLock writeLock = SearchIndex.Instance.CheckOut(true))
            {
                foreach (CasetrackApplicationSummary casetrackAppSummary in response.Applications)
                {
                    // Any type except exactly DIP matches, so FAF, BTLFAF and BTLDIP documents
                    // with this case id are all candidates.
                    XmlNode indexNode = writeLock.Data.SelectSingleNode(string.Format("/index/document[caseID='{0}' and type != 'DIP']", casetrackAppSummary.ApplicationReference));

                    // Case tracking an application that has been submitted and is in our grid
                    if (indexNode != null)
                    {
                        // update status but don't allow it to be marked as complete
                        indexNode.SelectSingleNode("status").InnerText = ((int)Offline.Storage.RecordStatus.Submitted).ToString();
                        indexNode.SelectSingleNode("transactionStatus").InnerText = ((int)TransactionStatus.Complete).ToString();
                        
                        // The status date prefers the cancellation date, then the completion date,
                        // and falls back to the current time. The new-document branch below uses
                        // the same order.
                        if (casetrackAppSummary.CancellationDate.HasValue)
                        {
                            indexNode.SelectSingleNode("statusDate").InnerText = casetrackAppSummary.CancellationDate.Value.ToString(DateFormat);
                        }
                        else if (casetrackAppSummary.CompletedDate.HasValue)
                        {
                            indexNode.SelectSingleNode("statusDate").InnerText = casetrackAppSummary.CompletedDate.Value.ToString(DateFormat);
                        }
                        else
                        {
                            indexNode.SelectSingleNode("statusDate").InnerText = DateTime.Now.ToString(DateFormat);
                        }
                    }
                    else // case tracking an application we haven't submited, insert a new document to draw an icon in the grid
                    {
                        // The new document has no formID. Its key is the caseID element set below,
                        // together with the byRoute attribute.
                        XmlElement docNode = writeLock.Data.CreateElement("document");

                        XmlAttribute docByRoute = writeLock.Data.CreateAttribute("byRoute");
                        docByRoute.Value = "true";

                        // The document is built inside a fragment. Appending the fragment to the
                        // index root moves its child, so the document ends up directly under the
                        // index element.
                        XmlDocumentFragment frag = writeLock.Data.CreateDocumentFragment();
                        frag.AppendChild(docNode);

                        docNode.SetAttributeNode(docByRoute);

                        XmlNode caseID = writeLock.Data.CreateNode(XmlNodeType.Element, "caseID", string.Empty);
                        caseID.InnerText = casetrackAppSummary.ApplicationReference;
                        docNode.AppendChild(caseID);

                        XmlNode type = writeLock.Data.CreateNode(XmlNodeType.Element, "type", string.Empty);
                        // Documents created from a route response are always a residential FAF:
                        // type "FAF", formType "Faf".
                        type.InnerText = "FAF";
                        docNode.AppendChild(type);

                        XmlNode formType = writeLock.Data.CreateNode(XmlNodeType.Element, "formType", string.Empty);
                        formType.InnerText = "Faf";
                        docNode.AppendChild(formType);

                        XmlNode illustrationType = writeLock.Data.CreateNode(XmlNodeType.Element, "illustrationType", string.Empty);
                        illustrationType.InnerText = "Residential";
                        docNode.AppendChild(illustrationType);

                        XmlNode surname1 = writeLock.Data.CreateNode(XmlNodeType.Element, "applicant1Surname", string.Empty);
                        surname1.InnerText = casetrackAppSummary.FirstApplicantName;
                        docNode.AppendChild(surname1);

                        XmlNode surname2 = writeLock.Data.CreateNode(XmlNodeType.Element, "applicant2Surname", string.Empty);
                        surname2.InnerText = casetrackAppSummary.SecondApplicantName;
                        docNode.AppendChild(surname2);

                        XmlNode loanAmount = writeLock.Data.CreateNode(XmlNodeType.Element, "loanAmount", string.Empty);
						// A nullable amount's ToString gives its value's text, so loanAmount holds
						// a plain number, or stays empty when there is no secured amount.
						if ( casetrackAppSummary.SecuredAmount.HasValue )
                           loanAmount.InnerText = casetrackAppSummary.SecuredAmount.ToString();
                        docNode.AppendChild(loanAmount);

                        XmlNode unsecLnAmt = writeLock.Data.CreateNode(XmlNodeType.Element, "unsecuredAmount", string.Empty);
                        if (casetrackAppSummary.SecuredAmount.HasValue)
                            unsecLnAmt.InnerText = casetrackAppSummary.UnsecuredAmount.ToString();
                        docNode.AppendChild(unsecLnAmt);

                        XmlNode product = writeLock.Data.CreateNode(XmlNodeType.Element, "product", string.Empty);
                        product.InnerText = casetrackAppSummary.ProductName;
                        docNode.AppendChild(product);

                        XmlNode decisionName = writeLock.Data.CreateNode(XmlNodeType.Element, "decisionName", string.Empty);
                        decisionName.InnerText = casetrackAppSummary.Decision;
                        docNode.AppendChild(decisionName);

                        XmlNode club = writeLock.Data.CreateNode(XmlNodeType.Element, "club", string.Empty);
                        club.InnerText = casetrackAppSummary.RouteName;
                        docNode.AppendChild(club);

                        XmlNode status = writeLock.Data.CreateNode(XmlNodeType.Element, "status", string.Empty);
                        status.InnerText = ( (int)Offline.Storage.RecordStatus.Submitted ).ToString();
                        docNode.AppendChild(status);

                        XmlNode transactionStatus = writeLock.Data.CreateNode(XmlNodeType.Element, "transactionStatus", string.Empty);
                        transactionStatus.InnerText = ((int)TransactionStatus.Complete).ToString();
                        docNode.AppendChild(transactionStatus);

                        XmlNode statusDate = writeLock.Data.CreateNode(XmlNodeType.Element, "statusDate", string.Empty);

                        if (casetrackAppSummary.CancellationDate != null)
                        {
                            statusDate.InnerText = casetrackAppSummary.CancellationDate.Value.ToString(DateFormat);
                        }
                        else if(casetrackAppSummary.CompletedDate != null)
                        {
                            statusDate.InnerText = casetrackAppSummary.CompletedDate.Value.ToString(DateFormat);
                        }
                        else 
                        {
                            statusDate.InnerText = DateTime.Now.ToString(DateFormat);
                        }
                        docNode.AppendChild(statusDate);

                        // New documents are appended after all existing ones under the index root.
                        XmlNode indexRoot = writeLock.Data.SelectSingleNode("index");
                        indexRoot.AppendChild(frag);
                    }
                }
            }
        }

        /// <summary>
        /// Treats an incomplete decision as a referral. For a BTLDIP, the search narrows to the
        /// property with this application number, and the referral then covers every property of
        /// that BTLDIP. The parent's transaction status is updated afterwards.
        /// </summary>
        static public void UpdateDIPWithError(string applicantionNumber, string errorMessage)
        {
            using (XmlWriteLock writeLock = SearchIndex.Instance.CheckOut(true))
            {
                XmlNode updateNode = writeLock.Data.SelectSingleNode("/index/document[caseID='" + applicantionNumber + "' and (type='DIP' or type='BTLDIP')]");

                if (updateNode != null)
                {
                    string type = updateNode.SelectSingleNode("type").InnerText;

                    // The type is read from the document before the node is narrowed, because the
                    // later BTLDIP step needs the document-level type.
                    if (type == "BTLDIP")
                    {
                        updateNode = updateNode.SelectSingleNode(string.Format("properties/property[caseID='{0}']", applicantionNumber));
                    }

                    Logging.Log.InfoFormat(
                        "Received a incomplete decision for {0}. Treating it as a refer",
                        applicantionNumber);
                    HandleDecisionAsReferral(updateNode);

                    // The BTLDIP parent becomes Complete only once all of its properties are
                    // Complete. The referral above has just marked them all.
                    UpdateTransactionStatusNodeForBtlDip(writeLock, applicantionNumber, type);
                }
            }
        }

        /// <summary>
        /// For a BTLDIP, the document's transaction status is set to Complete once no property has
        /// another status. With three properties of which one is still Submitted, the document is
        /// left alone; after that last one is completed it becomes Complete. Other form types are
        /// not touched.
        /// </summary>
        static private void UpdateTransactionStatusNodeForBtlDip(XmlWriteLock writeLock, string appNumber, string formType)
        {
            if (formType == "BTLDIP")
            {
                XmlNode caseToUpdate = writeLock.Data.SelectSingleNode("/index/document[caseID='" + appNumber + "' and type='BTLDIP']");
                if (caseToUpdate != null)
                {
                    // Counts the properties whose transactionStatus differs from the numeric
                    // Complete value. Zero means every property is Complete, and also holds when
                    // there are no properties.
                    if (caseToUpdate.SelectNodes("properties/property[transactionStatus!=" + ((int)TransactionStatus.Complete).ToString() + "]").Count == 0)
                    {
                        caseToUpdate.SelectSingleNode("transactionStatus").InnerText = ((int)TransactionStatus.Complete).ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Applies a server decision to the index entry and, for acceptance, to the stored form.
        /// Any exception in processing marks the entry Error with a message, inside the same write
        /// lock, instead of propagating. An unrecognised result string is only logged.
        /// </summary>
        static public void UpdateDecisionResult(string submissionResult, DipDecision decision, StorageManager storageManager, User user)
        {
            using (XmlWriteLock writeLock = SearchIndex.Instance.CheckOut(true))
            {
                XmlNode updateNode = writeLock.Data.SelectSingleNode("/index/document[caseID='" + decision.ApplicationNumberAsString + "' and (type='DIP' or type='BTLDIP')]");

                if (updateNode != null)
                {
                    string type = updateNode.SelectSingleNode("type").InnerText;

                    // The storage key is the type followed by the form id, for example "DIP" and
                    // "42" giving "DIP42". It is read from the document node before updateNode may
                    // be narrowed to a property.
                    string caseStorageID = XmlUtils.GetInnerText(updateNode, "type") + XmlUtils.GetInnerText(updateNode, "formID");

                    // For a BTLDIP, later updates go to the property whose caseID equals the
                    // decision's application number, not to the parent document.
                    if (type == "BTLDIP")
                    {
                        updateNode = updateNode.SelectSingleNode(string.Format("properties/property[caseID='{0}']", decision.ApplicationNumberAsString));
                    }

                    try
                    {
                        // The stored form is loaded for every result, but only the Accepted branch
                        // uses it.
                        XmlDocument xmlDoc = (XmlDocument)storageManager.GetData(caseStorageID);

                        // The strings compared here are exactly "Accepted", "Declined" and
                        // "Referred"; the comparison is case-sensitive.
                        switch (submissionResult)
                        {
                            case "Accepted":
                                HandleDecisionAsAccept(decision, updateNode, caseStorageID, xmlDoc);
                                break;

                            case "Declined":
                                HandleDecisionAsDecline(decision, updateNode);
                                break;

                            case "Referred":
                                HandleDecisionAsReferral(updateNode);
                                break;

                            default:
                                Logging.Log.ErrorFormat("Failed to process unrecognised decision type of '{0}'", submissionResult);
                                break;
                        }

                        UpdateTransactionStatusNodeForBtlDip(writeLock, decision.ApplicationNumberAsString, type);
                    }
                    catch (Exception ex)
                    {
                        // The catch block writes to transactionStatus and errorText, so the entry
                        // is expected to have both children already.
                        Logging.Log.InfoFormat("Failed to update index for {0}: {1}", caseStorageID, ex.Message);
                        Trace.TraceError(ex.ToString());

                        updateNode.SelectSingleNode("transactionStatus").InnerText = ((int)TransactionStatus.Error).ToString();
                        updateNode.SelectSingleNode("errorText").InnerText = string.Format("There was a problem processing your decision response: {0}", ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// A property node means a BTLDIP entry. A referral for one property is applied to every
        /// sibling property under the same parent, so the whole BTLDIP is referred together.
        /// </summary>
        static private void HandleDecisionAsReferral(XmlNode entryToUpdate)
        {
            if (entryToUpdate.Name == "property")
            {
                XmlNodeList btlFafNodeIndex = entryToUpdate.ParentNode.SelectNodes("property");
                foreach (XmlNode property in btlFafNodeIndex)
                {
                    HandleDecisionAsReferralForSingleProperty(property);
                }
            }
            else
            {
                HandleDecisionAsReferralForSingleProperty(entryToUpdate);
            }
        }

        /// <summary>
        /// Unlike acceptance, the decision date recorded here is the current time, not the
        /// decision's own date.
        /// </summary>
        public static void HandleDecisionAsDecline(DipDecision decision, XmlNode indexEntryToUpdate)
        {
            UpdateSearchIndexWithDecisionStatuses(indexEntryToUpdate, Decision.Decline, DateTime.Now);
            InsertOrUpdateXmlElement(indexEntryToUpdate, "declineReason", decision.DeclineReason.ToString());
        }

        /// <summary>
        /// Order matters. The index statuses and amounts come first. Then the porting flag is read
        /// from the form, because the certificate code may use the decision afterwards. Then the
        /// certificate is created and indexed. Finally the credit fields are written into the form
        /// data, which is saved under caseStorageID through a new StorageManager.
        /// </summary>
        static public void HandleDecisionAsAccept(DipDecision decision, XmlNode indexEntryToUpdate, string caseStorageID, XmlDocument xmlDoc)
        {
            // Update SearchIndex data file with decision information
            UpdateSearchIndexWithDecisionStatuses(indexEntryToUpdate, Decision.Accept, decision.DecisionDate);

            // Each amount is inserted or overwritten, so a repeated acceptance replaces the
            // earlier values instead of adding duplicates.
            InsertOrUpdateXmlElement(indexEntryToUpdate, "generatedSecuredAmount", decision.SecuredLoanAmount.ToString());
            InsertOrUpdateXmlElement(indexEntryToUpdate, "generatedUnsecuredAmount", decision.UnsecuredLoanAmount.ToString());
            InsertOrUpdateXmlElement(indexEntryToUpdate, "maxEIMSecuredLoanAmount", decision.EimSecuredLoanAmount.ToString());
            InsertOrUpdateXmlElement(indexEntryToUpdate, "maxEIMUnsecuredLoanAmount", decision.EimUnsecuredLoanAmount.ToString());

            Logging.Log.InfoFormat("Search Index updated for case {0} with the result {1}", decision.ApplicationNumberAsString, decision.Result);

            // Must run before CreateDecisionCertificate so the decision's IsPorting reflects the
            // stored applicants.
            AddAdditionalFormDataToDecision(xmlDoc, decision);
            
            // The certificate and its index fields are created only for AIP, DIP and BTLDIP
            // subtypes.
            CreateDecisionCertificate(indexEntryToUpdate, decision, StorageLocator.DecisionCertificates);

            // Fields for a plain DIP go on form/data. For a BTLDIP property with id "2" they go on
            // form/data/Property_list/Property[@id='2'].
            string decisionPath = "form/data";
            if (indexEntryToUpdate.Name == "property")
            {
                decisionPath = string.Format("form/data/Property_list/Property[@id='{0}']", indexEntryToUpdate.SelectSingleNode("id").InnerText);
            }

            XmlNode node = xmlDoc.SelectSingleNode(decisionPath);
            FormUtils.CreateOrUpdateField("xsScore", decision.CreditScore.ToString(), node, false);
            FormUtils.CreateOrUpdateField("maxEIMSecuredLoanAmount", decision.EimSecuredLoanAmount.ToString(), node, false);
            FormUtils.CreateOrUpdateField("maxEIMUnsecuredLoanAmount", decision.EimUnsecuredLoanAmount.ToString(), node, false);
            FormUtils.CreateOrUpdateField("requireExtendedExpenditure", decision.RequireExtendedExpenditure.ToString(), node, false);

            // Saves the whole form/data node under the same key it was loaded from, overwriting
            // the stored form.
            StorageManager storageManager = new StorageManager();
            storageManager.Add(caseStorageID, xmlDoc.SelectSingleNode("form/data"));
        }

        /// <summary>
        /// Writes the decision code and date, marks the transaction Complete and the record
        /// Submitted, and stamps statusDate with the current time, which may differ from the
        /// decision date.
        /// </summary>
        static private void UpdateSearchIndexWithDecisionStatuses(XmlNode indexEntryToUpdate, Decision decisionType, DateTime decisionDate)
        {
            InsertOrUpdateXmlElement(indexEntryToUpdate, "decision", ((int)decisionType).ToString());
            InsertOrUpdateXmlElement(indexEntryToUpdate, "decisionDate", decisionDate.ToString(DateFormat));
            InsertOrUpdateXmlElement(indexEntryToUpdate, "transactionStatus", ((int)TransactionStatus.Complete).ToString());
            InsertOrUpdateXmlElement(indexEntryToUpdate, "statusDate", DateTime.Now.ToString(DateFormat));
            InsertOrUpdateXmlElement(indexEntryToUpdate, "status", ((int)Offline.Storage.RecordStatus.Submitted).ToString());
        }

        /// <summary>
        /// Builds the certificate data from the decision, saves the PDF into the given folder, then
        /// records the returned file name and required documents on the index entry. Other subtypes
        /// produce no file and no index change.
        /// </summary>
        static public void CreateDecisionCertificate(XmlNode indexEntryToUpdate, DipDecision decision, string dIPDecisionDirectory)
        {
            if (IsTypeDIP(decision.FormSubType))
            {
                CertificateFormParameters formParameters = new CertificateFormParameters();
                formParameters.ApplicationNumber = decision.ApplicationNumberAsString;
                formParameters.IssueDate = decision.DecisionDate;
                formParameters.MortgageValue = decision.SecuredLoanAmount;
                formParameters.ApplicantNames = CopyApplicantNames(decision);

                CopyRequiredDocuments(decision, formParameters);

                CertificateFormDocument formDocument = new CertificateFormDocument(dIPDecisionDirectory, formParameters);

                // Save returns the file name that was written; only that name is passed on to the
                // index update.
                string filename = formDocument.Save();

                UpdateSearchIndexDecisionInfo(indexEntryToUpdate, filename, decision);

                Logging.Log.InfoFormat("Decision certificate created for case {0}", decision.ApplicationNumberAsString);
            }
        }

        /// <summary>
        /// One name per applicant, in the decision's order; a decision with no applicants gives an
        /// empty array.
        /// </summary>
        static private string[] CopyApplicantNames(DipDecision decision)
        {
            string[] Names = new string[decision.Applicants.Count];

            for (int counter = 0; counter < decision.Applicants.Count; counter++)
            {
                Names[counter] = decision.Applicants[counter].Name;
            }

            return Names;
        }

        /// <summary>
        /// One StatusRequirement per required document, in the same order, carrying its name and
        /// rule number. No required documents gives an empty array.
        /// </summary>
        static private void CopyRequiredDocuments(DipDecision decision, CertificateFormParameters formParameters)
        {
            formParameters.StatusRequirements = new StatusRequirement[decision.RequiredDocuments.Length];

            for (int i = 0; i < decision.RequiredDocuments.Length; i++)
            {
                formParameters.StatusRequirements[i] = new StatusRequirement();
                formParameters.StatusRequirements[i].Name = decision.RequiredDocuments[i].Name;
                formParameters.StatusRequirements[i].RuleNumber = decision.RequiredDocuments[i].RuleNumber;
            }
        }

        /// <summary>
        /// An exact, case-sensitive match on the three subtype strings.
        /// </summary>
        static public bool IsTypeDIP(string type)
        {
            return (type == "AIP" || type == "DIP" || type == "BTLDIP");
        }

        /// <summary>
        /// Rewrites the certificate fields of an index entry. It overwrites decisionDate, which
        /// must already exist, replaces every decisionCertificatePDF with a single new one, and
        /// rebuilds requiredDocuments, moving it to sit right after decisionDate.
        /// </summary>
        static public void UpdateSearchIndexDecisionInfo(XmlNode entryToUpdate, string certificateFilename, DipDecision decision)
        {
            entryToUpdate.SelectSingleNode("decisionDate").InnerText = decision.DecisionDate.ToString(DateFormat);
     
            //remove any other existing nodes for decision certificate, just incase
            foreach (XmlNode existingNode in entryToUpdate.SelectNodes("decisionCertificatePDF"))
            {
                // Removing every match first means the entry never holds more than one certificate
                // path after this method.
                existingNode.ParentNode.RemoveChild(existingNode);
            }

            // The recorded path always joins StorageLocator.DecisionCertificates with the file
            // name, whichever folder the certificate was saved in.
            XmlNode node = entryToUpdate.OwnerDocument.CreateNode(XmlNodeType.Element, "decisionCertificatePDF", string.Empty);
            node.InnerText = Path.Combine(StorageLocator.DecisionCertificates, certificateFilename);
            // Inserting after the last child is an append, so the path becomes the entry's final
            // child.
            entryToUpdate.InsertAfter(node, entryToUpdate.LastChild);

            // An existing requiredDocuments node is reused and emptied, otherwise one is appended;
            // either way it is repositioned below.
            XmlNode decisionCertDocsNode = entryToUpdate.SelectSingleNode("requiredDocuments");

            if (decisionCertDocsNode == null)
            {
                decisionCertDocsNode = entryToUpdate.AppendChild(entryToUpdate.OwnerDocument.CreateElement("requiredDocuments"));
            }

            // RemoveAll drops attributes as well as children, so the list is rebuilt from the
            // decision alone.
            decisionCertDocsNode.RemoveAll();

            foreach (Offline.CaseTracking.Decisions.RequiredDocument requiredDocument in decision.RequiredDocuments)
            {
                XmlNode requiredDocumentNode = entryToUpdate.OwnerDocument.CreateNode(XmlNodeType.Element, "requiredDocument", string.Empty);
                requiredDocumentNode.InnerText = requiredDocument.Name;

                requiredDocumentNode.Attributes.Append(entryToUpdate.OwnerDocument.CreateAttribute("ruleNumber"));
                requiredDocumentNode.Attributes["ruleNumber"].Value = requiredDocument.RuleNumber;
                decisionCertDocsNode.AppendChild(requiredDocumentNode);
            }

            // InsertAfter on a node already in the tree moves it, placing requiredDocuments right
            // after decisionDate.
            entryToUpdate.InsertAfter(decisionCertDocsNode, entryToUpdate.SelectSingleNode("decisionDate"));
        }

        /// <summary>
        /// Lets an errored form be submitted again by setting its transaction status from Error
        /// back to NotSubmitted. Any other status is left unchanged. The index is committed
        /// explicitly, and only when something changed.
        /// </summary>
        static public void ResetErroredDocument(int formId)
        {
            using (XmlWriteLock writeLock = SearchIndex.Instance.CheckOut())
            {
                XmlNode docNode = writeLock.Data.SelectSingleNode("/index/document[formID='" + formId.ToString() + "']");
                if (docNode != null && docNode.Name == "document")
                {
                    XmlNode transStatusNode = docNode.SelectSingleNode("transactionStatus");
                    // The stored value is the enum's integer text, so the comparison is against
                    // the numeric string of Error.
                    if (transStatusNode.InnerText == ((int) TransactionStatus.Error).ToString())
                    {
                        transStatusNode.InnerText = ((int) TransactionStatus.NotSubmitted).ToString();
                        SearchIndex.Instance.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Finds the form id of the first document whose caseID equals the reference as given or
        /// with hyphens removed, so "1234-5678" also matches "12345678". An empty reference or no
        /// match gives an empty string.
        /// </summary>
        static public string GetFormIdFromRefNum(string refNum)
        {
            if (refNum.Length == 0) return string.Empty;

            using (XmlReadLock readLock = SearchIndex.Instance.Read())
            {
                // The reference is placed inside the XPath between single quotes.
                XmlNode docNode = readLock.Data.SelectSingleNode(string.Format("/index/document[caseID='{0}' or caseID='{1}']", refNum, refNum.Replace("-","")));
                if (docNode != null)
                {
                    return XmlUtils.GetInnerText(docNode, "formID");
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// The same lookup, limited to documents of the given type.
        /// </summary>
        static public string GetFormIdFromRefNum( string refNum, string formType )
        {
            if ( refNum.Length == 0 ) return string.Empty;

            using ( XmlReadLock readLock = SearchIndex.Instance.Read() )
            {
                XmlNode docNode = readLock.Data.SelectSingleNode( string.Format( "/index/document[caseID='{0}' or caseID='{1}'][type='{2}']", refNum, refNum.Replace( "-", "" ), formType ) );
                if ( docNode != null )
                {
                    return XmlUtils.GetInnerText( docNode, "formID" );
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Resolves the grid's selected cases to their instances in allData. For each, it fills
        /// AssociatedCases with related cases: BTL cases of a BTLDIP, BTLDIPs that list a BTL KFI
        /// and their BTL cases, and any other case with the same GetCaseID. It returns the resolved
        /// selected cases. A case already selected, or already attached to an earlier selection, is
        /// never attached twice.
        /// </summary>
        static public List<Storage.Case> AddAssociatedCases(List<Storage.Case> selectedCasesOnGrid, XmlDocument searchIndexData, IList<Storage.Case> allData)
        {
            List<Storage.Case> cases = new List<Storage.Case>();
            List<Storage.Case> btlCases = new List<Storage.Case>();
            List<Storage.Case> casesWithoutAssociatedCases = new List<Storage.Case>();

            Storage.Case c;
            string caseIdA = string.Empty;
            string caseIdB = string.Empty;
            // A selected case matches an allData entry when type, form id and normalised case id
            // all agree, and the instance from allData is what gets returned and changed.
            foreach (Storage.Case d in allData)
            {
                foreach (Storage.Case selected in selectedCasesOnGrid)
                {
                    if (d.Type == selected.Type && d.FormID == selected.FormID && GetCaseID(d).Equals(GetCaseID(selected)))
                    {
                        casesWithoutAssociatedCases.Add(d);
                    }
                }
            }
            // cases is the shared working set for all selected cases, so an associate claimed by
            // one selection is skipped for the next.
            foreach (Storage.Case selected in casesWithoutAssociatedCases)
            {
                // Clearing first means repeated calls rebuild the associations instead of adding
                // to old ones.
                selected.AssociatedCases.Clear();
                if (!cases.Contains(selected))
                {
                    cases.Add(selected);
                    caseIdA = GetCaseID(selected);
                    // A selected BTLDIP takes along the cases matching its properties' case ids.
                    if (selected.Type == "BTLDIP")
                    {
                        //Get BTL FAF of the selected case.
                        var associatedBTLFAFs = GetAssociatedBTLCases(selected, allData, searchIndexData);
                        foreach (Storage.Case btlfaf in associatedBTLFAFs)
                        {
                            if (!casesWithoutAssociatedCases.Contains(btlfaf) && !cases.Contains(btlfaf))
                            {
                                cases.Add(btlfaf);
                                selected.AssociatedCases.Add(btlfaf);
                            }
                        }
                    }

                    // A BTL KFI is linked to every BTLDIP whose index document lists the KFI's
                    // form id under KFIs/KFI, and through each such BTLDIP to that DIP's BTL
                    // cases.
                    if (selected.Type == "KFI" && selected.IsBuyToLetKFI)
                    {
                        for (int i = 0; i < allData.Count; i++)
                        {
                            c = allData[i];
                            if (c.Type == "BTLDIP")
                            {
                                // This lookup uses the raw CaseID, not the normalised GetCaseID
                                // value.
                                XmlNodeList kFIss = searchIndexData.SelectNodes(string.Format("/index/document[caseID='{0}' and type = '{1}']/KFIs/KFI", c.CaseID, c.Type));
                                if (kFIss != null)
                                {
                                    foreach (XmlNode kfiRef in kFIss)
                                    {
                                        if (kfiRef.InnerText != null)
                                        {
                                            if (kfiRef.InnerText.Equals(selected.FormID.ToString()) && !casesWithoutAssociatedCases.Contains(c) && !cases.Contains(c))
                                            {
                                                cases.Add(c);
                                                selected.AssociatedCases.Add(c);

                                                var associatedBTLFAFs = GetAssociatedBTLCases(c, allData, searchIndexData);
                                                foreach (Storage.Case btlfaf in associatedBTLFAFs)
                                                {
                                                    if (!casesWithoutAssociatedCases.Contains(btlfaf) && !cases.Contains(btlfaf))
                                                    {
                                                        cases.Add(btlfaf);
                                                        selected.AssociatedCases.Add(btlfaf);
                                                    }
                                                }

                                            }
                                        }

                                     }
                                }
                            }
                        }
                        
                    }
                    // Any remaining case with the same normalised case id is associated. An empty
                    // case id never matches, so cases without one stay unlinked.
                    for (int i = 0; i < allData.Count; i++)
                    {
                        c = allData[i];
                        caseIdB = GetCaseID(c);
                        if (!casesWithoutAssociatedCases.Contains(c) && !cases.Contains(c) && !c.Equals(selected) && caseIdB != string.Empty && caseIdB == caseIdA)
                        {
                                cases.Add(c);
                                selected.AssociatedCases.Add(c);
                                if (c.Type == "BTLDIP")
                                {
                                    //Get BTL FAF of the selected case.
                                    var associatedBTLFAFs = GetAssociatedBTLCases(c, allData, searchIndexData);
                                    foreach (Storage.Case btlfaf in associatedBTLFAFs)
                                    {
                                        if (!casesWithoutAssociatedCases.Contains(btlfaf) && !cases.Contains(btlfaf))
                                        {
                                            cases.Add(btlfaf);
                                            selected.AssociatedCases.Add(btlfaf);
                                        }
                                    }
                                }
                        }
                    }
                }
            }

            return casesWithoutAssociatedCases;
        }

        /// <summary>
        /// Returns the cases in allData whose normalised case id equals the caseID of any property
        /// under the index document with the selected case's CaseID. The selected case itself and
        /// duplicates are left out, and no properties gives an empty list.
        /// </summary>
        static List<Storage.Case> GetAssociatedBTLCases(Storage.Case selectedCase, IList<Storage.Case> allData, XmlDocument searchIndexData)
        {
            //iterate all BTLFAF properties for the selectedcase by getting the caseid and for each btlfaf get all FAF casesonGrid and check if they are in
            List<Storage.Case> cases = new List<Storage.Case>();
            Storage.Case c;
            string associatedCaseID;

            // The document is matched by caseID only, whatever its type.
            XmlNodeList btlfafPorperties = searchIndexData.SelectNodes(string.Format("/index/document[caseID='{0}']/properties/property", selectedCase.CaseID));
            if (btlfafPorperties != null)
            {
                foreach (XmlNode btlfafProperty in btlfafPorperties)
                {
                    for (int i = 0; i < allData.Count; i++)
                    {
                        c = allData[i];
                        associatedCaseID = GetCaseID(c);
                        // Each property's caseID is compared with every case, so one case matching
                        // several properties is still added once.
                        if (!cases.Contains(c) && c!= selectedCase && associatedCaseID != string.Empty && btlfafProperty.SelectSingleNode("caseID").InnerText!= null && associatedCaseID.Equals(btlfafProperty.SelectSingleNode("caseID").InnerText))
                        {
                            cases.Add(c);
                        }
                    }
                }
                
            }

            return cases;
        }

        /// <summary>
        /// Returns true when the archive prompt interval has passed since the last archive. For
        /// example, with a 30-day prompt, a last archive 31 days ago returns true and one 10 days
        /// ago returns false. A prompt of zero days or less turns the check off. Only calendar
        /// dates are compared, not times of day.
        /// </summary>
        static public bool IsTimeForAPeriodicArchive()
        {
            int archivePromptInDays = ReferenceDataManager.ObsoleteGetSystemParameterAsInt(ReferenceDataManager.ARCHIVE_PROMPT);
            if (archivePromptInDays > 0)
            {
                DateTime lastArchivedDate = DefaultDateTime; // returns 01/01/0001 
                
                XmlNode archiveDate;
                // The read lock is released straight after the lookup; only the node reference is
                // kept for parsing.
                using (var readLock = ArchiveSearchIndex.Instance.Read())
                {
                    archiveDate = readLock.Data.SelectSingleNode("/index/lastArchivedDate");
                }

                if (archiveDate != null)
                {
                    DateTime.TryParse(archiveDate.InnerText, out lastArchivedDate);

                    if (lastArchivedDate == DefaultDateTime) // date returned from the search index is invalid or doesn't exist
                    {
                        lastArchivedDate = DateTime.Now.Subtract(new TimeSpan(archivePromptInDays, 0, 0, 0));
                    }
                }

                // The prompt length in days is added to the last archive date to give the next due
                // date.
                DateTime nextArchiveDate = lastArchivedDate.Add(new TimeSpan(archivePromptInDays, 0, 0, 0));

                return (DateTime.Now.Date >= nextArchiveDate.Date);
            }
            return false;
        }

        /// <summary>
        /// Reads the two retention periods, one for KFIs and DIPs and one for FAFs, from system
        /// parameters and filters the grid with them.
        /// </summary>
        static public List<Storage.Case> GetCasesReadyForPeriodicArchive(ArrayList gridsDataSource)
        {
            int KFIsAndDipsArchivePromptInDays = ReferenceDataManager.ObsoleteGetSystemParameterAsInt(ReferenceDataManager.DIP_KFI_ARCHIVE_TIME);
            int FAFsArchivePromptInDays = ReferenceDataManager.ObsoleteGetSystemParameterAsInt(ReferenceDataManager.FAF_ARCHIVE_TIME);

            return GetCasesReadyForPeriodicArchive(KFIsAndDipsArchivePromptInDays, FAFsArchivePromptInDays, gridsDataSource);
        }

        /// <summary>
        /// Both periods must be positive, otherwise no case is returned. Only cases marked
        /// CanArchive are considered. FAFs use the FAF period and every other form type the KFI/DIP
        /// period; each case's status date is compared with the cut-off by date only. With a 90-day
        /// FAF period, a FAF last changed 100 days ago is returned and one changed 80 days ago is
        /// not.
        /// </summary>
        static List<Storage.Case> GetCasesReadyForPeriodicArchive(int kfiDipsArchivePrompt, int fafArchivePrompt, ArrayList gridsDataSource)
        {
            List<Storage.Case> cases = new List<Storage.Case>();

            if ((kfiDipsArchivePrompt > 0) && (fafArchivePrompt > 0))
            {
                DateTime kfiLastModifiedDate = DateTime.Now.Subtract(new TimeSpan(kfiDipsArchivePrompt, 0, 0, 0));
                DateTime fafLastModifiedDate = DateTime.Now.Subtract(new TimeSpan(fafArchivePrompt, 0, 0, 0));

                foreach (Storage.Case applicationCase in gridsDataSource)
                {
					if(applicationCase.CanArchive)
					{
						if(applicationCase.FormIllustration.FormType == FormType.Faf)
						{
							if(applicationCase.StatusDate.Date <= fafLastModifiedDate.Date)
							{
								cases.Add(applicationCase); 
							}
						}
						else if((applicationCase.FormIllustration.FormType != FormType.Faf) && (applicationCase.StatusDate.Date <= kfiLastModifiedDate.Date))
						{
							cases.Add(applicationCase);
						}
					}
				}
            }

            return cases;
        }

        /// <summary>
        /// Normalises KFI case ids so they can be compared with the eight-character ids of other
        /// forms. Other types are returned unchanged.
        /// </summary>
        static public string GetCaseID(Offline.Storage.Case caseToGetID)
        {
            string returnValue = "";

			// For a non-BTL KFI whose id contains "+", characters 1 to 8 are taken: "+12345678A"
			// gives "12345678". The id must then be at least nine characters long for Substring to
			// succeed.
			if (caseToGetID.CaseID != string.Empty && caseToGetID.Type == "KFI")
			{
				if (caseToGetID.CaseID.Contains("+"))
				{
                    // A BTL KFI id with "+" that is at least 13 characters long takes characters 5
                    // to 12 instead.
                    if (caseToGetID.IsBuyToLetKFI && caseToGetID.CaseID.Length >= 13)
                    {
                        returnValue = caseToGetID.CaseID.Substring(5, 8);
                    }
                    else
                    {
                        returnValue = caseToGetID.CaseID.Substring(1, 8);
                    }
				}
				else if (caseToGetID.CaseID.Contains("0000"))
				{
					// Without "+", an id containing "0000" takes characters 4 to 11, so
					// "000012345678" gives "12345678".
					returnValue = caseToGetID.CaseID.Substring(4, 8);
				}
				else
				{
					returnValue = caseToGetID.CaseID;
				}
			}
			else
			{
				returnValue = caseToGetID.CaseID;
			}

            return returnValue;
        }

        /// <summary>
        /// Backs up the user's whole storage folder, then archives or restores each selected case
        /// with its associated cases as one group. A failure rolls that group back using the
        /// journals, while earlier groups stay done. Each selected case gets an audit entry. The
        /// backup is deleted at the end unless a rollback failed. The return value lists the
        /// failures and is empty when every group succeeded.
        /// </summary>
        public string ArchiveOrRestoreCases(List<Storage.Case> selectedCasesToAction, ArchiveAction action, Forms.ProgressBar progressBar)
        {
            StringBuilder results = new StringBuilder();
            StringBuilder extraDetails = new StringBuilder();
            bool archiveSucceeded = true;
            bool deleteBackedUpStorageIfFinishedSucess = true;
            List<Storage.Case> failedCases = new List<Storage.Case>();

            // The backup folder is the StorageBackup path followed by a space and a day-month-year
            // hour-minute-second stamp, so each run writes to a new folder.
            string backupStorageLocation = string.Format("{0} {1}", storageBackupLocation, DateTime.Now.ToString("ddMMyyyy HHmmss"));

            string backedupStoragePath = string.Empty;

            string auditEventType;
            string auditEvent;

            // Any action other than Archive or Restore throws here, before a backup is made.
            if (action == ArchiveAction.Archive)
            {
                auditEventType = "Archive";
                auditEvent = Audit.AEDESC_FORM_ARCHIVED;
            }
            else if (action == ArchiveAction.Restore)
            {
                auditEventType = "Restore";
                auditEvent = Audit.AEDESC_FORM_RESTORED;
            }
            else
            {
                throw new ArgumentException("Unsupported action " + action.ToString());
            }


            try
            {
                // BackupStorage returns null on failure. When that happens nothing is moved, the
                // user is told, and in the finally block Directory.Exists(null) returns false, so
                // nothing is deleted.
                backedupStoragePath = BackupStorage(storageBackUpSource, backupStorageLocation, storageBackupLocation);

                if (!String.IsNullOrEmpty(backedupStoragePath))
                {
                    if (selectedCasesToAction.Count > 0)
                    {
                        // The bar is shown here but not closed; the caller that supplied it is
                        // responsible for closing it.
                        progressBar.Show();

                        foreach (Storage.Case caseToAction in selectedCasesToAction)
                        {
                            kfiPdfsMoved = new List<string>();
                            decisionPdfsMoved = new List<string>();
                            nodesRemoved = new List<XmlNode>();
                            nodesAdded = new List<XmlNode>();
                            formsMoved = new List<string>();
                            casesMoved = new List<Storage.Case>();
                            // This flag is reset for each case. Each failed case is recorded
                            // below, so the audit status of every case depends on its own
                            // outcome. Note that extraDetails is not reset
                            // here, so failure reasons from earlier cases carry into later failure
                            // messages.
                            archiveSucceeded = true;

                            try
                            {
                                ArchiveOrRestoreCase(caseToAction, action);
                            }
                            catch (IOException ioe)
                            {
                                {
                                    archiveSucceeded = false;
                                    Trace.Write(ioe);
                                    extraDetails.AppendFormat("\nReason: Access to storage  or stored PDF denied");
                                }
                            }
                            catch (Exception ex)
                            {
                                archiveSucceeded = false;
                                Trace.Write(ex);
                                extraDetails.AppendFormat("\nReason: {0}", ex.Message);
                            }

                            // Associated cases are processed only when the selected case itself
                            // moved, and the first associated failure stops the rest of the group.
                            if (archiveSucceeded)
                            {
                                foreach (Storage.Case associatedCase in caseToAction.AssociatedCases)
                                {
                                    try
                                    {
                                        ArchiveOrRestoreCase(associatedCase, action);
                                    }
                                    catch (IOException ioe)
                                    {
                                        {
                                            archiveSucceeded = false;
                                            Trace.Write(ioe);
                                            extraDetails.Append("\nReason: Access to storage or stored PDF denied");

                                            break;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        archiveSucceeded = false;
                                        Trace.Write(ex);
                                        extraDetails.AppendFormat("\nReason: {0}", ex.Message);

                                        break;
                                    }
                                }
                            }

                            // The message names the selected case. For example, with Archive it
                            // reads "Case DIP:12345678 and all its associated cases not
                            // archived.", because "archive" plus "d" gives "archived".
                            if (!archiveSucceeded)
                            {
                                failedCases.Add(caseToAction);
                                results.AppendFormat("\nCase {0}:{1} and all its associated cases not {2}d.", caseToAction.Type, caseToAction.CaseID, action.ToString().ToLower());
                                results.Append(extraDetails.ToString());

                                try
                                {
                                    // A rollback that throws clears the flag, so the backup is
                                    // kept for recovery.
                                    RollBackArchiveOrRestore(action);
                                }
                                catch (IOException ioe)
                                {
                                    deleteBackedUpStorageIfFinishedSucess = false;
                                    Trace.Write(ioe);
                                }
                                catch (Exception ex)
                                {
                                    deleteBackedUpStorageIfFinishedSucess = false;
                                    Trace.Write(ex);
                                }
                            }

                            progressBar.Increment();
                        }

                        // Each selected case gets the audit status of its own outcome.
                        foreach (Storage.Case c in selectedCasesToAction)
                        {
                            // Audit entries cover selected cases only, not their associated cases.
                            // The DIP type is logged as AIP by WriteAuditEntry.
                            string targetType = c.Type;
                            string auditStatus = failedCases.Contains(c) ? Audit.AESTATUS_FAILED : Audit.AESTATUS_SUCCESS;

                            WriteAuditEntry(user.RALDAROUserID, auditEventType, user.usrRole.ToString(), targetType, auditStatus, auditEvent, c.CaseID, true);
                        }
                    }
                }
                else
                {
                    BriterioMessageBox.Show(String.Format("Unable to {0} because a backup of the current storage was unsuccessful. \n Please try again later.", action.ToString().ToLower()), action + " feedback", MessageBoxButtons.OK, MessageBoxIcon.Information, false);
                }
            }
            finally
            {
                // Runs even when an exception escapes the loop. Only an IOException from the
                // delete is caught and logged.
                if (deleteBackedUpStorageIfFinishedSucess)
                {
                    try
                    {
                        DeleteBackedUpStorage(backedupStoragePath);
                    }
                    catch (IOException ioe)
                    {
                        Logging.Log.InfoFormat("Unable to delete backedup storage {0}: Reason {1}", backedupStoragePath, ioe.Message);
                    }
                }
            }

            return results.ToString();
        }

        /// <summary>
        /// Moves one case in the direction of action. Inside the source index's write lock it finds
        /// the index node, moves the KFI or certificate PDF, moves the node into the target index,
        /// moves the stored form data and any KFI data it refers to, and updates the message
        /// reader. Each completed step is recorded in the journals at once, so a later failure can
        /// be undone. A case that is not found throws InvalidOperationException.
        /// </summary>
        private void ArchiveOrRestoreCase(Storage.Case caseToAction, ArchiveAction action)
        {
            SearchIndexXmlDataSource fromIndex = null;
            SearchIndexXmlDataSource toIndex = null;
            string fromPath = null;
            string toPath = null;
            string formPdfsFolder = null;
            string decisionCertificatesFolder = null;

            string newPdfLocation;

            if (caseToAction == null)
            {
                throw new ArgumentNullException("caseToAction");
            }

            // Archiving moves KFI PDFs and certificates from their two live folders into the
            // single archive PDFs folder; restoring sends them back to their separate live
            // folders.
            if (action == ArchiveAction.Archive)
            {
                fromIndex = SearchIndex.Instance;
                toIndex = ArchiveSearchIndex.Instance;

                fromPath = m_CurrentKfiPdfLocation;
                toPath = m_ArchivePdfLocation;

                formPdfsFolder = m_DIPDecisionDirectory;
                decisionCertificatesFolder = m_ArchivePdfLocation;

            }
            else if (action == ArchiveAction.Restore)
            {
                fromIndex = ArchiveSearchIndex.Instance;
                toIndex = SearchIndex.Instance;

                fromPath = m_ArchivePdfLocation;
                toPath = m_CurrentKfiPdfLocation;

                formPdfsFolder = m_ArchivePdfLocation;
                decisionCertificatesFolder = m_DIPDecisionDirectory;
            }
            else
            {
                throw new ArgumentException("Unsupported action " + action.ToString());
            }

            // IOExceptions are logged as search index access failures and rethrown, so the
            // caller's catch records the case as failed.
            try
            {
                XmlNode caseNode;

                using (XmlWriteLock fromWriteLock = fromIndex.CheckOut(true))
                {
                    // Cases added from a route response have no form id, so they are found by case
                    // id and type. All other cases are found by form id and type.
                    if (caseToAction.CaseTrackedByRoute)
                    {
                        caseNode = fromWriteLock.Data.SelectSingleNode(string.Format("/index/document[caseID='{0}' and type='{1}']", caseToAction.CaseID, caseToAction.Type));
                    }
                    else
                    {
                        caseNode = fromWriteLock.Data.SelectSingleNode(string.Format("/index/document[formID='{0}' and type='{1}']", caseToAction.FormID, caseToAction.Type));
                    }

                    if (caseNode != null)
                    {
                        // Move the pdf
                        if (caseToAction.FormIllustration.FormType == FormType.Kfi)
                        {
                            // KFIPDFpath is a file name relative to the source folder and is
                            // joined with both folders. A missing file is skipped without error.
                            string fileName = caseToAction.KFIPDFpath;
                            if (!string.IsNullOrEmpty(fileName))
                            {
                                FileInfo fileInfoOnDisk = new FileInfo(string.Format("{0}\\{1}", fromPath, caseToAction.KFIPDFpath));
                                if (fileInfoOnDisk.Exists)
                                {
                                    try
                                    {
                                        newPdfLocation = string.Format("{0}\\{1}", toPath, caseToAction.KFIPDFpath);
                                        fileInfoOnDisk.MoveTo(newPdfLocation);
                                        kfiPdfsMoved.Add(caseToAction.KFIPDFpath);
                                    }
                                    catch (IOException ioe)
                                    {
                                        Trace.Write(string.Format("{0} KFI {1} failed because the PDF document ({2}) is open.", action, caseToAction.CaseID, action, fileInfoOnDisk.Name));
                                        throw;
                                    }
                                }
                            }
                        }

                        if (caseToAction.FormIllustration.FormType == FormType.Dip)
                        {
                            string fileName = caseToAction.DecisionCertificate;
                            if (!string.IsNullOrEmpty(fileName))
                            {
                                // Only the file name of the stored certificate path is used; the
                                // file is looked for in the folder that matches the direction of
                                // the move.
                                FileInfo fileInfoOnDisk = new FileInfo(string.Format("{0}\\{1}", formPdfsFolder, Path.GetFileName(caseToAction.DecisionCertificate)));
                                if (fileInfoOnDisk.Exists)
                                {
                                    try
                                    {
                                        newPdfLocation = string.Format("{0}\\{1}", decisionCertificatesFolder, Path.GetFileName(caseToAction.DecisionCertificate));

                                        // The recorded certificate path is rewritten on the node
                                        // while it is still in the source index, so the new path
                                        // goes with it into the target index. Only the first
                                        // property's path is rewritten.
                                        if (caseNode.SelectSingleNode("decisionCertificatePDF") != null)
                                        {
                                            caseNode.SelectSingleNode("decisionCertificatePDF").InnerText = newPdfLocation;
                                        }
                                        if (caseNode.SelectSingleNode("properties/property/decisionCertificatePDF") != null)
                                        {
                                            caseNode.SelectSingleNode("properties/property/decisionCertificatePDF").InnerText = newPdfLocation;
                                        }
                                        fileInfoOnDisk.MoveTo(newPdfLocation);
                                        // MoveTo updates the FileInfo to its new location, so the
                                        // journal holds the certificate's full destination path,
                                        // which rollback looks up directly.
                                        decisionPdfsMoved.Add(fileInfoOnDisk.FullName);
                                    }
                                    catch (IOException ioe)
                                    {
                                        Trace.Write(string.Format("{0} DIP {1} failed because the PDF Decision Certificate document ({2}) is open", action, caseToAction.CaseID, fileInfoOnDisk.Name));
                                        throw;
                                    }
                                }
                            }
                        }

                        // Move the xml node
                        caseNode.ParentNode.RemoveChild(caseNode);

                        // The node goes on this list as soon as it leaves the source index.
                        // Rollback re-adds it to the source index, which is the toIndex inside the
                        // rollback method.
                        nodesRemoved.Add(caseNode);

                        // The target index gets its own write lock, nested inside the source lock,
                        // for just the time of the append.
                        using (XmlWriteLock toWriteLock = toIndex.CheckOut(true))
                        {
                            // ImportNode copies the removed node into the target document. The
                            // journal keeps the original node, whose caseID and type rollback uses
                            // to find and remove this copy.
                            XmlNode tempNode = toWriteLock.Data.ImportNode(caseNode, true);
                            toWriteLock.Data.DocumentElement.AppendChild(tempNode);
                        }

                        // Recorded after the import succeeds, so rollback removes a copy only when
                        // one was added.
                        nodesAdded.Add(caseNode);

                        XmlDocument xmlDoc = null;

                        // Archiving reads the form from live storage and restoring reads it from
                        // the archive. The key is the type plus the form id, such as "KFI17".
                        if (action == ArchiveAction.Archive)
                        {
                            xmlDoc = (XmlDocument)storageManager.GetDataWithoutConfig(caseToAction.Type + caseToAction.FormID);
                        }
                        else if (action == ArchiveAction.Restore)
                        {
                            xmlDoc = (XmlDocument)storageManager.GetDataFromArchive(caseToAction.Type + caseToAction.FormID);
                        }

                        if (xmlDoc != null)
                        {
                            // Move the KFI stored data
                            if (caseToAction.FormIllustration.FormType == FormType.Kfi)
                            {
                                // A KFI case's stored form can name another stored item in its
                                // t2KFI field. That item is moved in the same direction and
                                // journalled too.
                                XmlNode kfiIdNode = xmlDoc.SelectSingleNode("data/field[@name='t2KFI']");
                                if (kfiIdNode != null && kfiIdNode.InnerText != null)
                                {
                                    XmlDocument kfiXmlDoc = (XmlDocument)(action == ArchiveAction.Archive
                                        ? storageManager.GetDataWithoutConfig(kfiIdNode.InnerText)
                                        : storageManager.GetDataFromArchive(kfiIdNode.InnerText));
                                    if (kfiXmlDoc != null)
                                    {
                                        MoveItemsInStorage(action, kfiIdNode.InnerText, kfiXmlDoc);
                                        formsMoved.Add(kfiIdNode.InnerText);
                                    }
                                }
                            }

                            // Move the form data in store
                            MoveItemsInStorage(action, caseToAction.Type + caseToAction.FormID, xmlDoc);
                            // The form's storage key is journalled after its move, so rollback
                            // moves back only what actually moved.
                            formsMoved.Add(caseToAction.Type + caseToAction.FormID);

							// Only cases with a case id have message reader entries, so only they
							// are journalled in casesMoved and updated.
							if (caseToAction.CaseID != string.Empty)
							{
								casesMoved.Add(caseToAction);
								UpdateMessageReader(action, caseToAction);
							}
                        }
                    }
                    else
                    {
                        // The same text is logged and thrown, and the thrown message becomes the
                        // failure reason shown to the user.
                        Logging.Log.InfoFormat("Failed to locate form {0} with FormID {1} and CaseID{2}",
                                                    caseToAction.Type, caseToAction.FormID, caseToAction.CaseID);
                        throw new InvalidOperationException(string.Format("Failed to locate form {0} with FormID {1} and CaseID{2}",
                                                                           caseToAction.Type, caseToAction.FormID, caseToAction.CaseID));
                    }
                }

            }
            catch (IOException ioe)
            {
                // Rethrown unchanged, so the caller's IOException catch decides how it is
                // reported.
                Logging.Log.InfoFormat("{0} failed because the SearchIndex can not be accessed", action);
                throw;
            }
        }

        /// <summary>
        /// Undoes the journalled steps of the current group with source and target swapped. PDFs
        /// are moved back, removed index nodes are reinserted into their original index, the copies
        /// are removed from the other index, stored forms are moved back, and message reader
        /// entries are restored. IOExceptions from file moves are only traced; any other exception
        /// reaches the caller, which then keeps the backup.
        /// </summary>
        private void RollBackArchiveOrRestore(ArchiveAction action)
        {
            SearchIndexXmlDataSource fromIndex = null;
            SearchIndexXmlDataSource toIndex = null;
            string fromPath = null;
            string toPath = null;
            string dddDecisionDirectory = null;

            // Each folder here is the opposite of the one used by ArchiveOrRestoreCase for the
            // same action, so files are looked for where the move put them.
            if (action == ArchiveAction.Archive)
            {
                fromIndex = ArchiveSearchIndex.Instance;
                toIndex = SearchIndex.Instance;

                fromPath = m_ArchivePdfLocation;
                toPath = m_CurrentKfiPdfLocation;
                dddDecisionDirectory = m_DIPDecisionDirectory;
            }
            else if (action == ArchiveAction.Restore)
            {
                fromIndex = SearchIndex.Instance;
                toIndex = ArchiveSearchIndex.Instance;

                fromPath = m_CurrentKfiPdfLocation;
                toPath = m_ArchivePdfLocation;
                dddDecisionDirectory = m_ArchivePdfLocation;
            }

            // KFI PDF names are relative and are looked for in the folder the forward move wrote
            // to.
            foreach (string fileName in kfiPdfsMoved)
            {
                try
                {
                    FileInfo fileInfoOnDisk = new FileInfo(string.Format("{0}\\{1}", fromPath, fileName));
                    if (fileInfoOnDisk.Exists)
                    {
                        fileInfoOnDisk.MoveTo(string.Format("{0}\\{1}", toPath, fileInfoOnDisk.Name));
                    }
                }
                catch (IOException ioe)
                {
                    Trace.Write("unable to rollback KFI PDF move that was " + action + "ed");
                }
            }

            // Certificate entries are full paths recorded after the move, so each FileInfo points
            // straight at the moved file.
            foreach (string fileName in decisionPdfsMoved)
            {
                try
                {
                    FileInfo fileInfoOnDisk = new FileInfo(fileName);
                    if (fileInfoOnDisk.Exists)
                    {
                        fileInfoOnDisk.MoveTo(string.Format("{0}\\{1}", dddDecisionDirectory, fileInfoOnDisk.Name));
                    }
                }
                catch (IOException ioe)
                {
                    Trace.Write("unable to rollback Decision Certificate PDF move that was " + action + "ed");
                }
            }
            string caseID = null;
            string type = null;

            // Reinserted nodes are appended at the end of the original index, not at their former
            // position.
            foreach (XmlNode nodeToReplace in nodesRemoved)
            {
                using (XmlWriteLock toWriteLock = toIndex.CheckOut(true))
                {
                    XmlNode tempNode = toWriteLock.Data.ImportNode(nodeToReplace, true);
                    // A certificate path rewritten by the move points back at the folder the
                    // certificate was returned to.
                    foreach (string certificateXPath in new string[] { "decisionCertificatePDF", "properties/property/decisionCertificatePDF" })
                    {
                        XmlNode certificateNode = tempNode.SelectSingleNode(certificateXPath);
                        if (certificateNode != null && decisionPdfsMoved.Contains(Path.GetFullPath(certificateNode.InnerText)))
                        {
                            certificateNode.InnerText = string.Format("{0}\\{1}", dddDecisionDirectory, Path.GetFileName(certificateNode.InnerText));
                        }
                    }
                    toWriteLock.Data.DocumentElement.AppendChild(tempNode);
                }
            }

            // Each copy in the other index is found by caseID and type, so every journalled node
            // needs a caseID child.
            foreach (XmlNode nodeToRemove in nodesAdded)
            {
                caseID = nodeToRemove.SelectSingleNode("caseID").InnerText;
                type = nodeToRemove.SelectSingleNode("type").InnerText;

                using (XmlWriteLock fromWriteLock = fromIndex.CheckOut(true))
                {
                    XmlNode caseNode = fromWriteLock.Data.SelectSingleNode(string.Format("/index/document[caseID='{0}' and type='{1}']", caseID, type));

                    caseNode.ParentNode.RemoveChild(caseNode);
                }
            }

            // formsMoved holds both the case's own form keys and any t2KFI keys, and every one of
            // them is moved back.
            if (action == ArchiveAction.Archive)
            {
                foreach (string storageid in formsMoved)
                {
                    XmlDocument xmlDoc = (XmlDocument)storageManager.GetDataFromArchive(storageid);
                    // The reverse action is passed on, so each form read from the archive is
                    // moved back to live storage.
                    MoveItemsInStorage(ArchiveAction.Restore, storageid, xmlDoc);
                }
            }
            else
            {
                foreach (string storageid in formsMoved)
                {
                    XmlDocument xmlDoc = (XmlDocument)storageManager.GetDataWithoutConfig(storageid);
                    MoveItemsInStorage(ArchiveAction.Archive, storageid, xmlDoc);
                }
            }

            // Every case whose message reader entries were updated by the move has them put
            // back by the reverse action.
            foreach (Storage.Case caseToUpdateMessageReader in casesMoved)
            {
                // Every journalled case gets the reverse action, which removes entries added by a
                // restore or puts back entries removed by an archive.
                UpdateMessageReader(action == ArchiveAction.Archive ? ArchiveAction.Restore : ArchiveAction.Archive, caseToUpdateMessageReader);
            }
        }

        /// <summary>
        /// The item is written to the destination before it is removed from the source, so an
        /// exception between the two leaves a copy in both stores instead of in neither.
        /// </summary>
        private void MoveItemsInStorage(ArchiveAction action, string formId, XmlDocument formData)
        {
            if (action == ArchiveAction.Archive)
            {
                storageManager.AddToArchive(formId, formData);
                storageManager.Remove(formId);
            }
            else if (action == ArchiveAction.Restore)
            {
                storageManager.Add(formId, formData);
                storageManager.RemoveFromArchive(formId);
            }
        }

        /// <summary>
        /// Archiving removes the case's type entry ("AIP" for a DIP) and its "CaseTrack" entry.
        /// Restoring adds both back, but only while the form is Submitted or Unknown, which are the
        /// statuses still waiting for server messages. messageReader must be set, as it is by the
        /// StorageManager constructor.
        /// </summary>
        private void UpdateMessageReader(ArchiveAction action, Storage.Case caseToAction)
        {
            if (action == ArchiveAction.Archive)
            {
                if (caseToAction.Type == "DIP")
                {
                    messageReader.Remove(caseToAction.CaseID, "AIP");
                }
                else
                {
                    messageReader.Remove(caseToAction.CaseID, caseToAction.Type);
                }

                messageReader.Remove(caseToAction.CaseID, "CaseTrack");
            }
            else if (action == ArchiveAction.Restore)
            {
                // The restored form's transaction status is read through its form id to decide
                // whether the entries are needed.
                FormInfo formInfo = FormInfoManager.GetFormInfo(Convert.ToString(caseToAction.FormID));

                if (formInfo.TransactionStatus == TransactionStatus.Submitted || formInfo.TransactionStatus == TransactionStatus.Unknown)
                {
                    if (caseToAction.Type == "DIP")
                    {
                        messageReader.Add(caseToAction.CaseID, "AIP");
                    }
                    else
                    {
                        messageReader.Add(caseToAction.CaseID, caseToAction.Type);
                    }

                    messageReader.Add(caseToAction.CaseID, "CaseTrack");
                }
            }
        }

        /// <summary>
        /// Returns the destination folder when the whole copy succeeds, or null after tracing any
        /// exception.
        /// </summary>
        static public string BackupStorage(string source, string destination, string backupStorageLocation)
        {
            string returnedFolder = destination;

            try
            {
                CopyTo(source, destination, backupStorageLocation);
            }
            catch (Exception ex)
            {
                Trace.Write(ex);
                returnedFolder = null;
            }

            return returnedFolder;
        }

        /// <summary>
        /// Deletes the folder and everything under it; a path that does not exist is ignored.
        /// </summary>
        static public void DeleteBackedUpStorage(string backedupStoragePath)
        {
            if (Directory.Exists(backedupStoragePath))
            {
                DirectoryInfo dir = new DirectoryInfo(backedupStoragePath);
                dir.Delete(true);
            }
        }

        /// <summary>
        /// Copies a folder tree recursively. Any folder whose name contains the backup folder's
        /// name is skipped, including older timestamped backups, so a backup never contains another
        /// backup.
        /// </summary>
        static private void CopyTo(string source, string destination, string backupStorageLocation)
        {
            DirectoryInfo sourceDir = new DirectoryInfo(source);

            // The check is made on the source folder at every level, so a matching subfolder is
            // skipped together with all its contents.
            if (sourceDir.Name.Contains(Path.GetFileName(backupStorageLocation)) == false)
            {
                DirectoryInfo destinationDir = new DirectoryInfo(destination);
                if (!destinationDir.Exists)
                {
                    destinationDir.Create();
                }

                FileInfo[] files = sourceDir.GetFiles();
                foreach (FileInfo file in files)
                {
                    // Files are copied without overwrite, which works because each run writes into
                    // a new timestamped folder.
                    file.CopyTo(destination + @"\" + file.Name);
                }

                DirectoryInfo[] directories = sourceDir.GetDirectories();
                foreach (DirectoryInfo directory in directories)
                {
                    CopyTo(directory.FullName, destination + @"\" + directory.Name, backupStorageLocation);
                }
            }
        }

        /// <summary>
        /// Writes an audit entry whose application number comes from the reference data's
        /// auditing/noAppNumber value. The entry is written only when a user id is given and the
        /// type, owner, target and status are all non-empty.
        /// </summary>
        static public void WriteAuditEntry(string strUserId,
                                        string strAuditEventType,
                                        string strAuditEventOwner,
                                        string strAuditEventTarget,
                                        string strAuditEventStatus,
                                        string strDescription,
                                        bool bSuccess)
        {
            // The DIP target is recorded as AIP, which is done here before the validation check.
            if (strAuditEventTarget == "DIP")
            {
                strAuditEventTarget = "AIP";
            }

            if ((strUserId != null) && (strAuditEventType != null && strAuditEventType != string.Empty) && (strAuditEventOwner != null && strAuditEventOwner != string.Empty) && (strAuditEventTarget != null && strAuditEventTarget != string.Empty) && (strAuditEventStatus != null && strAuditEventStatus != string.Empty))
            {
                AuditEvent evnt = new AuditEvent(strUserId,
                                                                    AuditEnumBuilder.GetEnumValue(strAuditEventType, Audit.AETYPES_ENUM),
                                                                    AuditEnumBuilder.GetEnumValue(Audit.AELOCATION_CLIENT, Audit.AELOCATION_ENUM),
                                                                    AuditEnumBuilder.GetEnumValue(strAuditEventOwner, Audit.AEOWNER_ENUM),
                                                                    AuditEnumBuilder.GetEnumValue(strAuditEventTarget, Audit.AETARGET_ENUM),
                                                                    AuditEnumBuilder.GetEnumValue(strAuditEventStatus, Audit.AESTATUS_ENUM),
                                                                    bSuccess,
                                                                    XmlUtils.GetInnerText(ReferenceDataManager.ReferenceData, "auditing/noAppNumber"),
                                                                    strDescription);
                if (evnt != null)
                {
                    AuditWriter.WriteEntry(evnt);
                }
            }
        }

        /// <summary>
        /// The same as the overload above, but with an explicit application number. Here the
        /// DIP-to-AIP mapping happens after the validation, which gives the same result because DIP
        /// is non-empty.
        /// </summary>
        static public void WriteAuditEntry(string strUserId,
                                        string strAuditEventType,
                                        string strAuditEventOwner,
                                        string strAuditEventTarget,
                                        string strAuditEventStatus,
                                        string strDescription,
                                        string strAppNumber,
                                        bool bSuccess)
        {
            if ((strUserId != null) && (strAuditEventType != null && strAuditEventType != string.Empty) && (strAuditEventOwner != null && strAuditEventOwner != string.Empty) && (strAuditEventTarget != null && strAuditEventTarget != string.Empty) && (strAuditEventStatus != null && strAuditEventStatus != string.Empty))
            {
                if(strAuditEventTarget == "DIP")
                {
                    strAuditEventTarget = "AIP";
                }

                AuditEvent evnt = new AuditEvent(strUserId,
                                                                    AuditEnumBuilder.GetEnumValue(strAuditEventType, Audit.AETYPES_ENUM),
                                                                    AuditEnumBuilder.GetEnumValue(Audit.AELOCATION_CLIENT, Audit.AELOCATION_ENUM),
                                                                    AuditEnumBuilder.GetEnumValue(strAuditEventOwner, Audit.AEOWNER_ENUM),
                                                                    AuditEnumBuilder.GetEnumValue(strAuditEventTarget, Audit.AETARGET_ENUM),
                                                                    AuditEnumBuilder.GetEnumValue(strAuditEventStatus, Audit.AESTATUS_ENUM),
                                                                    bSuccess,
                                                                    strAppNumber,
                                                                    strDescription);
                if (evnt != null)
                {
                    AuditWriter.WriteEntry(evnt);
                }
            }
        }

        #region Properties

        /// <summary>
        /// Set by the static SubmitForms bridge, since the tracker constructor does not take a
        /// reader. The archive constructor sets the backing field directly.
        /// </summary>
        public MessageReader MessageReader
        {
            get { return this.messageReader; }
            set { this.messageReader = value; }
        }
        #endregion
        #region

        static public bool isValidFormVersion(int formID)
        {
            using (XmlReadLock readLock = SearchIndex.Instance.Read())
            {
                string xmlModifiedInVersion = string.Empty;
                
                XmlNode modifiedIn = readLock.Data.SelectSingleNode("/index/document[formID='" + formID.ToString() + "']/modifiedInVersion");
                if (modifiedIn != null)
                {
                    xmlModifiedInVersion = modifiedIn.InnerText;
                }

                Version docModifiedInVersionAsVersion = new Version(xmlModifiedInVersion);
                Version briterioVersion = SystemOptions.ProductVersion;

                if (docModifiedInVersionAsVersion < briterioVersion)
                {
                    // this form may need migrating
                    return false;
                }
            }

            // no known versioning issues
            return true;
        }

        /// <summary>
        /// Returns true when the running product version is at least the given one; "2.0" against a
        /// product version of "2.1" gives true.
        /// </summary>
        static public bool NoLongerUnsupportedVersion(string version)
        {
            Version docModifiedInVersionAsVersion = new Version(version);
            Version briterioVersion = SystemOptions.ProductVersion;

            return briterioVersion >= docModifiedInVersionAsVersion;
        }

        /// <summary>
        /// Defaults to Residential, including when no document has this form id. KFI documents are
        /// checked for their buy-to-let flag; any other type is mapped through FormTypeUtils.
        /// </summary>
        [Obsolete( "Obtain Case object and use its FormIllustration property" )]
        static public IllustrationType GetFormIllustrationType(string formID)
        {
            IllustrationType illustrationType = IllustrationType.Residential;

            using (XmlReadLock readLock = SearchIndex.Instance.Read())
            {
                XmlNode docNode = readLock.Data.SelectSingleNode(string.Format("/index/document[formID='{0}']", formID));
                if (docNode != null)
                {
                    XmlNode typeNode = docNode.SelectSingleNode("type");
                    string formType = typeNode.InnerText;

                    if (typeNode != null && !string.IsNullOrEmpty(formType))
                    {
                        if (typeNode.InnerText == "KFI")
                        {
                            illustrationType = GetKfiIllustrationType(docNode);
                        }
                        else
                        {
                            illustrationType = FormTypeUtils.IllustrationTypeFromFormType(typeNode.InnerText);
                        }
                    }
                }
            }

            return illustrationType;
        }

        /// <summary>
        /// Only the exact lower-case text "true" marks a KFI as buy-to-let.
        /// </summary>
        static private IllustrationType GetKfiIllustrationType(XmlNode caseNode)
        {
            if (caseNode.SelectSingleNode("isBuyToLetKFI[text() = 'true']") != null)
            {
                return IllustrationType.BuyToLet;
            }

            return IllustrationType.Residential;
        }

        #endregion
        #region

        /// <summary>
        /// elementName is used as an XPath relative to rootNode. The first match has its text
        /// overwritten; with no match, a new element is appended as the last child.
        /// </summary>
        public static void InsertOrUpdateXmlElement(XmlNode rootNode, string elementName, string elementValue)
        {
            XmlNode elementNode = rootNode.SelectSingleNode(elementName);

            if (elementNode == null)
            {
                XmlElement element = rootNode.OwnerDocument.CreateElement(elementName);
                
                element.InnerText = elementValue;
                rootNode.AppendChild(element);
            }
            else
            {
                elementNode.InnerText = elementValue;
            }
        }

        #endregion
    }
}
