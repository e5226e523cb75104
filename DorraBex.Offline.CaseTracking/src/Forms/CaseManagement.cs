/*
 * Holds the state of a Windows Forms case-management form that implements ICaseTracker. Its fields
 * cover the search, date-filter and result controls across current and archived tabs, two metadata
 * repositories and a case store, status label strings, and tooltip bookkeeping. It also exposes
 * two public events for subscribers.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Xml;
using System.Web;

using DorraBex.Offline.Storage;
using DorraBex.Offline.Registration;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Utilities;
using DorraBex.Offline.UserData;
using DorraBex.Offline.CaseTracking.DataGrids;
using DorraBex.Offline.Validation;
using DorraBex.Offline.CaseTracking.CaseTracking;
using DorraBex.Offline.Auditing;
using DorraBex.Offline.Storage.StorageIndex;
using DorraBex.SecureMessaging;
using DorraBex.Offline.TabControl;

namespace DorraBex.Offline.CaseTracking.Forms
{
    public partial class CaseManagement : Form, ICaseTracker
    {

        #region Variables

        /// <summary>
        /// ArrayList is non-generic, so every item read from it comes back as object and must be
        /// cast by the caller.
        /// </summary>
        ArrayList data;

        ToolTip toolTip;
        /// <summary>
        /// Together with toolTipRowTracker this is a plain int field, so both start at 0 until
        /// assigned.
        /// </summary>
        int toolTipColumnTracker;
        int toolTipRowTracker;
        StorageManager storageManager;

        /// <summary>
        /// Readonly fields like this one can be assigned only in a declaration or a constructor, so
        /// the reader and offer handler are fixed for the form's lifetime.
        /// </summary>
        private readonly MessageReader m_messageReader;
        private readonly KfiOfferHandler m_kfiOfferHandler;

        private PropertyManagement m_PropertyManagement;

        /// <summary>
        /// This flag and createdArchiveGrid are separate, so each can be set without affecting the
        /// other; both start false.
        /// </summary>
        bool createdGrid;

        bool createdArchiveGrid;

        User user;

        // For Purpose of Search ordering
        private XmlNode referenceData;

        /// <summary>
        /// Like data, this non-generic list returns object items that need casting when read.
        /// </summary>
        private ArrayList m_applicationsToSubmit;

        /// <summary>
        /// These status strings are instance fields rather than constants, so each is null until
        /// code assigns it.
        /// </summary>
        string TRANS_STATUS_ERROR;
        string STATUS_PARTIALLY_COMPLETE;
        string STATUS_COMPLETE;
        string STATUS_READY_TO_SUBMIT;
        string STATUS_READY_TO_CASE_TRACK;
        string STATUS_OFFER_AVAILABLE;

        private string m_UsersHashedKey;

        private string m_CurrentKfiPdfLocation;

        private string m_ArchivePdfLocation;

        /// <summary>
        /// The two repositories share one interface type but are separate readonly instances, so
        /// each is assigned once in the constructor and never swapped afterwards.
        /// </summary>
        private readonly IApplicationMetadataRepository _currentAppsMetadataRepository;
        private readonly IApplicationMetadataRepository _archiveAppsMetadataRepository;

        private readonly ICaseStorage _caseStorage; // added for renaming the storage file location during archiving

        private GroupBox grpbxSearch;

        private System.Windows.Forms.Label lblApplicantPostcode;

        private System.Windows.Forms.TextBox tbApplicantSurname;

        private System.Windows.Forms.Label lblApplicantSurname;

        private System.Windows.Forms.ComboBox cmbStatus;

        private System.Windows.Forms.Label lblStatus;

        private System.Windows.Forms.ComboBox cmbType;

        private System.Windows.Forms.Label lblType;

        private Label lblRALDAROUserID;

        private TextBox tbApplicationID;
        private Label lblApplicationID;

        private Button btnSearch;

        /// <summary>
        /// The explicit false matches the default a bool field would get anyway.
        /// </summary>
        bool numberEnteredInRef = false;

        private BriterioButton btnSubmit;

        private BriterioButton btnCaseTrack;

        private DorraBex.Offline.Forms.Shared.Postcode postcode;

        private BriterioButton btnDelete;

        private Label lblClub;

        private GroupBox grpbxDate;

        private Label lblDateTo;

        private Label lblDateFrom;

        private CheckBox chbxCreated;

        private CheckBox chbxSubmitted;

        private DateFields dfDateTo;

        private DateFields dfDateFrom;

        private SaveFileDialog saveFileDialog1;

        private ContextMenu mnuOneStepDetails;

        private MenuItem mnuOneStepDecCert;

        private MenuItem mnuOneStepCTDetails;

        private ComboBox cmbClubNetwork;

        private Button btnReset;

        private ErrorProvider errorProvider;

        private SupportTelephoneNumber supportTelephoneNumber1;

        /// <summary>
        /// This starts null and holds nothing until something assigns a container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private BriterioTabControl caseManagementTabControl;
        private BriterioTabPageControl _briterioTabSharedControlsPage1;
        private BriterioTabPageControl tabCurrentCases;
        private BriterioTabPageControl tabArchivedCases;
        private GroupBox grpbxResults;
        private Panel pnlIcons;
        private Button btnViewBtl;
        private Button btnPrint;
        private Button btnKFI;
        private Button btnEdit;
        private Button btnDetails;
        private Label lblNoResults;
        private ComboBox cmbRALDAROUserID;
        private BriterioButton btnClose;
        private ProgressBar pBarCaseTrackRequests;
        private ProgressBar pBarCaseTrackUnderwriter;
        private GroupBox grpbxArchiveResults;
        private ScrolledDataGrid dataGrid;
        private Button btnArchiveOrRestore;
        private Button btnPrepopulate;
        private ScrolledDataGrid archivedCasesGrid;
        private RemoteServices.FormSubmission.FormSubmissionService _formSubmissionService;
        /// <summary>
        /// A System.Windows.Input.ICommand from the WPF input namespace, held here by a Windows
        /// Forms form.
        /// </summary>
        private System.Windows.Input.ICommand _currentPrintCommand;

        #endregion

        #region Events

        /// <summary>
        /// This field-like event is null while it has no handlers, so code that raises it must
        /// check for null first.
        /// </summary>
        public event EnableExportEvent EnableExport;

        /// <summary>
        /// This uses the standard EventHandler signature of a sender and EventArgs, and is likewise
        /// null with no subscribers.
        /// </summary>
        public event EventHandler KfiOffersChanged;

        #endregion

    }
}
