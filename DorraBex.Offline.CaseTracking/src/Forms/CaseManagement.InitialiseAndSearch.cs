/*
 * Sets up the case management window and runs its case searches over the current and archived
 * application lists. The constructor wires two metadata repositories, then Initialise loads status
 * texts from reference data, fills the filter combo boxes and runs a first search into the
 * current-cases grid. Search and PerformSearch read the filter controls into FilterOptions and
 * fetch rows from the repository that matches the active grid. They sort the rows and, when no
 * filter is set, move each parent's KFIs beneath it before DisplayResults binds them, building the
 * grid's column style on first use. StartServices and StopServices attach and detach the message,
 * offer and storage handlers as a pair. An empty search on a Kfi type can go on to an online
 * illustration search.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;
using System.Collections.Generic;
using DorraBex.Shared.Utilities;
using DorraBex.Shared.Utilities.Enums;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.StorageProviders;
using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.Offline.TabControl;
using DorraBex.Offline.Validation;
using DorraBex.SecureMessaging;
using DorraBex.Offline.Registration;
using DorraBex.Security;
using DorraBex.Offline.Auditing;
using DorraBex.Offline.CaseTracking.DataGrids;
using DorraBex.Offline.UserData;
using DorraBex.Registration.Core;
using DorraBex.Offline.Storage.StorageIndex;
using DorraBex.Utilities.Logging;
using DorraBex.Client.Utilities;
using DorraBex.Offline.CaseTracking.CaseTracking;
using DorraBex.DataModel.Enums;

namespace DorraBex.Offline.CaseTracking.Forms
{
    /// <summary>
    /// CaseManagement form class definition.
    /// </summary>
    public partial class CaseManagement : Form, ICaseTracker
    {
        #region variables

        #region Button Tooltips

        /// <summary>
        /// Base width of the Club/Net. column; CreateGrid adds HEADER_SPACER to this value to get
        /// the column's final width.
        /// </summary>
        private int clubColumnHeaderWidth = 60;

        #endregion

        #region Module specific audit types
        private readonly string CASE_TRACK_DECISION = "CASE_TRACK_DECISION";
        private readonly string CASE_TRACK_APPLICATION = "CASE_TRACK_APPLICATION";
        private readonly string CASE_TRACK_ROUTE = "CASE_TRACK_ROUTE";
        #endregion

        private string STATUS_READY_TO_GENERATE = "Ready To Generate";

        private bool col0Asc = true;
        private bool col1Asc = true;
        private bool col2Asc = true;
        private bool col3Asc = true;
        private bool col4Asc = true;
        private bool col5Asc = true;
        private bool col6Asc = true;
        private bool col7Asc = true;

        /// <summary>
        /// Sort key and direction handed to CaseComparer on every PerformSearch; by default rows
        /// are ordered by status date, newest first.
        /// </summary>
        private SortBy sortColumn = SortBy.STATUS_DATE;
        private SortDirection sortDirection = SortDirection.Descending;

        #endregion;
        #region Constructor

        /// <summary>
        /// Order matters here: InitializeComponent creates the controls, both repositories must
        /// exist before Initialise because its first search reads through them, and Initialise runs
        /// last.
        /// </summary>
        public CaseManagement(IShowForm frame, 
            MessageReader messageReader,
            KfiOfferHandler kfiOfferHandler,
            ICaseStorage caseStorage,
            ICaseReader archiveCaseReader)
        {
            InitializeComponent();

            // The frame is cast with as, so a frame that is not a Form leaves MdiParent null and
            // the window is not an MDI child.
            MdiParent = frame as Form;

            // force creation of handle so BeginInvoke does not throw an exception at some later point
            while (!IsHandleCreated) { IntPtr handle = Handle; }

            m_messageReader = messageReader;
            m_kfiOfferHandler = kfiOfferHandler;
            _caseStorage = caseStorage;
            // Each repository wraps its own source: current cases come from caseStorage, archived
            // cases from archiveCaseReader. AppMetadataRepostiory later picks between them by the
            // visible grid.
            _currentAppsMetadataRepository = new ApplicationMetadataRepository(caseStorage);
            _archiveAppsMetadataRepository = new ApplicationMetadataRepository(archiveCaseReader);
           
            // Only the current-cases repository is observed. Its offer changes are re-raised as
            // this form's KfiOffersChanged. These two handlers stay attached for the form's
            // lifetime, unlike the ones StartServices adds.
            _currentAppsMetadataRepository.KfiOffersChanged += CurrentAppsKfiOffersChanged;
            _currentAppsMetadataRepository.MetadataRefreshed += CurrentAppsMetadataRefreshed;

            Initialise();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Attaches the incoming-message, offer and storage handlers. C# events keep duplicate
        /// subscriptions, so each call must be paired one-for-one with StopServices. The message
        /// reader and offer handler may be null and are then skipped, but _caseStorage is used
        /// without a check, so it must be non-null.
        /// </summary>
        public void StartServices()
        {
            Trace.WriteLine("CaseManagement message receiver subscribed");

            if (m_messageReader != null)
            {
                m_messageReader.FormSubmissionMessageReceived += messageReader_FormSubmissionMessageReceived;
                m_messageReader.CasetrackApplicationMessageReceived += CasetrackApplicationResponseReceived;
                m_messageReader.CasetrackRouteMessageReceived += CasetrackRouteResponseReceived;
                m_messageReader.CaseTrackMessageFailed += messageReader_CaseTrackMessageFailed;
            }

            if (m_kfiOfferHandler != null)
            {
                m_kfiOfferHandler.KfiOfferMessageReceived += KfiOfferMessageReceived;
            }
            
            _caseStorage.CaseStorageChanged += CaseStorageChanged;
        }

        /// <summary>
        /// Removes exactly the handlers StartServices added. Removing a handler that was never
        /// added leaves a C# event unchanged, so calling this before StartServices does nothing.
        /// </summary>
        public void StopServices()
        {
            Trace.WriteLine("CaseManagement message receiver unsubscribed");

            if (m_messageReader != null)
            {
                m_messageReader.FormSubmissionMessageReceived -= messageReader_FormSubmissionMessageReceived;
                m_messageReader.CasetrackApplicationMessageReceived -= CasetrackApplicationResponseReceived;
                m_messageReader.CasetrackRouteMessageReceived -= CasetrackRouteResponseReceived;
                m_messageReader.CaseTrackMessageFailed -= messageReader_CaseTrackMessageFailed;
            }

            if (m_kfiOfferHandler != null)
            {
                m_kfiOfferHandler.KfiOfferMessageReceived -= KfiOfferMessageReceived;
            }
            
            _caseStorage.CaseStorageChanged -= CaseStorageChanged;
        }

        #endregion

        #region Helpers
        
        /// <summary>
        /// Runs once from the constructor. SelectSingleNode returns null for a missing node, so
        /// reference data that lacks any of the status entries read below makes the InnerText
        /// access throw, and the form fails to construct.
        /// </summary>
        private void Initialise()
        {
            WindowState = FormWindowState.Maximized;

            storageManager = new StorageManager();

            // user must be read here, before InitialiseDisplay and the archive path below, because
            // both dereference it.
            user = UserManager.ObsoleteCurrentUser;
            referenceData = ReferenceDataManager.ReferenceData;

            // data is the current-cases list. The first PerformSearch fills it, CreateGrid binds
            // it to dataGrid, and PerformOnlineKFISearch checks its Count.
            data = new ArrayList();

            //To minimise number of e4x calls try to get some constants here.
            TRANS_STATUS_ERROR = referenceData.SelectSingleNode("caseTracking/transactionStatuses/transactionStatus[@ixvelor_id='3']").InnerText;
            STATUS_PARTIALLY_COMPLETE = referenceData.SelectSingleNode("caseTracking/summaryStatuses/summaryStatus[@ixvelor_id='0']").InnerText;
            STATUS_COMPLETE = referenceData.SelectSingleNode("caseTracking/summaryStatuses/summaryStatus[@ixvelor_id='1']").InnerText;
            STATUS_READY_TO_SUBMIT = referenceData.SelectSingleNode("caseTracking/summaryStatuses/summaryStatus[@ixvelor_id='2']").InnerText;
            STATUS_READY_TO_CASE_TRACK = referenceData.SelectSingleNode("caseTracking/summaryStatuses/summaryStatus[@ixvelor_id='3']").InnerText;
            STATUS_OFFER_AVAILABLE = referenceData.SelectSingleNode("caseTracking/summaryStatuses/summaryStatus[@ixvelor_id='5']").InnerText;

            // Set the Archive PDFs location to the current users hashed key folder
            m_UsersHashedKey = storageManager.GetSafeHashedKey(user.RALDAROUserID.ToLower());
            m_CurrentKfiPdfLocation = StorageLocator.PDFsFolder;
            // The user ID is lowercased before hashing, so the same folder is reached however the
            // ID is cased. The path is DataFolder, then the hashed key, then the archive folder
            // name, then PDFs.
            m_ArchivePdfLocation = $"{StorageLocator.DataFolder}\\{m_UsersHashedKey}\\{StorageManager.ARCHIVE_FOLDER_NAME}\\PDFs";

            // hide / disable functionality for: Case Track button, End User channel and CTCA user
            InitialiseDisplay();
            // The combo boxes must be filled before the search below because GetFilterOptions
            // reads their selections. Each is left on its [Any] or blank entry, so the first
            // search applies no type, status or intermediary filter.
            InitialiseComboboxes();
            // Old decision certificates are cleaned before the first search runs.
            CaseManager.CleanOldDIPDecisionPDFs(StorageLocator.DecisionCertificates, SearchIndex.Instance);

            // The first search passes false for the online fallback, so no online search message
            // box can appear while the form is still being built.
            PerformSearch(false, dataGrid, data, true);
        }

        // Hide / disable functionality for End User channel and CTCA user
        private void InitialiseDisplay()
        {
            // A CTCA user must be an Administrator here or the cast throws. DisplayResults applies
            // the same rule after each search that finds rows.
            if ((user.usrRole == UserRole.CTCAUser) && (!((Administrator)user).AllowCaseTracking))
            {
                // CT user is not allowed to case track
                btnCaseTrack.Enabled = false;
            }

            // Whether the BTL view button is visible is decided once, at construction, from the
            // system option.
            btnViewBtl.Visible = SystemOptions.IsBtlDipEnabled;
            caseManagementTabControl.SelectedTab = tabCurrentCases;

            // The tooltip starts inactive with a 500 ms delay. The row and column trackers start
            // at -1, which matches no valid grid index.
            toolTip = new ToolTip();
            toolTip.InitialDelay = 500;
            toolTip.Active = false;

            toolTipColumnTracker = -1;
            toolTipRowTracker = -1;
        }

        /// <summary>
        /// Fills the type, status and intermediary filters. The first entry of each is the choice
        /// that GetFilterOptions treats as no filter: [Any] for type and status, and a blank item
        /// with an empty value for the intermediary.
        /// </summary>
        private void InitialiseComboboxes()
        {
            IFormIllustration[] formIllustrations = FormIllustrationUtils.GetActiveFormIllustrations();
            ArrayList typeList = new ArrayList();

            typeList.Add(new ListItem("[Any]", "[Any]"));

            foreach (IFormIllustration fi in formIllustrations)
            {
                // Each value is the illustration's token. GetFilterOptions turns the token back
                // into a form illustration, and PerformOnlineKFISearch tests it for the Kfi
                // prefix.
                typeList.Add(new ListItem(fi.CaseTrackingDisplayText, fi.GetToken()));
            }

            // Because the combo is bound through DataSource, SelectedItem is the ListItem itself,
            // which GetFilterOptions and PerformOnlineKFISearch cast back.
            cmbType.DataSource = typeList;
            cmbType.DisplayMember = "Text";
            cmbType.ValueMember = "Value";
            cmbType.SelectedIndex = 0;

            //Load up the valid statuses
            cmbStatus.Items.Add("[Any]");
            // Status entries are plain display strings, not ListItems. GetFilterOptions later maps
            // the chosen text back to its numeric attribute.
            foreach (XmlNode status in referenceData.SelectNodes("caseTracking/summaryStatuses/summaryStatus"))
            {
                cmbStatus.Items.Add(status.InnerText);
            }
            cmbStatus.SelectedIndex = 0;

            //Get the logged in User.
            IRegistrationService registrationService = RegistrationManager.RegistrationService;
            // The as cast yields null when the registration info is not an AdministratorInfo, and
            // then only the blank entry is listed.
            AdministratorInfo theUser = registrationService.GetUserInformation() as AdministratorInfo;

            //Load the Intermediary and Superiors of the user.
            cmbRALDAROUserID.Items.Add(new ListItem("", ""));
            if (theUser != null)
            {
                // The user appears in the list only when the info is an IntermediaryInfo, using
                // its RegistrationID. IDs are stored as strings and parsed back with
                // Int32.TryParse when filtering.
                if (typeof(IntermediaryInfo).IsAssignableFrom(theUser.GetType()))
                {
                    cmbRALDAROUserID.Items.Add(new ListItem(
                        $"{theUser.Forename} {theUser.Surname}",
                        Convert.ToString(((IntermediaryInfo) theUser).RegistrationID)));
                }

                foreach (SuperiorUser superior in theUser.Superiors)
                {
                    // Superiors with a RegistrationID of zero or less are left out, so every
                    // listed value parses to a positive ID.
                    if (superior.RegistrationID <= 0) continue;
                    cmbRALDAROUserID.Items.Add(new ListItem(
                        string.Format("{0} {1}", superior.Forename, superior.Surname),
                        Convert.ToString(superior.RegistrationID)));
                }
            }
        }

        /// <summary>
        /// Returns true as soon as any current case, not an archived one, has offers available for
        /// download. An empty repository gives false.
        /// </summary>
        public bool AreOffersAvailable()
        {
            return _currentAppsMetadataRepository.GetApplicationMetadata()
                .Any(@case => @case.ContainsOffersAvailableForDownload);
        }

        protected virtual void OnKfiOffersChanged(EventArgs e)
        {
            // The handler is copied to a local first so that a subscriber removed on another
            // thread between the check and the call cannot cause a null invocation.
            var handler = KfiOffersChanged;
            handler?.Invoke(this, e);
        }

        /// <summary>
        /// Attaches the offer to the case that GetCaseForOffer finds. An unmatched application
        /// number is only logged, and the offer is not stored anywhere.
        /// </summary>
        private void AddNewOnlineOffer(int applicationNumber, long docRef, string kfiRef, string timeStamp)
        {
            var caseToUpdate = GetCaseForOffer(applicationNumber);
            if (caseToUpdate != null)
            {
                var offer = new OnlineOffer(applicationNumber, docRef, kfiRef, timeStamp);
                caseToUpdate.AddOrUpdateOnlineOffer(offer);
            }
            else
            {
                Logging.Log.Error("AddNewOnlineOffer(): No case found for offer with application number: " + applicationNumber);
            }
        }

        private Case GetCaseForOffer(int applicationNumber)
        {
            var cases = _currentAppsMetadataRepository.GetApplicationMetadataByAppNum(applicationNumber);
            // Only Faf and ProductTransfer cases can receive offers. If several qualify, the first
            // in the repository's order wins, and a case of any other form type with the same
            // number is ignored.
            return cases.FirstOrDefault(c => c.FormIllustration.FormType == FormType.Faf || c.FormIllustration.FormType == FormType.ProductTransfer);
        }

        /// <summary>
        /// Re-raises the repository's event with this form as the sender and empty arguments.
        /// </summary>
        private void CurrentAppsKfiOffersChanged(object sender, EventArgs e)
        {
            OnKfiOffersChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Builds the application numbers the offer handler should query from every contained case
        /// ID of each Faf or ProductTransfer case that parses as an int. For example, IDs 1234 and
        /// 1234A give only 1234. Duplicates are kept, and the metadata is read without asking for a
        /// refresh.
        /// </summary>
        private void UpdateOfferHandlerAppNumbers()
        {
            var appNums = new List<int>();
            foreach (var @case in _currentAppsMetadataRepository.GetApplicationMetadataWithoutRefresh())
            {
                if (@case.FormIllustration.FormType == FormType.Faf || @case.FormIllustration.FormType == FormType.ProductTransfer)
                {
                    foreach (var kfi in @case.GetContainedCaseIds())
                    {
                        int id;
                        if (int.TryParse(kfi, out id))
                        {
                            appNums.Add(id);
                        }
                    }
                }
            }
            if (m_kfiOfferHandler != null)
            {
                m_kfiOfferHandler.SetAppNumbersToQuery(appNums);
            }
        }
        
        /// <summary>
        /// Rebuilds gridsDataSource in place and shows it in grid. The rows come from
        /// AppMetadataRepostiory, which chooses current or archive data from CurrentGrid, not from
        /// the grid argument. The grid passed in should therefore be the one currently showing, or
        /// its list may be filled from the other repository.
        /// </summary>
        private void PerformSearch(bool performOnlineKFISearchIfApplicable, ScrolledDataGrid grid, ArrayList gridsDataSource, bool createGrid)
        {
            // show busy cursor
            Cursor.Current = Cursors.WaitCursor;

            // When the grid has no binding context, there is no currency manager to suspend or
            // resume, so both steps are skipped.
            if (grid.BindingContext != null)
            {
                //Suspend the binding to the datasource
                grid.BindingContext[gridsDataSource].SuspendBinding();
            }

            // The list is cleared and refilled rather than replaced, so the grid stays bound to
            // the same object throughout.
            gridsDataSource.Clear();

            FilterOptions filterOptions = GetFilterOptions();

            // get the items from the DB which meet the filter criteria
            var applicationMetadata = AppMetadataRepostiory.GetApplicationMetadata(filterOptions);
 
            foreach (var caseMetaData in applicationMetadata)
            {
                gridsDataSource.Add(caseMetaData);   
            }

            // sort them according to our grid order
            gridsDataSource.Sort(new CaseComparer(sortColumn, sortDirection));

            // KFIs are moved under their parents only when no filter is set. With any filter set,
            // rows keep the comparer's order and no CaseID gets a + prefix.
            if (!filterOptions.AreSet) ReorderAssociatedKFIs(gridsDataSource);

            if(grid.BindingContext != null)
            {
                //Re-synch the datasource & datagrid and repaint the datagrid
                grid.BindingContext[gridsDataSource].ResumeBinding();
                // Mono's ResumeBinding only lifts the suspension: its grid keeps the rows it had (none for the archive
                // grid, bound to its empty list first) and its list position, however the list was refilled. There
                // the grid reads the list afresh under a new binding context, its selection of the old rows cleared
                // first, as a list reset does.
                if (Type.GetType("Mono.Runtime") != null && grid.DataSource == gridsDataSource)
                {
                    // ResetSelection is a non-public instance method declared on DataGrid, so it
                    // is looked up by reflection with the NonPublic and Instance flags and invoked
                    // on grid with no arguments.
                    typeof(DataGrid).GetMethod("ResetSelection", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(grid, null);
                    grid.BindingContext = new BindingContext();
                }
            }

            // DisplayResults touches controls, so it is marshalled to the UI thread with Invoke,
            // which waits until it has finished.
            if (InvokeRequired)
            {
                Invoke(new DisplayResultsCallback(DisplayResults), new object[] { grid, gridsDataSource });
            }
            else
            {
                DisplayResults(grid, gridsDataSource);
            }

            // The online fallback runs only after the local results are displayed.
            // PerformOnlineKFISearch decides for itself whether it applies.
            if (performOnlineKFISearchIfApplicable)
            {
                PerformOnlineKFISearch();
            }
            
            // reset to default cursor
            Cursor.Current = Cursors.Default;
        }

        private IApplicationMetadataRepository AppMetadataRepostiory
        {
            // Any grid other than dataGrid, including archivedCasesGrid, reads from the archive
            // repository.
            get { return CurrentGrid != dataGrid ? _archiveAppsMetadataRepository : _currentAppsMetadataRepository; }
        }

        /// <summary>
        /// Translates the filter controls into FilterOptions. A property stays unset when its
        /// control is empty, left on its [Any] or blank entry, or holds text that cannot be parsed.
        /// </summary>
        private FilterOptions GetFilterOptions()
        {
            var filterOptions = new FilterOptions();

            DateTime fromDate = dfDateFrom.GetDate();
            DateTime toDate = dfDateTo.GetDate();

            // One pair of date pickers serves both kinds of date, and the checkboxes choose
            // whether the dates bound created dates, submitted dates, both or neither. For
            // example, a From date with only Submitted ticked sets SubmittedAfter alone, and with
            // neither box ticked the dates are ignored. DateTime.MinValue counts as no date.
            if (fromDate != DateTime.MinValue && chbxCreated.Checked)
            {
                filterOptions.CreatedAfter = fromDate;
            }
            if (fromDate != DateTime.MinValue && chbxSubmitted.Checked)
            {
                filterOptions.SubmittedAfter = fromDate;
            }

            if (toDate != DateTime.MinValue && chbxCreated.Checked)
            {
                filterOptions.CreatedBefore = toDate;
            }
            if (toDate != DateTime.MinValue && chbxSubmitted.Checked)
            {
                filterOptions.SubmittedBefore = toDate;
            }

            // The type token is turned back into a form illustration, so the filter restricts both
            // its FormType and its IllustrationType.
            ListItem selectedType = cmbType.SelectedItem as ListItem;
            if (selectedType != null && !string.IsNullOrEmpty(selectedType.Value) && "[Any]" != selectedType.Value)
            {
                IFormIllustration formIllustration = FormIllustrationFactory.GetInstanceFromToken(selectedType.Value);
                filterOptions.FormType = formIllustration.FormType;
                filterOptions.IllustrationType = formIllustration.IllustrationType;
            }
            
            ListItem selectedCntx = cmbRALDAROUserID.SelectedItem as ListItem;
            if (selectedCntx != null && !string.IsNullOrEmpty(selectedCntx.Value))
            {
                int intermediaryID = 0;
                // A value that does not parse leaves the intermediary unfiltered.
                if(Int32.TryParse(selectedCntx.Value, out intermediaryID))
                    filterOptions.Intermediary = intermediaryID;
            }

            // The route filter takes the club item's Text, while the online search takes its
            // Value.
            ListItem selectedClubNetwork = cmbClubNetwork.SelectedItem as ListItem;
            if (selectedClubNetwork != null && !string.IsNullOrEmpty(selectedClubNetwork.Text))
            {
                filterOptions.RouteName = selectedClubNetwork.Text;
            }

            // A whitespace-only surname is ignored, but a real surname is stored untrimmed, with
            // any surrounding spaces.
            if (!string.IsNullOrEmpty(tbApplicantSurname.Text.Trim()))
            {
                filterOptions.Surname = tbApplicantSurname.Text;
            }

            // A postcode control that shows only a dash counts as empty.
            if (!string.IsNullOrEmpty(postcode.ControlText) && !"-".Equals(postcode.ControlText))
            {
                filterOptions.PostCode = postcode.ControlText;
            }

            if (!string.IsNullOrEmpty(tbApplicationID.Text))
            {
                filterOptions.Reference = tbApplicationID.Text;
            }

            if (!string.IsNullOrEmpty(cmbStatus.Text) && "[Any]" != cmbStatus.Text)
            {
                int statusVal = 0;
                XmlNode statusNode = null;
                // The status is matched by display text back to its ixvelor_id attribute, which is
                // then cast to FormStatus; text with no matching node leaves the status
                // unfiltered.
                foreach (XmlNode summaryStatus in referenceData.SelectNodes("caseTracking/summaryStatuses/summaryStatus"))
                {
                    if (summaryStatus.InnerText == cmbStatus.Text && summaryStatus.Attributes != null)
                    {
                        statusNode = summaryStatus.Attributes["ixvelor_id"];
                        break;
                    }
                }
                if (statusNode != null && Int32.TryParse(statusNode.Value, out statusVal))
                {
                    filterOptions.Status = (FormStatus)statusVal;
                }
            }

            return filterOptions;
        }

        /// <summary>
        /// Results, when there are any, are shown in a modal KFIT4Results dialog owned by this
        /// form. Nothing from the online search is added to the local grid list.
        /// </summary>
        private void PerformOnlineKFISearch()
        {
            // SelectedItem is cast directly, so a type entry must be selected. The [Any] value
            // never starts with the Kfi prefix, so it never reaches the online path.
            string selectedType = ((ListItem)cmbType.SelectedItem).Value;

            // An online search is offered only when the local search returned nothing for an
            // illustration type (its token "Kfi|..."); data is the current-cases list, not the archive one.
            if (selectedType.StartsWith(FormType.Kfi + "|") && data.Count == 0)
            {
                // Do NOT start an online search when we could not find any results in the database, the network status
                // is not connected, no club or network has been entered and no search constraints have been given.
                if (!NetworkApplicationManager.IsConnected)
                {
                    BriterioMessageBox.Show("No Illustrations were found. The Illustration search can be extended to the online systems if an active internet connection is present. No internet connection has been detected at this time. To search for Illustrations online, connect to the internet and perform the search again.", "Online Illustration Search", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                else if (cmbClubNetwork.Text == string.Empty)
                {
                    BriterioMessageBox.Show("No Illustrations were found. The Illustration search can be extended to the online systems if a club or network is specified. To search for Illustrations online, choose a club or network and perform the search again.", "Online Illustration Search", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                else if (tbApplicationID.Text == "" && tbApplicantSurname.Text == "" && dfDateFrom.GetDateAsString() == "" && dfDateTo.GetDateAsString() == "")
                {
                    BriterioMessageBox.Show("No Illustrations were found. The search can be extended to the online systems if some or all of the following criteria are specified: Illustration Reference No, Surname, 'From' Date and 'To' Date. To search for Illustrations online, enter further search criteria and perform the search again.", "Online Illustration Search", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // The wait cursor is restored in the finally block even when the online call
                // throws or returns null.
                Cursor.Current = Cursors.WaitCursor;
                List<DorraBex.Offline.CaseTracking.Services.KFI.KfiSearchResult> kfiSearchResult;
                try
                {
                    var kfiSearchTerms = new DorraBex.Offline.CaseTracking.Services.KFI.KfiSearchTerms();

                    // Club / network.
                    if (cmbClubNetwork.SelectedItem != null)
                    {
                        // The selected club item's Value must be numeric, since int.Parse throws
                        // otherwise.
                        kfiSearchTerms.RouteId = int.Parse(((ListItem)cmbClubNetwork.SelectedItem).Value);
                    }

                    // other search terms
                    if (tbApplicantSurname.Text.Length > 0)
                    {
                        kfiSearchTerms.ApplicantSurname = tbApplicantSurname.Text;
                    }
                    // Dates are tested here by their string form, not against DateTime.MinValue as
                    // in GetFilterOptions.
                    if (dfDateFrom.GetDateAsString().Length > 0)
                    {
                        kfiSearchTerms.FromDate = dfDateFrom.GetDate();
                    }
                    if (dfDateTo.GetDateAsString().Length > 0)
                    {
                        kfiSearchTerms.ToDate = dfDateTo.GetDate();
                    }
                    if (tbApplicationID.Text.Length > 0)
                    {
                        kfiSearchTerms.Reference = tbApplicationID.Text;
                    }

                    // start operation to query MIAP
                    kfiSearchResult = CaseManager.OnlineKfiSearch(kfiSearchTerms);
                    // A null result ends the search with no message, unlike an empty list, which
                    // shows one below.
                    if (kfiSearchResult == null) return;
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }

                // retrieve and iterate over results
                if (kfiSearchResult.Count == 0)
                {
                    BriterioMessageBox.Show("No Illustrations matching your search criteria were found.", "Online Illustration Search Complete");
                    return;
                }

                // show results
                KFIT4Results results = new KFIT4Results(this, kfiSearchResult, user);
                // The dialog is shown modally, so this call returns only when the results dialog
                // is closed.
                results.ShowDialog(this);
            }
        }

        /// <summary>
        /// Re-runs the search on whichever tab is showing. It goes through Invoke when called off
        /// the UI thread. When maintainSelection is set, the selected rows are remembered before
        /// the list is rebuilt and reinstated afterwards, so the selection survives the refresh.
        /// </summary>
        public void Search(bool performOnlineKFISearchIfApplicable, bool maintainSelection)
        {
            ArrayList rememberedSelectedItems = new ArrayList();

            ScrolledDataGrid grid = CurrentGrid;
            // The grid's own list is rebuilt in place, so the grid must already have an ArrayList
            // as its DataSource.
            ArrayList gridsDataSource = grid.DataSource as ArrayList;

            // The online fallback applies only on the current-cases tab; on any other tab the flag
            // is forced off.
            if (caseManagementTabControl.SelectedTab != null && caseManagementTabControl.SelectedTab.Name != tabCurrentCases.Name)
            {
                performOnlineKFISearchIfApplicable = false;
            }
            
            if (maintainSelection)
            {
                rememberedSelectedItems = RememberSelectedItems(maintainSelection);
            }

            if (InvokeRequired)
            {
                // createGrid is passed as false here; the call from Initialise passes true.
                Invoke(new UpdateUICallback(PerformSearch), new object[] { performOnlineKFISearchIfApplicable, grid, gridsDataSource, false });
            }
            else
            {
                PerformSearch(performOnlineKFISearchIfApplicable, grid, gridsDataSource, false);
            }

            if (maintainSelection)
            {
                if (InvokeRequired)
                {
                    Invoke(new ReinstateSelectionCallback(ReinstateSelectedItems), new object[] { rememberedSelectedItems });
                }
                else
                {
                    ReinstateSelectedItems(rememberedSelectedItems);
                }
            }

            // The selected-case property list is updated only after the selection has been
            // reinstated, so it reflects the final selection.
            UpdateSelectedCasePropertyList();
        }

        /// <summary>
        /// Helper method - creates grid
        /// </summary>
        /// <param name="grid">grid to set up</param>
        /// <param name="gridsDataSource">grid's datasource</param>
        private void CreateGrid(ScrolledDataGrid grid, ArrayList gridsDataSource)
        {
            // Create a new DataGridTableStyle object and specify the ArrayList as the table mappingName
            DataGridTableStyle myDataGridTableStyle = new DataGridTableStyle();
            // A WinForms DataGrid applies a table style to a bound list whose type name matches
            // MappingName. Setting it to ArrayList makes this style apply to the ArrayList data
            // source bound below.
            myDataGridTableStyle.MappingName = "ArrayList";
            myDataGridTableStyle.HeaderFont = new Font(grid.HeaderFont.FontFamily, grid.HeaderFont.Size, FontStyle.Bold);
            
            string colHeaderText;
            float cellWidth;

            Graphics gr = grid.CreateGraphics();

            // Every column style is given the same list that is bound to the grid further down.
            DataGridDecisionColumn dataGridDecisionColumn = new DataGridDecisionColumn(gridsDataSource);
            dataGridDecisionColumn.MappingName = "Decision";
            dataGridDecisionColumn.HeaderText = "";
            dataGridDecisionColumn.Width = 10;
            myDataGridTableStyle.GridColumnStyles.Add(dataGridDecisionColumn);

            colHeaderText = "Reference No.";   
            DataGridTextColumn dataGridTextColumn0 = new DataGridTextColumn(gridsDataSource);
            dataGridTextColumn0.MappingName = "CaseID";
            dataGridTextColumn0.HeaderText = colHeaderText;
            dataGridTextColumn0.Width = 100;
            myDataGridTableStyle.GridColumnStyles.Add(dataGridTextColumn0);

            colHeaderText = "Club/Net.";
            cellWidth = clubColumnHeaderWidth;
            DataGridClubColumn dataGridLenderColumn = new DataGridClubColumn(gridsDataSource);
            dataGridLenderColumn.MappingName = "Club";
            dataGridLenderColumn.HeaderText = colHeaderText;
            // Width is clubColumnHeaderWidth plus HEADER_SPACER, unlike the fixed pixel widths of
            // the other columns.
            dataGridLenderColumn.Width = Convert.ToInt32(cellWidth) + HEADER_SPACER;
            myDataGridTableStyle.GridColumnStyles.Add(dataGridLenderColumn);

            colHeaderText = "Name";
            DataGridTextColumn dataGridTextColumn2 = new DataGridTextColumn(gridsDataSource);
            dataGridTextColumn2.MappingName = "Applicant1DisplayName";
            dataGridTextColumn2.HeaderText = colHeaderText;
            dataGridTextColumn2.Width = 120;
            myDataGridTableStyle.GridColumnStyles.Add(dataGridTextColumn2);

            colHeaderText = "Form";
            DataGridTextColumn dataGridTextColumn3 = new DataGridTextColumn(gridsDataSource);
            dataGridTextColumn3.MappingName = "DisplayType";
            dataGridTextColumn3.HeaderText = colHeaderText;
            dataGridTextColumn3.Width = 85;
            myDataGridTableStyle.GridColumnStyles.Add(dataGridTextColumn3);

            colHeaderText = "Status";
            DataGridTextColumn dataGridTextColumn4 = new DataGridTextColumn(gridsDataSource);
            dataGridTextColumn4.MappingName = "Status";
            dataGridTextColumn4.HeaderText = colHeaderText;
            dataGridTextColumn4.Width = 105;
            myDataGridTableStyle.GridColumnStyles.Add(dataGridTextColumn4);
            
            colHeaderText = "Status Updated";
            DataGridDateColumn dataGridTextColumn5 = new DataGridDateColumn(gridsDataSource);
            dataGridTextColumn5.MappingName = "StatusDate";
            dataGridTextColumn5.HeaderText = colHeaderText;
            dataGridTextColumn5.Width = 110;
            myDataGridTableStyle.GridColumnStyles.Add(dataGridTextColumn5);
            
            colHeaderText = "Transaction Status";
            // The column is given the same reference-data text that Initialise stores in
            // TRANS_STATUS_ERROR, read here a second time.
            DataGridTransactionStatusColumn dataGridTextColumn8 = new DataGridTransactionStatusColumn(gridsDataSource, referenceData.SelectSingleNode("caseTracking/transactionStatuses/transactionStatus[@ixvelor_id='3']").InnerText);
            dataGridTextColumn8.MappingName = "TransactionStatus";
            dataGridTextColumn8.HeaderText = colHeaderText;
            dataGridTextColumn8.Width = 125;
            myDataGridTableStyle.GridColumnStyles.Add(dataGridTextColumn8);
   
            //set up attributes of datagrid
            myDataGridTableStyle.GridLineColor = SystemColors.WindowText;
            myDataGridTableStyle.BackColor = SystemColors.Window;
            myDataGridTableStyle.ForeColor = SystemColors.WindowText;
            myDataGridTableStyle.HeaderBackColor = SystemColors.Window;
            myDataGridTableStyle.HeaderForeColor = SystemColors.WindowText;
            myDataGridTableStyle.SelectionBackColor = Color.PeachPuff;
            myDataGridTableStyle.SelectionForeColor = Color.Black;
            myDataGridTableStyle.RowHeaderWidth = 11;

            // Existing styles are cleared first, so this is the only style mapped to ArrayList.
            grid.TableStyles.Clear();
            grid.TableStyles.Add(myDataGridTableStyle);
            grid.DataSource = gridsDataSource;
            grid.Refresh();

            // Grids are matched by Name to set the flag that stops DisplayResults building this
            // grid's style again, so CreateGrid runs at most once per grid.
            if (grid.Name == dataGrid.Name)
                createdGrid = true;
            else if (grid.Name == archivedCasesGrid.Name)
                createdArchiveGrid = true;
        }

        /// <summary>
        /// Helper method - displays a result set in the correct grid
        /// </summary>
        /// <param name="grid">grid to display data in</param>
        /// <param name="gridsDataSource">data to display</param>
        private void DisplayResults(ScrolledDataGrid grid, ArrayList gridsDataSource)
        {
            // Disable the export functionality
            if (EnableExport != null)
            {
                // EnableExport may have no target, hence the null check. Export is switched off
                // before every display, whether or not rows were found.
                EnableExport(false);
            }
     
            // If no results for grid then reset controls and hide grid
            if (gridsDataSource.Count == 0)
            {
                // Hide grid
                grid.Visible = false;
                // The hidden grid is still bound to the empty list, so no stale rows remain behind
                // it.
                grid.DataSource = gridsDataSource;

                // Reset results groupbox.
                if (grid.Name == archivedCasesGrid.Name)
                {
                    grpbxArchiveResults.Text = "(No results)";
                }
                else
                {
                    grpbxResults.Text = "(No results)";
                }

                // With no rows, the action buttons and Case Track are all disabled regardless of
                // the user's rights.
                EnableButtons(false);
                DisableIconButtons();

                // hide / disable functionality for: Case Track button, End User channel and CTCA user
                btnCaseTrack.Enabled = false;                
            }               
            else // results set so display
            {
                // Reset controls
                DisableIconButtons();

                // If grid not created as yet, do it now.
                if (!createdGrid && grid.Name == dataGrid.Name)
                {
                    // A grid's column style is built on its first non-empty result set, so a grid
                    // that has only ever returned no rows has no style yet.
                    CreateGrid(grid, gridsDataSource);
                }

                if (!createdArchiveGrid && grid.Name == archivedCasesGrid.Name)
                {
                    CreateGrid(grid, gridsDataSource);
                }

                // Display result count.
                if (grid.Name == archivedCasesGrid.Name)
                {
                    grpbxArchiveResults.Text = "Results: " + gridsDataSource.Count + " found";
                }
                else
                {
                    grpbxResults.Text = "Results: " + gridsDataSource.Count + " found";
                    
                    // Change the status of cases that are ready to be archived
                    var forms = CaseManager.GetCasesReadyForPeriodicArchive((ArrayList)dataGrid.DataSource);
                    // Only the current-cases grid is checked for periodic archive, and the check
                    // reads dataGrid's own list, the one just refilled when dataGrid is the grid
                    // being shown.
                    ChangeStatusToReadyForArchive(forms);
                }

                // Amend grid column widths and display.
                AutoSizeLastColumn(grid);
                grid.Visible = true;
                grid.Refresh();
                EnableButtons(false);
                
                // Only enable case track if not CT user, or CT user is allowed to CT.
                btnCaseTrack.Enabled = (user.usrRole != UserRole.CTCAUser) || ((Administrator)user).AllowCaseTracking;
            }
            // Runs after either branch, so the screen reflects the final row count, including
            // zero.
            RenderGUIBasedOnNoOfItemsOnGrid();

        }

        /// <summary>
        /// Sorts a list of cases so that the KFIs follow the parents in order
        /// </summary>
        /// <param name="caseList">The list of cases to sort</param>
        private void ReorderAssociatedKFIs(ArrayList caseList)
		{
			// The list is copied, emptied and refilled from the copy, so any item that is not a
			// Case is dropped.
			ArrayList temp = (ArrayList)(caseList.Clone());
			caseList.Clear();
			IDictionary<int, Case> kfiCases = new Dictionary<int, Case>();
			
			// Separate out the top level forms from the KFIs
			foreach (object obj in temp)
			{
				Case currentCase = obj as Case;
				if (currentCase != null)
				{
					// if it's a KFI with parents then store it for reordering later
					if (currentCase.FormIllustration.FormType.Equals(FormType.Kfi) &&
						currentCase.GetAssociatedForms().Count > 0)
					{
						// Keyed by FormID; two KFIs with the same FormID would make Add throw.
						kfiCases.Add(currentCase.FormID, currentCase);
					}
					// else if it's a a top level form, or a standalone KFI then just stick it straight on the list
					else
					{
						caseList.Add(currentCase);
					}
				}
			}
			
			// Only reorder if there were KFIs to reorder!
			if (kfiCases.Count > 0)
			{
				// caseList grows while this loop runs, and i is advanced after each insert so the
				// new KFI is never treated as a parent. Example: for [A, B] where A lists K1 and
				// K2, i=0 inserts K1 at 1 and i becomes 1, then K2 at 2 and i becomes 2, giving
				// [A, K1, K2, B]. The loop's own i++ then moves on to B.
				for (int i =0; i < caseList.Count; i++)
				{
					Case kfi;
					Case parent = (Case)caseList[i];
					ArrayList associatedForms = parent.GetKFIs();
					
					// If there is no KFI skip to the next parent
					if (associatedForms.Count == 0) continue;
					
					for (int j = 0; j < associatedForms.Count; j++)
					{
						// A parent may list a KFI that is absent from kfiCases, for example one
						// already placed under an earlier parent or one not in the result set;
						// kfi is then null and the entry is skipped.
						kfiCases.TryGetValue((int)associatedForms[j], out kfi);
						if (kfi != null)
						{
							// The + prefix marks a KFI shown under its parent. The check stops a
							// second + being added when the CaseID already carries one.
							if (kfi.CaseID.IndexOf("+") == -1)
							{
								kfi.CaseID = string.Format("+{0}",kfi.CaseID);
							}
							// Insert the KFI just after its parent
							caseList.Insert(i + 1, kfi);							
							kfiCases.Remove(kfi.FormID);

							// Skip a space to the right place in the list.
							i++;
						}
					}
				}

				// KFIs whose parents are not in the list keep a place of their own at the end.
				foreach (Case orphan in kfiCases.Values)
				{
					// Orphans are added in the dictionary's enumeration order, not the comparer's
					// sort order, and their CaseID gets no + prefix.
					caseList.Add(orphan);
				}
			}
        }

		#endregion		
	}
}
