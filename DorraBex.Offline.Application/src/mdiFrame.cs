/*
 * Main window of a Windows Forms MDI application. It hosts the login page, the case tracker and
 * the illustration forms as MDI children, builds its menu from definitions, and drives a session
 * from login to logout. Main runs startup checks, installs exception handlers and holds a named
 * mutex so only one instance runs, then runs the frame; the constructor configures services,
 * network status and timers and starts from a logged-out state. LoginState(true) may run the
 * application updater and then reaches the task controller's logon tasks unless a restart is
 * requested; when the task dialog hides, TaskDialogVisibleChanged starts timers, message polling,
 * the case manager and the menus. The m_bDontSaveForm flag is shared between the save menu items
 * and theForm_Closing so a form saved just before closing is not offered a second save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using com.ixveLor.ServiceModel.Protocols;
using com.ixveLor.Tasks;
using DorraBex.Offline.Application.MenuTasks;
using DorraBex.Offline.Auditing;
using DorraBex.Offline.CaseTracking;
using DorraBex.Offline.CaseTracking.Decisions;
using DorraBex.Offline.Forms.AIP;
using DorraBex.Offline.Forms.BTLFAF;
using DorraBex.Offline.Forms.FAF;
using DorraBex.Offline.Forms.KFI;
using DorraBex.Offline.Forms.Registration;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.Exceptions;
using DorraBex.Offline.Forms.Shared.Popup;
using DorraBex.Offline.Registration;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.Offline.Storage.FormIllustration.Types;
using DorraBex.Offline.Storage.StorageIndex;
using DorraBex.Offline.Storage.StorageProviders;
using DorraBex.Offline.SystemProfiling;
using DorraBex.Products;
using DorraBex.Security;
using DorraBex.Security.Authentication.Offline;
using DorraBex.Security.Configuration;
using DorraBex.Security.Credentials;
using DorraBex.SecureMessaging;
using DorraBex.Shared.Encryption;
using DorraBex.Shared.Utilities;
using DorraBex.Shared.Utilities.Enums;
using DorraBex.DataModel.Enums;
using DorraBex.RemoteServices;
using DorraBex.Utilities.Events;
using DorraBex.Utilities.ServiceLocation;
using DorraBex.Views;
using DorraBex.Utilities.Logging;
using System.Linq;
using System.IO;
using DorraBex.Utilities.Exceptions;
using DorraBex.Shared.Utilities.DataModel;
using DorraBex.Components;
using DorraBex.Components.Core;
using DorraBex.DataModel;
using DorraBex.Offline.CaseTracking.Forms;
using DorraBex.ViewModels;
using DorraBex.Registration.Core;
using DorraBex.Framework.Services;
using DorraBex.Framework.Debug;

namespace DorraBex.Offline.Application
{
    /// <summary>
    /// MenuBuilder and the task classes receive this frame as their target, and reach it through
    /// these three interfaces to open forms, return to the main menu and rewrite the menu.
    /// </summary>
    public class mdiFrame : Form, IShowForm, IGoToMainMenu, IMenuForm
    {
        /// <summary>
        /// The order of steps matters: event subscriptions and the service locator must be in place
        /// before anything publishes or resolves, and the designer controls must exist before their
        /// text or visibility is set.
        /// </summary>
        public mdiFrame()
        {
            // Forms opened anywhere publish FormOpeningEvent and FormClosingEvent; subscribing
            // here, before any form can open, lets this frame adopt each one as an MDI child and
            // return to the case tracker when it closes.
            DorraBex.Views.App.Initialise();
            SystemOptions.ApplicationEvents.Subscribe<FormOpeningEvent>(HandleFormOpeningEvent);
            SystemOptions.ApplicationEvents.Subscribe<FormClosingEvent>(HandleFormClosingEvent);

            // Creates every designer control, so it has to run before sbpVersion, mnuDebug and
            // mnuContextualInfo are touched below.
            InitializeComponent();
            // Runs after InitializeComponent so the task dialog copies the icon that the designer
            // has just loaded from resources.
            InitializeTaskProgress();
            InitializeSecurity();
            ComponentUpdateManager.Initialise();

            sbpVersion.Text = $"v {SystemOptions.ProductVersion}";

            // Registers the default services before the network services start, and before
            // LoginState(false) below tears them down and registers them again.
            ConfigureServiceLocator();

            InitializeNetworkServices();

            try
            {
                System.Console.WriteLine("Starting...");
                if (SystemOptions.ShowDebugMenu)
                {
                    mnuDebug.Visible = true;
                    // The designer puts Debug at index 0; with only Debug and File in the menu at
                    // this point the count is 2, so Debug moves to index 1, after File.
                    mnuDebug.Index = Menu.MenuItems.Count - 1;

                    mnuContextualInfo.Checked = SystemOptions.ShowControlNamesInContextualInformation;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("ERROR : " + exc.Message, exc.ToString());
                Logging.Log.Error(exc.Message, exc);
            }

            Logging.Log.Info("Smart Client: Finished Initializer");
            // The main menu is built first and Export and Close are then disabled, because no form
            // or case manager is open yet.
            MenuBuilder.Instance.BuildMenuButtons(this, MenuBuilder.MenuType.MainMenu);
            EnableExport(false);
            EnableClose(false);

            CleanUpOldResources();

            try
            {
                // Without reference data the constructor returns early: the menus are disabled and
                // storage, the logged-out state and the timers are never set up, although the
                // frame itself still opens. If the check throws, a message is shown and
                // construction carries on.
                if (!ReferenceDataManager.LoadedRefData)
                {
                    Logging.Log.Error("Reference data file not found");
                    BriterioMessageBox.Show("Warning: A file required by this application was not found, contact BRITERIO support for help",
                        "DorraBex Online Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DisableAllMenus();
                    return;
                }
            }
            catch (Exception ex)
            {
                BriterioMessageBox.Show("Error." + ex.Message);
            }

            storage = new StorageManager();

            // Starting from the logged-out path clears any user context, closes any children and
            // re-registers the default services, so a login always begins from the same state.
            LoginState(false);
            // The audit enumerations come from configuration data held by the StorageManager
            // created just above, so this call must follow it.
            AuditEnumBuilder.BuildEnumerations(storage.GetConfigData(StorageManager.AUDITING_ENUMS_KEY));
            // With the debug option to disable timers set, the timeout events are never hooked up,
            // so neither timeout handler runs during that session.
            if (!SystemOptions.DebugLoginDisableTimers)
            {
                InitApplicationTimers();
            }

            // Cached so that CallProcessMnemonic can call the non-public ProcessMnemonic on other
            // controls; if the lookup finds nothing, the field stays null and mnemonics are simply
            // not forwarded.
            processMnemonicMethod = typeof(Control).GetMethod("ProcessMnemonic", BindingFlags.Instance | BindingFlags.NonPublic);

            // Without a debug login the main menu is shown at once; with one, OnLoad performs the
            // login instead once the window has loaded.
            DebugLogin devLogin = new DebugLogin();
            if (!(devLogin.CanLogin()))
            {
                new ShowMainMenuTask().Execute(this, new EventArgs());
            }

            // Each move of the frame is republished on the application event bus so that
            // subscribers can follow the window.
            this.LocationChanged += delegate (object e, EventArgs o)
            {
                SystemOptions.ApplicationEvents.Publish(new WindowLocationChangedEvent());
            };
        }

        /// <summary>
        /// Load is raised after the window handle exists, which the Invoke calls made during the
        /// login and update sequence need.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            DebugLogin devLogin = new DebugLogin();
            if (devLogin.CanLogin())
            {
                // LoginState(true) right after the debug login takes the normal login path: search
                // indexes, audit entry, then the updater or the logon tasks.
                devLogin.Login();
                LoginState(true);

                // After a debug login, the main menu is shown each time the task runner reaches
                // Idle. The state change can come from another thread, so it is marshalled
                // with Invoke.
                taskController.TaskRunner.StateChanged += delegate (object sender, EventArgs args)
                                                          {
                                                              if (((TaskRunner)sender).State == TaskRunnerState.Idle)
                                                              {
                                                                  if (InvokeRequired)
                                                                  {
                                                                      Invoke(new MethodInvoker(GoToMainMenu));
                                                                      return;
                                                                  }

                                                                  GoToMainMenu();
                                                              }
                                                          };
            }
        }

        /// <summary>
        /// Also called from SetLoggedOutState after ServiceLocator.TearDown, so every registration
        /// made here is restored after each logout; registrations made only at login, such as the
        /// search indexes, are not.
        /// </summary>
        public static void ConfigureServiceLocator()
        {
            ServiceLocator.Instance.Register<DorraBex.Offline.Registration.IRegistrationService>(new DorraBex.Offline.Registration.RegistrationService());
            ServiceLocator.Instance.Register<IDataModelConfiguration>(DataModelConfiguration.Instance);
            ServiceLocator.Instance.Register<IReferenceDataManager>(ReferenceDataManager.GetReferenceDataManager());

            ServiceLocator.Instance.Register<IModalDialogService>(new ModalDialogService());
            // Besides the default modal dialog service, a second one is registered under the name
            // "noInteraction", so callers that resolve by that name get ModalDialogNullService.
            ServiceLocator.Instance.Register<IModalDialogService>("noInteraction", new ModalDialogNullService());

            ServiceLocator
                .Instance
                .Register<DorraBex.DataModel.BusinessLogic.IHowManyBtlsValidator>(
                new DorraBex.DataModel.BusinessLogic.HowManyBtlsValidator());

            ServiceLocator
                .Instance
                .Register<DorraBex.ViewModels.Services.IHowManyBtlsWarningDialogService>(
                new DorraBex.ViewModels.Services.HowManyBtlsWarningDialogService());

            ServiceLocator
                .Instance
                .Register<DorraBex.Framework.Services.IDateTimeService>(
                new DorraBex.Framework.Services.DateTimeService());

            // These two calls run after all of the registrations above, so anything they resolve
            // from the locator is already available.
            ProductConfig.ConfigureProductManager();
            RemoteServices.RemoteServices.InitialiseMockServices();
        }
        #region Initializers

        /// <summary>
        /// The task dialog's VisibleChanged event is what hands control from the logon tasks to
        /// TaskDialogVisibleChanged, so it is wired as soon as the controller is created.
        /// </summary>
        private void InitializeTaskProgress()
        {
            taskController = new TaskController();
            taskController.TaskDialog.VisibleChanged += new EventHandler(TaskDialogVisibleChanged);
            taskController.TaskDialog.Icon = Icon;
            taskController.TaskDialog.BackColor = SystemColors.Window;
        }

        private void InitializeSecurity()
        {
            // Offline security data is kept under the user folder that storage also uses.
            SecurityConfiguration.BaseOfflineDataPath = StorageLocator.UserFolder;
        }

        /// <summary>
        /// Only the change to hidden does anything: that marks the end of the logon tasks that
        /// RunLogonTasks started, and the rest of the post-login setup follows in this order.
        /// </summary>
        private void TaskDialogVisibleChanged(object sender, EventArgs e)
        {
            if (!taskController.TaskDialog.Visible)
            {
                StartApplicationTimers();

                // Initialise SecureMessaging processor
                if (NetworkApplicationManager.IsConnected)
                {
                    // The offer handler and processor are only created while connected; otherwise
                    // m_kfiOfferHandler stays as it was, which may be null, and CreateCaseManager
                    // passes that value on.
                    m_kfiOfferHandler = new KfiOfferHandler();

                    processor = new Processor(m_kfiOfferHandler);

                    processor.Start();
                }

                // The reader is initialised before the case manager is built, because
                // CreateCaseManager hands m_messageReader to CaseManagement.
                MessageReader.Initialise();

                m_messageReader = MessageReader.Instance;

                m_messageReader.UpdateStatusText += delegate (string message) { SetStatusBarText(message); };

                m_messageReader.PollForMessages();

                // A case manager that survived from earlier is refreshed with a search; a missing
                // or disposed one is rebuilt, and its search indexes come from the registrations
                // made in SetLoggedInState.
                if (caseManager == null || caseManager.IsDisposed)
                {
                    CreateCaseManager();
                }
                else
                {
                    caseManager.Search(false, false);
                }

                // The search index is checked out with a write lock for the decision update, and
                // the using block releases the lock even if the update throws.
                using (XmlWriteLock writeLock = SearchIndex.Instance.CheckOut(true))
                {
                    DecisionUpdater decisionUpdater = new DecisionUpdater(writeLock.Data);

                    decisionUpdater.UpdateByUser(UserContext.CurrentUsername);
                }

                CaseTracking.Decisions.Forms.UnreadDecisionDetails.ShowUnreadDecisions();

                SystemProfiler.Instance.CollectAndUpload();

                // Called directly so that the status bar shows or removes the loan-offer text for
                // the case manager that was just created or refreshed.
                KFIOfferStateChanged(this, new EventArgs());

                EnableMenus();

                // When the login page has no help file yet, it takes the first constituent file of
                // the shared help component, if that component is in the cache.
                if (HomePage != null && string.IsNullOrEmpty(HomePage.HelpProvider.HelpNamespace))
                {
                    DorraBex.Components.Component sharedHelpComponent = ComponentCache.GetComponent(ComponentName.RALDAROHelp);

                    if (sharedHelpComponent != null)
                    {
                        HomePage.HelpProvider.HelpNamespace = sharedHelpComponent.ConstituentFiles[0].FullName;
                    }
                }

                // LoginMessage is shown once and then cleared, so the next time the dialog hides
                // no message appears.
                if (!string.IsNullOrEmpty(LoginMessage))
                {
                    BriterioMessageBox.Show(LoginMessage, "DorraBex Online Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    LoginMessage = string.Empty;
                }
            }
        }

        /// <summary>
        /// Both the availability and the offline-mode events go to one handler, which repaints the
        /// network panel and syncs the Work Offline check mark.
        /// </summary>
        private void InitializeNetworkServices()
        {
            ServiceManager.Initialize();

            NetworkApplicationManager.IsNetworkAvailableChanged += NetworkApplicationManager_NetworkChanged;
            NetworkApplicationManager.IsOfflineChanged += NetworkApplicationManager_NetworkChanged;

            // Work Offline and the separator above it are hidden, so the toggle cannot be reached
            // from the File menu.
            mnuWorkOffline.Visible = false;
            menuItem1.Visible = false;
        }
        #endregion Initializers

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mdiFrame));
            this.menu = new System.Windows.Forms.MainMenu(this.components);
            this.mnuDebug = new System.Windows.Forms.MenuItem();
            this.mnuEditOptions = new System.Windows.Forms.MenuItem();
            this.mnuDebugForm = new System.Windows.Forms.MenuItem();
            this.mnuDebugValidation = new System.Windows.Forms.MenuItem();
            this.mnuInvalidFormSubmission = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.mnuObjectEditor = new System.Windows.Forms.MenuItem();
            this.mnuContextualInfo = new System.Windows.Forms.MenuItem();
            this.mnuFile = new System.Windows.Forms.MenuItem();
            this.mnuSave = new System.Windows.Forms.MenuItem();
            this.mnuClose = new System.Windows.Forms.MenuItem();
            this.mnuSaveAndClose = new System.Windows.Forms.MenuItem();
            this.mnuExport = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mnuWorkOffline = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mnuFileExit = new System.Windows.Forms.MenuItem();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.sbpStatus = new System.Windows.Forms.StatusBarPanel();
            this.sbpNetwork = new System.Windows.Forms.StatusBarPanel();
            this.sbpUsername = new System.Windows.Forms.StatusBarPanel();
            this.sbpVersion = new System.Windows.Forms.StatusBarPanel();
            this.mSmallImages = new System.Windows.Forms.ImageList(this.components);
            this.mnuOutputWindow = new System.Windows.Forms.MenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpNetwork)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpUsername)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpVersion)).BeginInit();
            this.SuspendLayout();
            // 
            // menu
            // 
            this.menu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuDebug,
            this.mnuFile});
            // 
            // mnuDebug
            // 
            this.mnuDebug.Index = 0;
            this.mnuDebug.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuEditOptions,
            this.mnuDebugForm,
            this.mnuDebugValidation,
            this.mnuInvalidFormSubmission,
            this.menuItem3,
            this.mnuObjectEditor,
            this.mnuContextualInfo,
            this.mnuOutputWindow});
            this.mnuDebug.Text = "Debug";
            this.mnuDebug.Visible = false;
            // 
            // mnuEditOptions
            // 
            this.mnuEditOptions.Index = 0;
            this.mnuEditOptions.Text = "Edit &Options...";
            this.mnuEditOptions.Click += new System.EventHandler(this.mnuEditOptions_Click);
            // 
            // mnuDebugForm
            // 
            this.mnuDebugForm.Index = 1;
            this.mnuDebugForm.Text = "Debug Form";
            this.mnuDebugForm.Click += new System.EventHandler(this.mnuDebugForm_Click);
            // 
            // mnuDebugValidation
            // 
            this.mnuDebugValidation.Index = 2;
            this.mnuDebugValidation.Text = "Debug Validation";
            this.mnuDebugValidation.Click += new System.EventHandler(this.mnuDebugValidation_Click);
            // 
            // mnuInvalidFormSubmission
            // 
            this.mnuInvalidFormSubmission.Index = 3;
            this.mnuInvalidFormSubmission.Text = "Invalid Form Submission";
            this.mnuInvalidFormSubmission.Click += new System.EventHandler(this.mnuInvalidFormSubmission_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 4;
            this.menuItem3.Text = "ComponentUpdate";
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // mnuObjectEditor
            // 
            this.mnuObjectEditor.Index = 5;
            this.mnuObjectEditor.Text = "Object Editor";
            this.mnuObjectEditor.Click += new System.EventHandler(this.mnuObjectEditor_Click);
            // 
            // mnuContextualInfo
            // 
            this.mnuContextualInfo.Index = 6;
            this.mnuContextualInfo.Text = "Contextual Information";
            this.mnuContextualInfo.Click += new System.EventHandler(this.mnuContextualInfo_Click);
            // 
            // mnuFile
            // 
            this.mnuFile.Index = 1;
            this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuSave,
            this.mnuClose,
            this.mnuSaveAndClose,
            this.mnuExport,
            this.menuItem1,
            this.mnuWorkOffline,
            this.menuItem2,
            this.mnuFileExit});
            this.mnuFile.Text = "&File";
            // 
            // mnuSave
            // 
            this.mnuSave.Index = 0;
            this.mnuSave.Text = "&Save";
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // mnuClose
            // 
            this.mnuClose.Index = 1;
            this.mnuClose.Text = "&Close";
            this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
            // 
            // mnuSaveAndClose
            // 
            this.mnuSaveAndClose.Index = 2;
            this.mnuSaveAndClose.Text = "Save &and Close";
            this.mnuSaveAndClose.Click += new System.EventHandler(this.mnuSaveAndClose_Click);
            // 
            // mnuExport
            // 
            this.mnuExport.Index = 3;
            this.mnuExport.Text = "&Export";
            this.mnuExport.Click += new System.EventHandler(this.mnuExport_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 4;
            this.menuItem1.Text = "-";
            // 
            // mnuWorkOffline
            // 
            this.mnuWorkOffline.Index = 5;
            this.mnuWorkOffline.Text = "Work Offline";
            this.mnuWorkOffline.Click += new System.EventHandler(this.mnuWorkOffline_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 6;
            this.menuItem2.Text = "-";
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.Index = 7;
            this.mnuFileExit.Text = "E&xit BRITERIO";
            this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 541);
            this.statusBar.Name = "statusBar";
            this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.sbpStatus,
            this.sbpNetwork,
            this.sbpUsername,
            this.sbpVersion});
            this.statusBar.ShowPanels = true;
            this.statusBar.Size = new System.Drawing.Size(784, 20);
            this.statusBar.SizingGrip = false;
            this.statusBar.TabIndex = 1;
            this.statusBar.DrawItem += new System.Windows.Forms.StatusBarDrawItemEventHandler(this.statusBar_DrawItem);
            // 
            // sbpStatus
            // 
            this.sbpStatus.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.sbpStatus.Name = "sbpStatus";
            this.sbpStatus.Width = 534;
            // 
            // sbpNetwork
            // 
            this.sbpNetwork.Name = "sbpNetwork";
            this.sbpNetwork.Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
            // 
            // sbpUsername
            // 
            this.sbpUsername.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            this.sbpUsername.MinWidth = 100;
            this.sbpUsername.Name = "sbpUsername";
            // 
            // sbpVersion
            // 
            this.sbpVersion.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.sbpVersion.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            this.sbpVersion.MinWidth = 50;
            this.sbpVersion.Name = "sbpVersion";
            this.sbpVersion.ToolTipText = "Version";
            this.sbpVersion.Width = 50;
            // 
            // mSmallImages
            // 
            this.mSmallImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mSmallImages.ImageStream")));
            this.mSmallImages.TransparentColor = System.Drawing.SystemColors.Window;
            this.mSmallImages.Images.SetKeyName(0, "");
            this.mSmallImages.Images.SetKeyName(1, "");
            // 
            // mnuOutputWindow
            // 
            this.mnuOutputWindow.Index = 7;
            this.mnuOutputWindow.Text = "Output &Window";
            this.mnuOutputWindow.Click += new System.EventHandler(this.mnuOutputWindow_Click);
            // 
            // mdiFrame
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.statusBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(800, 600);
            this.Menu = this.menu;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "mdiFrame";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DorraBex Online Mortgage Application";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.theForm_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpNetwork)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpUsername)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpVersion)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Class Variables
        /// <summary>
        /// Sentinel object put in the Tag of every menu item that AddMenuItem builds; ClearMenuItem
        /// compares Tags by reference so that it removes only those items and keeps the designer's
        /// Debug and File menus.
        /// </summary>
        static readonly object BuiltMenuTag = new object();
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.Windows.Forms.MenuItem mnuFile;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.Windows.Forms.MenuItem mnuFileExit;
        private System.Windows.Forms.MainMenu menu;
        private System.Windows.Forms.MenuItem mnuSave;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem mnuExport;
        /// <summary>
        /// Kept as a field so that a session timeout can close a password prompt that is still open
        /// from a user timeout.
        /// </summary>
        private TimeoutPasswordPrompt pswdPrompt;
        private StorageManager storage;
        /// <summary>
        /// Null until CreateCaseManager runs; SetLoggedOutState disposes it and sets it to null,
        /// and callers also check IsDisposed because the window can be closed on its own.
        /// </summary>
        private CaseManagement caseManager;
        private MessageReader m_messageReader;
        private Processor processor;
        private KfiOfferHandler m_kfiOfferHandler;
        /// <summary>
        /// The form that the Save, Save and Close, debug and output menus act on; it is set when a
        /// form opens or is shown and cleared by SetButtonsToExitingState.
        /// </summary>
        private Form currentForm;
        private StatusBar statusBar;

        /// <summary>
        /// / If we're closing a form and saving it this bool will be false.
        ///  If we're doing a save and close it will be true.  This is causing problems
        ///  due to both forms doing forced saves within the OnClose event.
        ///  This is here so that we don't call the save on the formclosing event if we've 
        ///  already called save on the forms save button.
        ///     Hopefully once we refactor the whole forms save model we won't need this hack
        ///     to get the desired behaviour
        /// </summary>
        private bool m_bDontSaveForm;
        #endregion

        /// <summary>
        /// Write-only, so event handlers can replace or clear the current form without exposing it.
        /// </summary>
        internal Form CurrentForm { set { currentForm = value; } }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Main returns this as the process exit code; it stays 0 unless the updater's restart
        /// handler sets it to 2, the same code Main returns when the startup checks ask for a
        /// restart.
        /// </summary>
        private static int returnCode;
        private System.Windows.Forms.MenuItem mnuClose;
        private System.Windows.Forms.MenuItem mnuSaveAndClose;
        private System.Windows.Forms.MenuItem mnuDebugForm;
        private System.Windows.Forms.MenuItem mnuDebugValidation;
        private System.Windows.Forms.MenuItem mnuInvalidFormSubmission;
        /// <summary>
        /// Command-line arguments from Main, kept for other code to read.
        /// </summary>
        public static string[] _args;
        /// <summary>
        /// Held in a static field so that the named mutex stays referenced for the whole run and a
        /// second instance keeps seeing it.
        /// </summary>
        private static Mutex singleInstanceMutex;
        private System.Windows.Forms.StatusBarPanel sbpVersion;
        private System.Windows.Forms.StatusBarPanel sbpStatus;
        private System.Windows.Forms.StatusBarPanel sbpUsername;
        private System.Windows.Forms.StatusBarPanel sbpNetwork;
        private System.Windows.Forms.ImageList mSmallImages;
        private System.Windows.Forms.MenuItem mnuWorkOffline;
        private System.Windows.Forms.MenuItem mnuEditOptions;
        private System.Windows.Forms.MenuItem menuItem1;
        /// <summary>
        /// The non-public Control.ProcessMnemonic found by reflection in the constructor.
        /// </summary>
        private MethodInfo processMnemonicMethod;
        private TaskController taskController;
        /// <summary>
        /// Set when the updater runs, so the helper and its three callbacks stay referenced while
        /// an update is in progress.
        /// </summary>
        private ApplicationUpdateHelper _appUpdateHelper;
        private System.Windows.Forms.MenuItem mnuDebug;
        private System.Windows.Forms.MenuItem mnuObjectEditor;
        private System.Windows.Forms.MenuItem mnuContextualInfo;
        private System.Windows.Forms.MenuItem mnuOutputWindow;
        private MenuItem menuItem3;

        #region Class Constants
        /// <summary>
        /// Description text written to the audit log on an explicit logout and on a session
        /// timeout.
        /// </summary>
        private readonly string AEDESC_LOGOUT = "User logout";
        private readonly string AEDESC_SESSION_TIMEOUT = "User session timeout";
        #endregion

        /// <summary>
        /// Hard-load form types
        /// </summary>
        static mdiFrame()
        {
            // Each registration maps an illustration type to the form class that opens it; all
            // four loan illustration variants here share KFIForm.
            FormUtilities.RegisterForm(new DorraBex.Offline.Storage.FormIllustration.Types.Kfi(), typeof(KFIForm));
            FormUtilities.RegisterForm(new DorraBex.Offline.Storage.FormIllustration.Types.ResiKfi(), typeof(KFIForm));
            FormUtilities.RegisterForm(new DorraBex.Offline.Storage.FormIllustration.Types.BtlKfi(), typeof(KFIForm));
            FormUtilities.RegisterForm(new DorraBex.Offline.Storage.FormIllustration.Types.T2Kfi(), typeof(KFIForm));

            // The DIP and full application forms host WPF views. Where the runtime has no WPF
            // (Mono) their types cannot load; they then stay unregistered and the frame still starts.
            try
            {
                RegisterWpfHostingForms();
            }
            catch (Exception e) when (e is FileNotFoundException || e is TypeLoadException)
            {
                Logging.Log.Error("The DIP and full application forms cannot be loaded: " + e.Message);
            }
        }

        /// <summary>
        /// NoInlining keeps these registrations in a method of their own, so loading the
        /// WPF-hosting form types happens when this method is compiled, inside the try in the
        /// static constructor, instead of breaking the whole static constructor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void RegisterWpfHostingForms()
        {
            FormUtilities.RegisterForm(new DorraBex.Offline.Storage.FormIllustration.Types.ResiDip(), typeof(AIPForm));
            FormUtilities.RegisterForm(new DorraBex.Offline.Storage.FormIllustration.Types.ResiFaf(), typeof(FAFForm));

            FormUtilities.RegisterForm(new DorraBex.Offline.Storage.FormIllustration.Types.BtlDip(), typeof(AIPForm));
            FormUtilities.RegisterForm(new DorraBex.Offline.Storage.FormIllustration.Types.BtlFaf(), typeof(BTLFAFForm));
        }


        /// <summary>
        /// Owner-draw handler for the network panel: available and offline gives "Offline",
        /// available and online gives "Online", both with image 0; no network gives "Disconnected"
        /// with image 1.
        /// </summary>
        void statusBar_DrawItem(object sender, StatusBarDrawItemEventArgs sbdevent)
        {
            String text = String.Empty;
            int imgIndex = 0;
            try
            {
                // If reading the network state throws, the exception is swallowed and the panel is
                // drawn with empty text and image 0.
                if (NetworkApplicationManager.IsNetworkAvailable)
                {
                    if (NetworkApplicationManager.IsOffline) text = "Offline";
                    else text = "Online";
                }
                else
                {
                    text = "Disconnected";
                    imgIndex = 1;
                }
            }
            catch (Exception) { }
            // The image is drawn 2 pixels in and 1 down from the panel's corner, and the text
            // follows it with a 2-pixel gap; for a 16-pixel image the text starts 20 pixels from
            // the panel's left edge.
            sbdevent.DrawBackground();

            Point location = sbdevent.Bounds.Location;
            location.Offset(2, 1);
            mSmallImages.Draw(sbdevent.Graphics, location, imgIndex);

            location.Offset(mSmallImages.ImageSize.Width + 2, 0);

            // Draw the status bar panel text
            using (SolidBrush textBrush = new SolidBrush(sbdevent.ForeColor))
                sbdevent.Graphics.DrawString(text, sbdevent.Font, textBrush, location);
        }

        #region Debug Menu Methods
        /// <summary>
        /// Toggles the check mark and stores the new value in SystemOptions, so the setting and the
        /// menu always agree.
        /// </summary>
        private void mnuContextualInfo_Click(object sender, EventArgs e)
        {
            mnuContextualInfo.Checked = !mnuContextualInfo.Checked;

            SystemOptions.ShowControlNamesInContextualInformation = mnuContextualInfo.Checked;
        }
        #endregion

        #region Main method

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // The forms' AutoScaleBaseSize (5, 13) is "Microsoft Sans Serif" 8.25 as Windows measures it, so
            // Windows loads them at their designer size. Mono measures its substitute font wider and would
            // stretch every form at load (the main menu's buttons past the page's edge); it skips that when
            // MONO_MWF_SCALING is "disable". Windows reads no such variable.
            Environment.SetEnvironmentVariable("MONO_MWF_SCALING", "disable");
            // The startup checks run before anything else; an exit returns -1 and a restart
            // returns 2 without creating any window.
            StartupCheckResult result = ApplicationStartup.PerformStartupChecks();
            if (result == StartupCheckResult.Exit)
            {
                return -1;
            }
            else if (result == StartupCheckResult.Restart)
            {
                return 2;
            }
            //Setup exception handling:


            System.Windows.Forms.Application.ThreadException += UIThreadException;
            // CatchException sends unhandled exceptions on the UI thread to UIThreadException;
            // exceptions on other threads reach CurrentDomain_UnhandledException instead.
            System.Windows.Forms.Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            // The user context is initialised before the single-instance check, and before any
            // form reads it.
            UserContext.Initialise();

            // A second instance brings the first to the front and then exits with code 0.
            if (!ValidateRunningInstance())
            {
                return 0;
            }

            Thread.CurrentThread.Name = "BRITERIO Application";
            System.Windows.Forms.Application.EnableVisualStyles();

            // Arguments are stored before the frame is created, so its constructor can already
            // read them.
            mdiFrame._args = args;
            Logging.Log.InfoFormat("Application started ({0})", SystemOptions.ProductVersion);

            // The PDF library's redistribution licence is installed before the main window is
            // created.
            WebSupergoo.ABCpdf8.XSettings.InstallRedistributionLicense(
                "<ABCPDF_LICENSE_KEY>" );

            // Blocks until the message loop ends, either when the frame closes or when ExitThread
            // is called from the Exit menu.
            System.Windows.Forms.Application.Run(new mdiFrame());

            return returnCode;
        }

        private static void UIThreadException(object sender, ThreadExceptionEventArgs t)
        {
            HandleException(t.Exception);
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            HandleException((Exception)e.ExceptionObject);
        }

        /// <summary>
        /// The outer exception decides the server-reference message, while the innermost one from
        /// GetBaseException decides an automatic close. A ServerReferenceException shows its
        /// reference and then falls through, so the error form can still follow it.
        /// </summary>
        private static void HandleException(Exception exceptionToHandle)
        {
            Exception baseException = exceptionToHandle.GetBaseException();

            if (exceptionToHandle is ServerReferenceException)
            {
                ServerReferenceException emex = (ServerReferenceException)exceptionToHandle;
                BriterioMessageBox.Show(string.Format("The server returned an unexpected error, please contact DorraBex quoting reference '{0}' if the problem persists.", emex.Reference),
                    SystemOptions.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // A missing key or an invalid component at the base is treated as a failed update: the
            // error is logged, the user is told and the application closes, with no error form.
            if (baseException is KeyNotFoundException || baseException is ComponentValidityException)
            {
                Logging.Log.Error(baseException.Message, baseException);
                MessageBox.Show("The system has been unable to update some recent changes, BRITERIO will now automatically close. Please log back into the system for the updates to download.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                CloseApp();
                return;
            }

            // Any other exception goes to the modal error form; only an Abort result from it
            // closes the application, and any other result keeps it running.
            Form f = new ErrorHandlerForm(exceptionToHandle);
            DialogResult dr = f.ShowDialog();
            if (dr == DialogResult.Abort)
                CloseApp();
        }

        /// <summary>
        /// If Application.Exit throws, the process is killed instead.
        /// </summary>
        private static void CloseApp()
        {
            try
            {
                System.Windows.Forms.Application.Exit();
            }
            catch { KillApp(); }
        }

        /// <summary>
        /// Ends the process at once, without raising closing events or running any cleanup.
        /// </summary>
        private static void KillApp()
        {
            Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// Returns true only for the first instance; createdNew comes back false when another
        /// process already holds the named mutex, which this one then asks for in ownership.
        /// </summary>
        private static bool ValidateRunningInstance()
        {
            bool result;
            singleInstanceMutex = new Mutex(true, @"BRITERIO:Application:E213723196CF47f5A92FACC19E10BF74", out result);
            if (!result)
            {
                //if another instance already holds the mutex we need to bring it to front
                try
                {
                    //bring already runnnign program to foreground
                    Process currentRuningProcess = Process.GetCurrentProcess();
                    // Every other process with the same process name has its main window shown and
                    // brought to the foreground; any failure here is ignored.
                    Process[] runningProcess = Process.GetProcessesByName(currentRuningProcess.ProcessName);
                    foreach (Process p in runningProcess)
                    {
                        if (p.Id != currentRuningProcess.Id)
                        {
                            NativeMethods.ShowWindow(p.MainWindowHandle, 1);
                            NativeMethods.SetForegroundWindow(p.MainWindowHandle);
                        }
                    }
                }
                catch { }
                // The result stays false even if bringing the other window forward failed.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only the top-level menu items are disabled, which makes their submenus unreachable;
        /// login pages open as MDI children are then closed and disposed.
        /// </summary>
        private void DisableAllMenus()
        {
            foreach (MenuItem mnu in menu.MenuItems)
                mnu.Enabled = false;

            // Exact type match: a form derived from LoginForm is not found here because subtypes
            // are excluded.
            Form[] loginMDIChildren = FindChildForms(typeof(LoginForm), false);
            foreach (LoginForm child in loginMDIChildren)
            {
                child.Close();
                child.Dispose();
            }
        }

        /// <summary>
        /// The PDF cache folder under the temp path is deleted recursively; if a file is still in
        /// use the deletion fails silently and is tried again at the next start.
        /// </summary>
        private void CleanUpOldResources()
        {
            string pdfCacheDirectory = Path.GetTempPath() + @"\ABCpdf";
            try
            {
                if (Directory.Exists(pdfCacheDirectory))
                {
                    Directory.Delete(pdfCacheDirectory, true);
                }
            }
            catch (Exception)
            {
                // Ignore exceptions, it just means that we cannot clean up right now.
            }
        }
        #endregion

        /// <summary>
        /// With includeSubTypes true, a child counts when it can be assigned to formType; either
        /// way an exact type match counts, so a subclass of LoginForm is found only when the flag
        /// is true.
        /// </summary>
        private Form[] FindChildForms(Type formType, bool includeSubTypes)
        {
            List<Form> foundForms = new List<Form>();

            foreach (Form mdiForm in this.MdiChildren)
            {
                Type typeToCheck = mdiForm.GetType();
                if ((includeSubTypes && formType.IsAssignableFrom(typeToCheck)) || formType.Equals(typeToCheck))
                    foundForms.Add(mdiForm);
            }

            return foundForms.ToArray();
        }

        #region LoginState

        /// <summary>
        /// Logging in hands over to SetLoggedInState; logging out tears down the session and then
        /// rebuilds the login page's form menu, when that page is open, and the main menu.
        /// </summary>
        public void LoginState(bool loggedIn)
        {
            if (loggedIn)
            {
                SetLoggedInState();
            }
            else
            {
                SetLoggedOutState();

                if (HomePage != null)
                {
                    MenuBuilder.Instance.RefreshMenuButtons(HomePage, MenuBuilder.MenuType.FormMenu);
                }

                MenuBuilder.Instance.RefreshMenuButtons(this, MenuBuilder.MenuType.MainMenu);
            }
        }

        /// <summary>
        /// The search indexes are registered first because CreateCaseManager resolves both the
        /// default and the "archive" index, and each logout's TearDown removes them.
        /// </summary>
        private void SetLoggedInState()
        {
            ServiceLocator.Instance.Register<ISearchIndex>(new SearchIndex());
            ServiceLocator.Instance.Register<ISearchIndex>("archive", new ArchiveSearchIndex());

            // The audit entry and the diagnostic log block are written before
            // InitalizeApplication, so they record the login even if the update that follows
            // restarts the application.
            ClientRegistration.WriteAuditEntry(UserContext.CurrentUsername, "Login", "User", "Password", "Success", "User login attempt", false);

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("User {0} logged IN", UserContext.CurrentUsername).AppendLine()
                .AppendFormat("Application version: {0}", SystemOptions.ProductVersion).AppendLine()
                .AppendFormat(".NET Framework version: {0}", Environment.Version).AppendLine()
                .AppendFormat("Configured base service location: {0}", WebServiceUriConfiguration.BaseRaldaroWebServiceUri).AppendLine()
                .AppendFormat("Base service location with override host: {0}", ServiceManager.ApplyUrlHostOverrides(WebServiceUriConfiguration.BaseRaldaroWebServiceUri)).AppendLine()
                .AppendFormat(GetDateTimeSettingsInfo());

            Logging.Log.Info(sb);

            // True asks for an update check; InitalizeApplication skips it when no network is
            // available.
            InitalizeApplication(true);
            sbpUsername.Text = UserContext.CurrentUsername;
        }

        /// <summary>
        /// Adds the current culture's long and short date and time patterns to the login log block;
        /// if the culture or its format is null, only the heading line is returned.
        /// </summary>
        private static string GetDateTimeSettingsInfo()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Date/Time settings: ");

            var culture = CultureInfo.CurrentCulture;
            if (culture != null)
            {
                var dateTimeFormat = culture.DateTimeFormat;
                if (dateTimeFormat != null)
                {
                    sb.AppendFormat("    Long Date '{0}'", dateTimeFormat.LongDatePattern);
                    sb.AppendFormat("    Long Time '{0}'", dateTimeFormat.LongTimePattern);
                    sb.AppendLine();

                    sb.AppendFormat("    Short Date '{0}'", dateTimeFormat.ShortDatePattern);
                    sb.AppendFormat("    Short Time '{0}'", dateTimeFormat.ShortTimePattern);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Steps run in this order: status text, audit entry, case manager, message reader, audit
        /// log, timers, processor, child forms, reference data, user context, encryption key, and
        /// last the service registrations.
        /// </summary>
        private void SetLoggedOutState()
        {
            sbpUsername.Text = String.Empty;
            SetStatusBarText(String.Empty);

            // The logout audit entry and log line are written only when there is a current user
            // with a non-empty ID, which is not the case for the call the constructor makes before
            // any login.
            if (UserManager.ObsoleteCurrentUser != null && UserManager.ObsoleteCurrentUser.RALDAROUserID != null
                && UserManager.ObsoleteCurrentUser.RALDAROUserID != string.Empty)
            {
                ClientRegistration.WriteAuditEntry(UserManager.ObsoleteCurrentUser.RALDAROUserID, "LogOut", "User", "Account", "Success", AEDESC_LOGOUT, true);

                Logging.Log.InfoFormat("User {0} logged OUT", UserManager.ObsoleteCurrentUser.RALDAROUserID);
            }

            // Disposing and nulling the case manager makes the next GoToCaseTracker or
            // TaskDialogVisibleChanged build a new one for the next user.
            if (caseManager != null)
            {
                caseManager.Dispose();
                caseManager = null;
            }

            m_messageReader = null;

            MessageReader.Reset();
            AuditManager.StopAuditLog();

            RALDAROTimeout.StopTimer();

            //Slightly hacky, stops the SMReceive webservice being called when we're logging off.
            if (processor != null)
            {
                // The processor exists only if the last login ran while connected, hence the null
                // check.
                processor.Stop();
            }

            // Closing each child raises its Closing event, so a form wired to theForm_Closing can
            // still ask to save before the user context is cleared below.
            foreach (Form f in this.MdiChildren)
            {
                f.Close();
            }

            ReferenceDataManager.Clear();

            UserContext.Clear();

            // Switches data protection back to the generic key once the user context is cleared,
            // so nothing is protected with a user's key while logged out.
            DorraBex.Offline.Storage.DataProtection.DefaultDataProtection.Instance.SetGenericEncryptionKey();
            // TearDown drops every registration, the login-only search indexes included, and
            // ConfigureServiceLocator then restores the defaults.
            ServiceLocator.Instance.TearDown();
            ConfigureServiceLocator();
        }

        /// <summary>
        /// Force is passed to LogoutTask: the user-timeout path forces it, the session-timeout path
        /// does not.
        /// </summary>
        private void Logout(bool force)
        {
            LogoutTask task = new LogoutTask(force);
            task.Execute(this, new EventArgs());
        }

        /// <summary>
        /// Every path ends in RunLogonTasks unless a restart is requested: an update that succeeds
        /// or fails, or disabled updates, goes through UpdateComplete, which calls back with false,
        /// and no network or false goes there directly.
        /// </summary>
        private void InitalizeApplication(bool performApplicationUpdate)
        {
            if (performApplicationUpdate && NetworkApplicationManager.IsNetworkAvailable)
            {
                _appUpdateHelper = ApplicationUpdateHelper.CreateInstance(
                    new EventHandler(ApplicationUpdater_UpdateComplete),
                    new EventHandler(ApplicationUpdater_UpdateFailed),
                    new EventHandler(ApplicationUpdater_Restart));

                // Updates are skipped only when the UpdatesDisabled setting reads true; see
                // isUpdatedEnabled.
                if (isUpdatedEnabled())
                {
                    try
                    {
                        _appUpdateHelper.Update(System.Reflection.Assembly.GetExecutingAssembly().CodeBase,
                                                AppDomain.CurrentDomain.BaseDirectory, ServiceManager.ApplyUrlHostOverrides(WebServiceUriConfiguration.BaseRaldaroWebServiceUri));

                        Logging.Log.Info("Successfully called Application Updater.");
                    }
                    catch (ClientProtocolException updateExp)
                    {
                        Logging.Log.Error("Application Updater tried to update but recieved the following Exception:", updateExp);
                        // A protocol error from the updater goes the same way as a reported
                        // failure, so the login still continues to the logon tasks.
                        ApplicationUpdater_UpdateFailed(null, EventArgs.Empty);
                    }
                }
                else
                {
                    // With updates disabled, the completion handler is called directly; it
                    // reenters this method with false, so the return keeps this call from running
                    // anything more.
                    ApplicationUpdater_UpdateComplete(null, EventArgs.Empty);
                    return;
                }
            }
            else
            {
                // The audit log is stopped and submitted before the logon tasks start; their end
                // hides the task dialog, which starts TaskDialogVisibleChanged.
                AuditManager.StopAuditLog();
                AuditManager.SubmitAudit();
                taskController.RunLogonTasks(true);
            }
        }
        #endregion


        #region Menu Control
        /// <summary>
        /// The login page's form menu is rebuilt first, if that page is open, and then the frame's
        /// main menu, followed by a forced full garbage collection.
        /// </summary>
        private void EnableMenus()
        {
            if ((HomePage != null))
            {
                MenuBuilder.Instance.BuildMenuButtons(HomePage, MenuBuilder.MenuType.FormMenu);
                HomePage.InitMarketingBlurb();
            }

            MenuBuilder.Instance.BuildMenuButtons(this, MenuBuilder.MenuType.MainMenu);

            GC.Collect();
        }

        #endregion

        #region IShowForm Members
        /// <summary>
        /// Opens the form editable, from its stored data, with no new form generated.
        /// </summary>
        public void ShowForm(string formType, string formID)
        {
            ShowForm(formType, formID, false, false);
        }

        public void ShowForm(string formType, string formID, bool readOnly)
        {
            ShowForm(formType, formID, readOnly, false);
        }

        /// <summary>
        /// Shows the message only when forms are open and showMessage is true; the return value
        /// does not depend on showMessage.
        /// </summary>
        public bool FormsOpen(bool showMessage)
        {
            if (FormUtilities.ApplicationFormsAreOpen() && showMessage)
            {
                BriterioMessageBox.Show("Please close any open forms before continuing.",
                                   "DorraBex Online Information");
            }

            return FormUtilities.ApplicationFormsAreOpen();
        }

        /// <summary>
        /// Does nothing when no form is current. Otherwise the current form closes with no save
        /// prompt, a new form of the same type is generated from newFormID, and its FormID is set
        /// back to oldFormID.
        /// </summary>
        public void ReopenForm(String formType, String newFormID, String oldFormID)
        {
            if (currentForm != null)
            {
                // Set before Close so that theForm_Closing consumes the flag and skips the save
                // prompt for the form being replaced.
                m_bDontSaveForm = true;
                // Close current form and open new one (of same type) with new data
                currentForm.Close();
                // ShowForm replaces currentForm, so the type checks below look at the new form and
                // not at the closed one.
                ShowForm(formType, newFormID, false, true);

                // Now reset form ID
                if (currentForm is AIPForm)
                {
                    ((AIPForm)currentForm).FormID = oldFormID;
                }
                else if (currentForm is FAFForm)
                {
                    ((FAFForm)currentForm).FormID = oldFormID;
                }
                else if (currentForm is KFIForm)
                {
                    ((KFIForm)currentForm).FormID = oldFormID;
                }
            }
        }

        /// <summary>
        /// The type string is mapped to a form type and then to its illustration, and FormUtilities
        /// opens the form registered for that illustration by the static constructor.
        /// </summary>
        public void ShowForm(String formType, String formID, bool readOnly, bool generateNewForm)
        {
            IFormIllustration formIllustration = FormTypeUtils.GetFormIllustration(FormTypeUtils.GetRaldaroFormTypeFromString(formType));

            currentForm = FormUtilities.OpenForm(formIllustration, formID, readOnly, generateNewForm);
        }

        /// <summary>
        /// Handles the closing of a form, offering to save it first where allowed.
        /// </summary>
        /// <param name="sender">Must be an IFormSavable as of now</param>
        /// <param name="e">Required for UI.Design type assignment, not used here.</param>
        public void theForm_Closing(object sender, CancelEventArgs e)
        {
            // Checked first, so that a form closed straight after a save goes past the save prompt
            // only once before the flag is reset.
            if (m_bDontSaveForm)
            {
                // If we're getting the closing event of a form that has been saved before it closes
                // just set the bool to false and move on.
                // This bool is required as of this date due to the the way the application has been
                // built meaning that it would be a large refactor to remove it.
                m_bDontSaveForm = false;
            }
            else if (sender is IFormSavable)
            {
                IFormSavable savableform = sender as IFormSavable;
                // Forms that do not allow saving close with no prompt at all.
                if (savableform.CheckIfSaveAllowed())
                {
                    // Form needs saved
                    if (FormCloseShouldSave(sender, e))
                    {
                        // INROForm_FormClosing sets the flag again and calls Close, so the nested
                        // Closing event goes past this save and the case tracker is then shown.
                        savableform.Save(false);

                        // This is due to the ugly way that  we've implemented the interim save and save and close on
                        // the same .onclick for the saveclosebutton.
                        if (savableform is INROForm)
                        {
                            INROForm_FormClosing(savableform, System.EventArgs.Empty);
                        }
                    }
                }
            }

            // Menu items are reset only when the close is going ahead; after a Cancel the form and
            // its menu state stay unchanged.
            if (!e.Cancel)
            {
                SetButtonsToExitingState();
            }

        }

        /// <summary>
        /// Clears currentForm and disables Save, Export, Close and Save and Close, since no form is
        /// left for them to act on.
        /// </summary>
        private void SetButtonsToExitingState()
        {
            //We're going to be leaving the form, and more importantly it isn't canceling on us
            //    so indeed we should clear things out.
            currentForm = null;
            EnableSave(false);
            EnableExport(false);
            EnableClose(false);
            EnableSaveAndClose(false);
        }

        /// <summary>
        /// Returns true only when the form should be saved before it closes; both paths may set
        /// e.Cancel when the user cancels at the prompt.
        /// </summary>
        private bool FormCloseShouldSave(object sender, CancelEventArgs e)
        {
            //The rules are as following, if the CloseMessageState is NotSpecified then use the
            //particular way in which the form should display the close message, otherwise
            //just handle either the display (if overridden to be displayed) or not displayed
            //        at all if overridden to not be displayed.

            bool saveAndClose = false;

            if (sender is IDisplayCloseMessage)
            {
                saveAndClose = ProcessCloseAsIDisplayCloseMessage(sender, e);
            }
            else
            {
                saveAndClose = ProcessCloseAsNormal(e);
            }

            return saveAndClose;
        }

        /// <summary>
        /// Returns whether to save, based on the form's DisplayCloseMessageState.
        /// </summary>
        private bool ProcessCloseAsIDisplayCloseMessage(object sender, CancelEventArgs e)
        {
            bool saveAndClose = false;

            IDisplayCloseMessage idcmform = sender as IDisplayCloseMessage;
            // Silent saves without asking, Logout closes without saving or asking (a logout has
            // already asked, and saved when told to), and NotSet or any other value falls back to
            // the Yes/No/Cancel prompt.
            switch (idcmform.DisplayCloseMessageState)
            {
                case CloseMessageState.Silent:
                    saveAndClose = true;
                    break;
                case CloseMessageState.Logout:
                    saveAndClose = false;
                    break;
                case CloseMessageState.NotSet:
                default:
                    saveAndClose = ProcessCloseAsNormal(e);
                    break;
            }

            return saveAndClose;
        }

        /// <summary>
        /// Yes saves and closes, No closes without saving, and Cancel sets e.Cancel and returns
        /// false, so the form stays open unsaved.
        /// </summary>
        private bool ProcessCloseAsNormal(CancelEventArgs e)
        {
            bool saveAndClose = false;

            DialogResult dr = AskToSave(MessageBoxButtons.YesNoCancel);
            if (dr == DialogResult.Yes)
            {
                saveAndClose = true;
            }
            // User cancels so leave form open
            else if (dr == DialogResult.Cancel)
            {
                e.Cancel = true;
            }

            return saveAndClose;
        }

        private DialogResult AskToSave(MessageBoxButtons buttonChoice)
        {
            return BriterioMessageBox.Show("Do you wish to save the open form before closing?",
                "DorraBex Online", buttonChoice, MessageBoxIcon.Exclamation);
        }

        #endregion

        /// <summary>
        /// Export works only once a case manager exists; false is passed on to ExportToCSV.
        /// </summary>
        private void mnuExport_Click(object sender, EventArgs e)
        {
            if (caseManager != null)
                caseManager.ExportToCSV(false);
        }

        /// <summary>
        /// ExitThread ends the message loop started by Application.Run, so Main goes on to return
        /// returnCode.
        /// </summary>
        private void mnuFileExit_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Application.ExitThread();
            this.Close();
        }

        /// <summary>
        /// Only an INROForm can be saved from the menu; for any other current form, or none, the
        /// click does nothing.
        /// </summary>
        private void mnuSave_Click(object sender, EventArgs e)
        {
            if (currentForm is INROForm)
            {
                ((INROForm)currentForm).Save(true);
            }
        }

        public void GoToMainMenu()
        {
            new ShowMainMenuTask().Execute(this, new EventArgs());
        }

        /// <summary>
        /// When the case manager is live, a saved INROForm has its errored-document state reset and
        /// the cases are searched again; int.Parse throws if the FormID is not numeric.
        /// </summary>
        public void form_FormSaved(object sender, EventArgs e)
        {
            if (caseManager != null && !caseManager.IsDisposed)
            {
                if (sender is INROForm)
                {
                    INROForm savedForm = (INROForm)sender;
                    CaseManager.ResetErroredDocument(int.Parse(savedForm.FormID));
                }
                caseManager.Search(false, true);
            }
        }

        #region IMenuForm Members

        /// <summary>
        /// The Enable methods below only switch a single File menu item each, for MenuBuilder and
        /// forms that reach this frame through IMenuForm.
        /// </summary>
        public void EnableSave(bool enabled)
        {
            mnuSave.Enabled = enabled;
        }

        public void EnableExport(bool enabled)
        {
            mnuExport.Enabled = enabled;
        }

        public void EnableClose(bool enabled)
        {
            mnuClose.Enabled = enabled;
        }

        public void EnableSaveAndClose(bool enabled)
        {
            mnuSaveAndClose.Enabled = enabled;
        }

        public void EnableExit(bool enabled)
        {
            mnuFileExit.Enabled = enabled;
        }

        /// <summary>
        /// Invoke is synchronous and runs on the UI thread, so callers from worker threads block
        /// until the text is set. Before the status bar's handle exists (from the constructor) the
        /// text is set directly.
        /// </summary>
        public void SetStatusBarText(string text)
        {
            if (!statusBar.IsHandleCreated)
            {
                // Panel 0 is sbpStatus, the first panel added to the status bar.
                statusBar.Panels[0].Text = text;
                return;
            }
            statusBar.Invoke(new MethodInvoker(() => { statusBar.Panels[0].Text = text; }));
        }

        #endregion

        #region IGoToFunctionality Members
        /// <summary>
        /// -1 selects no row.
        /// </summary>
        public void GoToCaseTracker()
        {
            GoToCaseTracker(-1, false);
        }

        #endregion

        /// <summary>
        /// Changes the application to the case tracker view.  A flag is passed so the method
        /// can tell if it is required to select a row on the case tracker.
        ///
        /// To select no rows pass -1 in as the parameter.
        /// </summary>
        /// <param name="gridRowToSelect">number of row to select.</param>
        private void GoToCaseTracker(int gridRowToSelect, bool clearOtherSelections)
        {
            // A new case manager is shown and the method returns at once: no row is selected, and
            // Export stays disabled until the case manager's own EnableExport event fires.
            if (caseManager == null || caseManager.IsDisposed)
            {
                CreateCaseManager();
                caseManager.Show();
                //Export option re-enabled after search
                return;
            }
            else
            {
                // An existing case manager is searched again, and Export is enabled only while at
                // least one case is selected.
                caseManager.Search(false, true);

                //Re enable export depending on the number of entries selected by case manager
                if (caseManager.GetNumberCasesSelected() > 0)
                    EnableExport(true);
                else
                    EnableExport(false);
            }

            // Despite the parameter's name, callers pass a form ID, which SelectCaseByFormID looks
            // up.
            if (gridRowToSelect > -1)
                caseManager.SelectCaseByFormID(gridRowToSelect, clearOtherSelections);

            caseManager.Show();
            caseManager.Focus();
            caseManager.WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Disables the form-related menu items, builds a case manager over the current and archive
        /// search indexes, and wires its events back to this frame.
        /// </summary>
        private void CreateCaseManager()
        {
            EnableSave(false);
            EnableClose(false);
            EnableSaveAndClose(false);
            EnableExport(false);

            // Resolved from the registrations made by SetLoggedInState, so the case manager can
            // only be built after a login.
            ISearchIndex activeSearchIndex = ServiceLocator.Instance.Resolve<ISearchIndex>();

            CombinedCaseStorage caseStorage = new CombinedCaseStorage(activeSearchIndex);

            // Cases are read from the archive index registered under the name "archive", while
            // CombinedCaseStorage uses the default index.
            ICaseReader caseReader = new SearchIndexCaseReader(ServiceLocator.Instance.Resolve<ISearchIndex>("archive"));
            caseManager = new CaseManagement(this, m_messageReader, m_kfiOfferHandler, caseStorage, caseReader);
            caseManager.StartServices();

            // The case manager's closing goes through the same save handler as the forms.
            caseManager.Closing += theForm_Closing;
            caseManager.EnableExport += caseManager_EnableExport;
            caseManager.WindowState = FormWindowState.Maximized;
            caseManager.KfiOffersChanged += new EventHandler(KFIOfferStateChanged);
        }

        /// <summary>
        /// Run once from the constructor: the timeout class is initialised, a message filter is
        /// added to the application and both timeout events are subscribed.
        /// </summary>
        private void InitApplicationTimers()
        {
            RALDAROTimeout.Init();

            System.Windows.Forms.Application.AddMessageFilter(new RALDAROMessageFilter());

            RALDAROTimeout.SessionTimedOut += new RALDAROTimeout.SessionTimedOutEvent(RALDAROTimeout_SessionTimedOut);
            RALDAROTimeout.UserTimedOut += new RALDAROTimeout.UserTimedOutEvent(RALDAROTimeout_UserTimedOut);
        }

        /// <summary>
        /// Called each time the task dialog hides, so the timers start after the logon tasks and
        /// not while they are running.
        /// </summary>
        private void StartApplicationTimers()
        {
            RALDAROTimeout.StartTimer();
        }

        /// <summary>
        /// The prompt is modal, so the method waits for the user. The password typed is hashed with
        /// SHA and checked against the current user's offline credentials.
        /// </summary>
        private void RALDAROTimeout_UserTimedOut()
        {
            //Get new password from user
            pswdPrompt = new TimeoutPasswordPrompt();
            pswdPrompt.ShowDialog(this);

            bool authenticatedOK = false;
            using (OfflineCredentials registrationService = new OfflineCredentials(UserContext.CurrentUsername))
            {
                try
                {
                    // Any exception from Authenticate counts as a failed check, since
                    // authenticatedOK is only set after it returns.
                    registrationService.Authenticate(new PasswordCredentials(SHAHash.Hash(pswdPrompt.UserPassword), CredentialsFormat.Sha), null);
                    authenticatedOK = true;
                }
                catch { }
            }

            // A correct password restarts the timer and keeps the session; a wrong one forces a
            // logout and closes the frame.
            if (authenticatedOK)
            {
                RALDAROTimeout.StartTimer();
            }
            else
            {
                //Close timeout form
                pswdPrompt.ShowIncorrectPasswordSupplied();

                //do logout/shutdown process
                Logout(true); // No tasks needed to be run after forceful shutdown

                this.Close();
            }
        }

        /// <summary>
        /// Closes any password prompt still open from a user timeout, stops the timer, writes the
        /// audit entry when a user ID is known, logs out without forcing, and then tells the user.
        /// </summary>
        private void RALDAROTimeout_SessionTimedOut()
        {
            if (pswdPrompt != null && pswdPrompt.Visible)
            {
                pswdPrompt.Close();
            }
            RALDAROTimeout.StopTimer();

            //Write Audit entry
            if (UserManager.ObsoleteCurrentUser != null && UserManager.ObsoleteCurrentUser.RALDAROUserID != null && UserManager.ObsoleteCurrentUser.RALDAROUserID != string.Empty)
            {
                ClientRegistration.WriteAuditEntry(UserManager.ObsoleteCurrentUser.RALDAROUserID, "LogOut", "User", "Account", "Success", AEDESC_SESSION_TIMEOUT, true);
            }

            Logout(false);

            BriterioMessageBox.Show("Your session has timed-out, please log-in again.", "DorraBex Online : Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void ShowNotComplete()
        {
            BriterioMessageBox.Show("Sorry, but this functionality has not yet been implemented",
                               "DorraBex Online Information",
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Information);
        }

        private void mdiFrame_LockClient(object sender, EventArgs e)
        {
            BriterioMessageBox.Show("Unable to load Product data. Contact BRITERIO support for help",
                "DorraBex Online Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            DisableAllMenus();
        }

        #region CaseTracker moving on
        /// <summary>
        /// Called once a form has been saved: the form closes without a second save prompt, and the
        /// case tracker opens with that form's case selected.
        /// </summary>
        public void INROForm_FormClosing(object sender, EventArgs e)
        {
            // Close the form
            m_bDontSaveForm = true;
            ((Form)sender).Close();

            // Select its case in case tracker
            string caseToSelect = string.Empty;
            // Exact types only: for any other form type the ID stays empty and the case tracker
            // opens with no selection. int.Parse below throws if the ID is not numeric.
            if (sender.GetType() == typeof(AIPForm))
            {
                caseToSelect = ((AIPForm)sender).FormID;
            }
            else if (sender.GetType() == typeof(FAFForm))
            {
                caseToSelect = ((FAFForm)sender).FormID;
            }
            else if (sender.GetType() == typeof(KFIForm))
            {
                caseToSelect = ((KFIForm)sender).FormID;
            }
            // True clears other selections, so only this form's case stays selected.
            if (caseToSelect != string.Empty)
            {
                GoToCaseTracker(int.Parse(caseToSelect), true);
            }
            else
            {
                GoToCaseTracker();
            }

            // Process IDisplayCloseMessage
            if (sender is IDisplayCloseMessage)
            {
                CloseMessageState cms = ((IDisplayCloseMessage)sender).DisplayCloseMessageState;

                // Close here is the frame's own Close, so a form reporting CloseMessageState.Logout
                // shuts the whole application window after the case tracker is shown.
                if (cms == CloseMessageState.Logout)
                {
                    Close();
                }
            }
        }

        private void caseManager_EnableExport(bool enabled)
        {
            EnableExport(enabled);
        }


        #endregion CaseTracker moving on

        /// <summary>
        /// Closes the last form in MdiChildren, which need not be currentForm.
        /// </summary>
        private void mnuClose_Click(object sender, EventArgs e)
        {
            CloseCurrentForm();
        }

        /// <summary>
        /// The flag is set first, so the closing that follows skips the save prompt: an INROForm is
        /// saved and then closed through INROForm_FormClosing, and any other form is simply closed.
        /// </summary>
        private void mnuSaveAndClose_Click(object sender, EventArgs e)
        {
            m_bDontSaveForm = true;

            if (currentForm is INROForm)
            {
                ((INROForm)currentForm).Save(false);

                INROForm_FormClosing(currentForm, EventArgs.Empty);
            }
            else
            {
                CloseCurrentForm();
            }
        }

        /// <summary>
        /// With no children, nothing is closed.
        /// </summary>
        private void CloseCurrentForm()
        {
            if (MdiChildren.Length > 0)
            {
                MdiChildren[MdiChildren.GetUpperBound(0)].Close();
            }
        }

        #region Debug Menu Methods
        /// <summary>
        /// A current form that is not an INROForm is passed on as null.
        /// </summary>
        private void mnuDebugForm_Click(object sender, System.EventArgs e)
        {
            ViewFormData.ShowFor(currentForm as INROForm);
        }

        /// <summary>
        /// An INROForm gets the plain validation debug view; a BriterioForm gets the view that also
        /// shows its view model and data model; any other form gets nothing.
        /// </summary>
        private void mnuDebugValidation_Click(object sender, EventArgs e)
        {
            if (currentForm == null)
            {
                return;
            }

            INROForm raldaroForm = currentForm as INROForm;
            if (raldaroForm != null)
            {
                DebugView.ShowFor(raldaroForm, GetMissingContextualInfoControls);
            }
            else
            {
                BriterioForm savableViewModelFormForm = currentForm as BriterioForm;
                if (savableViewModelFormForm != null)
                {
                    DebugView.ShowFor(savableViewModelFormForm,
                                      savableViewModelFormForm.ViewModel.DataModel,
                                      savableViewModelFormForm.ViewModel,
                                      this.GetMissingContextualInfoControls);
                }
            }
        }

        /// <summary>
        /// This method caches the closing of the form as we don't want to run the risk
        /// of accidentally saving the forms we are about to create.
        ///
        /// No need to check to see which forms are currently open as all forms should
        /// have at least a mview intitilised and in calling .toview we run the risk
        /// of accidentally pulling up old views.
        ///
        /// We cannot create the forms in read only mode as the ContextualInfo class tries to
        /// add a form caption - therefore causing the validate method to take place.
        /// </summary>
        private IEnumerable<ContextualInfoItem> GetMissingContextualInfoControls()
        {
            // Each helper call creates its form, attaches contextual information, closes the form
            // and returns what is missing; six forms are checked: two KFI variants, two AIP
            // variants, BTLFAF and FAF.
            var controlsWithMissingContextualInformation =
                GetFormMissingContextualInfoControls<KFIForm>(new KFIForm(this, IllustrationType.Unknown));

            controlsWithMissingContextualInformation =
                 controlsWithMissingContextualInformation.Concat(
                     GetFormMissingContextualInfoControls<KFIForm>(new KFIForm(this, IllustrationType.Residential)));

            controlsWithMissingContextualInformation =
                controlsWithMissingContextualInformation.Concat(
                    GetFormMissingContextualInfoControls<AIPForm>(new AIPForm(this, false)));

            controlsWithMissingContextualInformation =
                controlsWithMissingContextualInformation.Concat(
                    GetFormMissingContextualInfoControls<AIPForm>(new AIPForm(this, true)));

            controlsWithMissingContextualInformation =
                controlsWithMissingContextualInformation.Concat(
                    GetFormMissingContextualInfoControls<BTLFAFForm>(new BTLFAFForm(this)));

            controlsWithMissingContextualInformation =
                controlsWithMissingContextualInformation.Concat(
                    GetFormMissingContextualInfoControls<FAFForm>(new FAFForm(this)));

            return controlsWithMissingContextualInformation;
        }

        /// <summary>
        /// The constraint lets the same form be used both as a Form, for Close, and as an INROForm,
        /// for ContextualInfo.
        /// </summary>
        private IEnumerable<ContextualInfoItem> GetFormMissingContextualInfoControls<TForm>(TForm form)
            where TForm : Form, INROForm
        {
            var ci = new ContextualInfo(form);
            ci.Attach();
            form.Close();
            return ci.MissingContextualInfoControls;
        }

        private void mnuInvalidFormSubmission_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region Application Updater
        /// <summary>
        /// The updater may call back from another thread, so UpdateComplete is marshalled to the UI
        /// thread with Invoke; Invoke waits for it to finish, and it needs the window handle to
        /// exist.
        /// </summary>
        private void ApplicationUpdater_UpdateComplete(object sender, EventArgs e)
        {
            this.Invoke(new MethodInvoker(this.UpdateComplete));
        }

        /// <summary>
        /// A failed update takes the same path as a completed one, so the login goes on to the
        /// logon tasks with the old version.
        /// </summary>
        private void ApplicationUpdater_UpdateFailed(object sender, EventArgs e)
        {
            ApplicationUpdater_UpdateComplete(sender, e);
        }

        /// <summary>
        /// Exit code 2 is the same code that Main returns for a restart request from the startup
        /// checks; Close ends Application.Run so Main can return it.
        /// </summary>
        private void ApplicationUpdater_Restart(object sender, EventArgs e)
        {
            returnCode = 2;
            Close();
        }
        #endregion

        #region SecureMessaging

        private void m_messageReader_UpdateStatusText(string message)
        {
            SetStatusBarText(message);
        }

        #endregion SecureMessaging

        /// <summary>
        /// Any restart request is handled first, and then InitalizeApplication(false) goes straight
        /// to the audit submit and the logon tasks.
        /// </summary>
        private void UpdateComplete()
        {
            // We need to restart once updated.
            if (ApplicationUpdateHelper.Instance.RestartRequired)
            {
                ApplicationUpdateHelper.Instance.HandleRestartRequest();
            }

            InitalizeApplication(false);
        }
        private void NetworkApplicationManager_NetworkChanged(object sender, EventArgs e)
        {
            // Network events can arrive on another thread; the handler calls itself again on the
            // UI thread and returns.
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(NetworkApplicationManager_NetworkChanged), sender, e);
                return;
            }

            // Update and Invalidate make the status bar repaint, which runs statusBar_DrawItem
            // again to redraw the network panel.
            if (statusBar.InvokeRequired)
            {
                statusBar.Invoke(new MethodInvoker(() => { statusBar.Update(); }));
                statusBar.Invoke(new MethodInvoker(() => { statusBar.Invalidate(); }));
            }
            else
            {
                statusBar.Update();
                statusBar.Invalidate();
            }
            // Keeps the Work Offline check mark matching the offline state after every network
            // change.
            mnuWorkOffline.Checked = NetworkApplicationManager.IsOffline;

        }

        /// <summary>
        /// Flips the offline mode and shows the new state on the menu item.
        /// </summary>
        private void mnuWorkOffline_Click(object sender, EventArgs e)
        {
            NetworkApplicationManager.IsOffline = !NetworkApplicationManager.IsOffline;
            mnuWorkOffline.Checked = NetworkApplicationManager.IsOffline;
        }

        /// <summary>
        /// The options dialog is modal and owned by the frame.
        /// </summary>
        private void mnuEditOptions_Click(object sender, EventArgs e)
        {
            Options o = new Options();
            o.ShowDialog(this);
        }

        protected override bool ProcessMnemonic(char charCode)
        {
            // https://connect.microsoft.com/VisualStudio/feedback/details/511372/processmnemonic-doesn-t-work-for-mdiparent-but-does-for-mdichildren
            if (this.Controls.Count > 0)
            {
                // Descends through nested containers to the control that actually has focus, which
                // is where the tab-order walk starts.
                Control activeControl = this.ActiveControl;
                while (activeControl is ContainerControl && ((ContainerControl)activeControl).ActiveControl != null)
                {
                    activeControl = ((ContainerControl)activeControl).ActiveControl;
                }

                // GetNextControl returns null past the last control; the first null sets
                // tryOnceMore so the next call starts again from the first control, and a second
                // null stops the walk.
                bool tryOnceMore = false;
                Control c = activeControl;
                do
                {
                    // The walk goes forward in tab order and stops once it is back at the control
                    // that had focus.
                    c = GetNextControl(c, true);
                    if (this.IsMdiContainer)
                    {
                        /* MORE MAGIC (for MDI situations)
                         * MDI children other than the currently-active one
                         * never receive the mnemonic
                         */
                        Form childForm = c as Form; // avoid repeated casts
                        if (childForm != null && childForm.MdiParent == this && this.ActiveMdiChild != childForm)
                        {
                            // Continue jumps to the loop condition, so inactive MDI children are
                            // skipped without being asked about the mnemonic.
                            continue;
                        }
                    }

                    // The first control that handles the mnemonic ends the search with true; false
                    // means no control took it.
                    if (c != null)
                    {
                        if (CallProcessMnemonic(c, charCode))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (tryOnceMore)
                        {
                            break;
                        }
                        tryOnceMore = true;
                    }
                }
                while (c != activeControl);
            }
            return false;
        }

        /// <summary>
        /// ProcessMnemonic is not public on Control, and a derived form cannot call it on another
        /// control instance directly, so the method cached by reflection is called instead; without
        /// it, the result is false.
        /// </summary>
        protected bool CallProcessMnemonic(Control control, char charCode)
        {
            if (processMnemonicMethod != null)
            {
                return (bool)processMnemonicMethod.Invoke(control, new object[] { charCode });
            }

            return false;
        }

        /// <summary>
        /// Convert.ToString(true) is "True", so any casing of "true" in UpdatesDisabled turns
        /// updates off; a missing key or any other value leaves them on.
        /// </summary>
        private bool isUpdatedEnabled()
        {
            string updatesDisabled = System.Configuration.ConfigurationManager.AppSettings["UpdatesDisabled"];
            if (updatesDisabled != null && updatesDisabled.ToUpper().Equals(Convert.ToString(true).ToUpper()))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Looks the form up by its Name in OpenForms; it returns null when no form is named
        /// "LoginForm" or when the one found is not a LoginForm.
        /// </summary>
        private LoginForm HomePage
        {
            get
            {
                Form homeForm = System.Windows.Forms.Application.OpenForms["LoginForm"];
                if (homeForm is LoginForm)
                {
                    return (LoginForm)homeForm;
                }
                return null;
            }
        }

        protected override void OnMdiChildActivate(EventArgs e)
        {
            base.OnMdiChildActivate(e);

            //Stop windows from finding it's own 'BriterioMessageBox' occasional bug
            try
            {
                // The one-element array passes null, clearing the frame's non-public
                // FormerlyActiveMdiChild; if the property is absent or the call fails, the error
                // is ignored.
                typeof(Form).InvokeMember("FormerlyActiveMdiChild", BindingFlags.SetProperty | BindingFlags.NonPublic | BindingFlags.Instance, null, this, new object[1]);
            }
            catch (Exception) { }
        }

        private void KFIOfferStateChanged(object sender, EventArgs e)
        {
            // This method cannot be called directly.  It must be called using Invoke (on the main thread) or BeginInvoke (asynchronously).

            string addedText = null;
            // The offer text is added only while a live case manager reports offers; a missing or
            // disposed case manager counts as no offers.
            if (caseManager != null && !caseManager.IsDisposed && caseManager.AreOffersAvailable())
            {
                addedText = "Offer(s) of loan available...";
            }

            // With no offers, the marker is removed from the status text and the rest of the text
            // is kept.
            if (addedText == null)
            {
                if (statusBar.Panels[0].Text.Contains("Offer(s) of loan available..."))
                {
                    SetStatusBarText(statusBar.Panels[0].Text.Replace("Offer(s) of loan available...", string.Empty));
                }
            }
            else
            {
                // The marker is added only once. For example, "Checking" becomes
                // "Checking...Offer(s) of loan available...", and text that already ends in "..."
                // gets no second separator.
                if (!statusBar.Panels[0].Text.Contains("Offer(s) of loan available..."))
                {
                    StringBuilder sb = new StringBuilder(statusBar.Panels[0].Text);
                    if (sb.Length > 0 && !statusBar.Panels[0].Text.EndsWith("..."))
                    {
                        sb.Append("...");
                    }
                    sb.Append(addedText);
                    SetStatusBarText(sb.ToString());
                }
            }
        }

        #region IMenuForm Members
        /// <summary>
        /// Top-level definitions go onto the frame's main menu.
        /// </summary>
        public void AddMenuItem(MenuItemDefinition definition)
        {
            Menu parent = Menu;

            AddMenuItem(definition, parent);
        }

        /// <summary>
        /// Builds the item and, depth first, all of its children; the definition's Name is what
        /// UpdateMenuItem matches later, and the definition's task runs on each click.
        /// </summary>
        private void AddMenuItem(MenuItemDefinition definition, Menu parent)
        {
            MenuItem menuItem = new MenuItem();
            menuItem.Text = definition.Text;
            menuItem.Name = definition.Name;
            menuItem.Enabled = definition.Enabled;
            menuItem.MdiList = definition.WindowList;
            // The tag marks the item as built here, so ClearMenuItems can remove it later.
            menuItem.Tag = BuiltMenuTag;

            if (definition.Task != null)
            {
                menuItem.Click += definition.Task.Execute;
            }

            // With a null parent the item is built but not added to any menu.
            if (parent != null)
            {
                parent.MenuItems.Add(menuItem);
            }

            if (definition.Children.Count > 0)
            {
                foreach (MenuItemDefinition childDefinition in definition.Children)
                {
                    AddMenuItem(childDefinition, menuItem);
                }
            }
        }

        /// <summary>
        /// Removes every item that AddMenuItem built and keeps the designer's items.
        /// </summary>
        public void ClearMenuItems()
        {
            DropMaximizedMenuCopies();
            var menuItems = Menu.MenuItems;
            // The loop counts down so that removing an item does not shift items not yet visited.
            // With [Debug, File, A, B], B and then A are removed, and File and Debug stay.
            for (var i = Menu.MenuItems.Count; i > 0; --i)
            {
                ClearMenuItem(Menu.MenuItems[i - 1]);
            }
        }

        /// <summary>
        /// Children are cleared before their parent; a designer item keeps its place but still
        /// loses any built children under it.
        /// </summary>
        private void ClearMenuItem(MenuItem itemToClear)
        {
            if (itemToClear == null)
            {
                return;
            }

            if (itemToClear.MenuItems.Count > 0)
            {
                for (var i = itemToClear.MenuItems.Count; i > 0; --i)
                {
                    ClearMenuItem(itemToClear.MenuItems[i - 1]);
                }
            }

            // Reference comparison with the sentinel, so only items built by AddMenuItem are
            // removed.
            if (itemToClear.Tag == BuiltMenuTag)
                itemToClear.Parent.MenuItems.Remove(itemToClear);
        }

        /// <summary>
        /// Only the Enabled state changes; items are neither added nor removed.
        /// </summary>
        public void UpdateMenuItem(MenuItemDefinition definition)
        {
            DropMaximizedMenuCopies();
            UpdateMenuItem(definition, menu);
        }

        /// <summary>
        /// Mono shows a maximized child under a copy of this menu made the first time that child was
        /// maximized (for the main menu page, the logged-out menu) and never copies it again, so the
        /// copies are dropped whenever the menu changes. Windows has no such copy to drop.
        /// </summary>
        private void DropMaximizedMenuCopies()
        {
            foreach (Form child in MdiChildren)
            {
                // Each lookup is null-conditional, so where the property or field does not exist
                // the whole line does nothing.
                object windowManager = typeof(Form).GetProperty("WindowManager", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(child);
                windowManager?.GetType().GetField("maximized_menu", BindingFlags.NonPublic | BindingFlags.Instance)?.SetValue(windowManager, null);
            }
        }

        /// <summary>
        /// Items are found by Name at each level; a definition with no matching item is skipped,
        /// and so are all of its children.
        /// </summary>
        private void UpdateMenuItem(MenuItemDefinition definition, Menu parentMenu)
        {
            if (parentMenu.MenuItems.ContainsKey(definition.Name))
            {
                MenuItem menuItem = parentMenu.MenuItems[definition.Name];
                menuItem.Enabled = definition.Enabled;

                if (definition.Children.Count > 0)
                {
                    foreach (MenuItemDefinition childDefinition in definition.Children)
                    {
                        UpdateMenuItem(childDefinition, menuItem);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Checks for component updates and applies each available one in turn on the UI thread.
        /// </summary>
        private void menuItem3_Click(object sender, EventArgs e)
        {
            var componentUpdateManager = new ComponentUpdateManager();
            var updatesAvailable = componentUpdateManager.CheckForUpdates();
            foreach (var update in updatesAvailable)
            {
                componentUpdateManager.ApplyUpdate(update);
            }
        }

        private void mnuObjectEditor_Click(object sender, EventArgs e)
        {
            RuntimeObjectEditor.ObjectEditor.Instance.HotKey = "";
            RuntimeObjectEditor.ObjectEditor.Instance.Show();
        }

        /// <summary>
        /// A form announced through the event bus becomes an MDI child of this frame and the
        /// current form, and Close and Exit are enabled for it.
        /// </summary>
        private void HandleFormOpeningEvent(FormOpeningEvent formOpeningEvent)
        {
            formOpeningEvent.Form.MdiParent = this;
            CurrentForm = formOpeningEvent.Form;
            EnableClose(true);
            EnableExit(true);
        }

        /// <summary>
        /// When any published form closes, the current form is cleared and the case tracker opens,
        /// and a new case manager is built if none is live.
        /// </summary>
        private void HandleFormClosingEvent(FormClosingEvent formClosingEvent)
        {
            CurrentForm = null;
            GoToCaseTracker();
        }

        /// <summary>
        /// Does nothing when no form is current or when the output window is already marked as
        /// shown; the flag is set before the view opens, so a second click cannot open another.
        /// </summary>
        private void mnuOutputWindow_Click(object sender, EventArgs e)
        {
            if (currentForm == null)
            {
                return;
            }

            if (SystemOptions.ShowDebugOutputWindow)
            {
                return;
            }

            SystemOptions.ShowDebugOutputWindow = true;

            DebugOutputView.ShowFor(currentForm);
        }

        // This is the last resort for messaging application start up, should only be used by DebugLogin.
        [Obsolete("Don't use this for anything new.")]
        public static String LoginMessage { get; set; }
    }
}
