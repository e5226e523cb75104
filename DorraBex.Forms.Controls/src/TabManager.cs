/*
 * Keeps a WinForms wizard's row of main-tab labels (TabLabel) and its BriterioTabControl of
 * sub-tab pages in step, so that only the pages of the active main tab are shown. A TabState list,
 * built from FormConfiguration, holds each sub tab's parent, visibility, current and completed
 * flags; the selection, visibility and colouring methods read and write that list. The constructor
 * must run Initialise, which gathers the labels, selects the first main tab and then wires the
 * next/previous handlers. Validation walks the form's config XML against the data XML recursively,
 * fills four name lists, and then applies completion colours. The labels can also be shown, hidden
 * or moved at run time by shifting their indexes and positions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.Config;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Offline.Storage;
using DorraBex.Offline.TabControl;
using DorraBex.Offline.XmlManager;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.Logging;
using DorraBex.Utilities.XmlUtils;
using DorraBex.ViewModels.LegacyIntegration;
using DorraBex.ViewModels.Tabs;
using DorraBex.Client.Utilities;
using DorraBex.DataModel;
using DorraBex.DataModel.LegacyIntegration;

namespace DorraBex.Forms.Controls
{
    [Obsolete("Where a tab is now implemented using WPF then use SubTabView instead to control tab visibility and validity.")]
    public class TabManager : IDisposable, ITabController
    {
        public delegate void TabChangedEvent(string tabName);

        public delegate void TabChangingEvent(string tabName);

        public delegate void ValidateTab(string tabName);

        /// <summary>
        /// One entry per configured sub tab, tagged with its parent main-tab key; this is the
        /// source of truth for sub-tab visibility when a main tab is re-selected.
        /// </summary>
        private readonly List<TabState> _subTabStates = new List<TabState>();

        /// <summary>
        /// Pixel gap between adjacent main-tab labels, used in every position calculation that
        /// slides labels one slot left or right.
        /// </summary>
        private readonly int TAB_SPACE = 1;

        private Form m_form;

        private ArrayList m_tabLabels;

        private Button m_btnNextStep;
        private Button m_btnPreviousStep;
        private readonly SuspendFormLayout _suspendFormLayout;

        /// <summary>
        /// Index of the main-tab label now selected; next/previous navigation adds or subtracts one
        /// from it to find the neighbouring main tab.
        /// </summary>
        private int m_highLevelTabIndex;

        private string m_activeHighLevelTab;

        /// <summary>
        /// Main tab that was active before the last switch; the validation handler raises
        /// ValidateThisTab for it once the switch is over.
        /// </summary>
        private string m_previousHighLevelTab;

        /// <summary>
        /// False while SetSelectedMainTab is swapping pages and true afterwards;
        /// TabControlActiveTabChanged uses it to choose between sub-page validation and main-tab
        /// validation.
        /// </summary>
        private bool m_bInSubPages;

        /// <summary>
        /// Set when a main tab is switched and cleared by the first page-change event handled while
        /// m_bInSubPages is false, so the two main tabs are validated once per switch.
        /// </summary>
        private bool m_HighLevelTabClicked;

        private XmlNode m_formConfig;

        private LegacyMainTabsViewModel _mainTabViewModel;

        private Label m_lblFiller;
        private const string FILLER_CONTROL_NAME = "lblFiller";

        /// <summary>
        /// Re-entry guard for MoveToNextTab and MoveToPreviousTab; a call that arrives while
        /// another is running is logged and dropped.
        /// </summary>
        private bool m_IsProcessing;

        private readonly BriterioMainTabNavigator _scrollBar;

        private readonly BriterioTabControl _tabControl;

        private Panel m_mainTabPanel;

        /// <summary>
        /// Compiled once on first use and then shared by every instance, because the field is
        /// static.
        /// </summary>
        private static XPathExpression _childNodes;

        private static XPathExpression _errorNodeXPath;

        /// <summary>
        /// These four lists are rebuilt by each full displayValidationResults call and filled by
        /// PerformTabColouring with the names of tabs found valid or invalid.
        /// </summary>
        private ArrayList _validTabs;

        private ArrayList _invalidTabs;

        private ArrayList _validMainTabs;

        private ArrayList _invalidMainTabs;

        private FormConfiguration _formConfig;

        private xmlDataManager _applicantMgr;

        private xmlDataManager _propertyMgr;

        /// <summary>
        /// Raised with the name of the sub page that is selected before a main-tab switch starts.
        /// </summary>
        public event TabChangingEvent TabChanging;

        /// <summary>
        /// Raised with the new main-tab name after the pages have been swapped and layout has
        /// resumed.
        /// </summary>
        public event TabChangedEvent TabChanged;

        /// <summary>
        /// Raised with a sub-page or main-tab name whenever the active page changes, so the form
        /// can validate what the user has just left.
        /// </summary>
        public event ValidateTab ValidateThisTab;

        public TabManager(Form form, 
                          Button btnNextStep, 
                          Button btnPreviousStep, 
                          BriterioTabControl tabControl, 
                          XmlNode formConfig, 
                          SuspendFormLayout suspendFormLayout)
        {
            m_form = form;
            _tabControl = tabControl;
            m_btnNextStep = btnNextStep;
            m_btnPreviousStep = btnPreviousStep;
            _subTabStates = new List<TabState>();
            m_tabLabels = new ArrayList();
            m_formConfig = formConfig;
            _suspendFormLayout = suspendFormLayout;

            // The form must implement INROForm, or this cast throws; its illustration and form
            // types choose the FormConfiguration.
            var pcForm = (INROForm)form;
            _formConfig = FormConfiguration.For(pcForm.IllustrationType, pcForm.FormType);

            // Seeded with the first configured main tab so that the first switch already has a
            // previous tab to validate.
            m_previousHighLevelTab = _formConfig.MainTabs.First().Key;

            // Runs before the eight-argument constructor assigns the scroll bar and panel, so the
            // initial selection inside it sees no scroll bar and does no scrolling.
            Initialise();
        }

        public TabManager(Form form, Button btnNextStep, Button btnPreviousStep, BriterioTabControl tabControl,
            XmlNode formConfig,
            BriterioMainTabNavigator scrollBar, Panel mainTabPanel, SuspendFormLayout suspendFormLayout)
            : this(form, btnNextStep, btnPreviousStep, tabControl, formConfig, suspendFormLayout)
        {
            _scrollBar = scrollBar;
            m_mainTabPanel = mainTabPanel;
        }

        public LegacyMainTabsViewModel MainTabViewModel
        {
            get { return _mainTabViewModel; }
            set { _mainTabViewModel = value; }
        }

        /// <summary>
        /// How far to jump on next / previous button click.
        /// </summary>
        public int TabPanelScrollIncrement
        {
            get
            {
                if (_scrollBar != null && m_mainTabPanel != null)
                {
                    // Spreads the part of the panel wider than the form's client area over the
                    // scroll bar's range; for example, a 1400-pixel panel, a 1000-pixel client
                    // area and a range of 0 to 4 give 100 pixels per step.
                    return (m_mainTabPanel.Width - m_form.ClientSize.Width)/(_scrollBar.Maximum - _scrollBar.Minimum);
                }

                return 0;
            }
        }

        public bool InSubPages
        {
            get { return m_bInSubPages; }
        }

        public string ActiveHighLevelTab
        {
            get { return m_activeHighLevelTab ?? string.Empty; }
        }

        public void NewHighLevelTabSelected(int tabIndex)
        {
            // Finds the label whose Index matches; if none matches, nothing changes and nothing
            // scrolls.
            foreach (TabLabel tempLabel in m_tabLabels)
            {
                if (tempLabel.Index == tabIndex)
                {
                    if (!tempLabel.TabIsCurrent)
                    {
                        // Only a label that is not already current is clicked, and NextTab(0) then
                        // selects the first visible page from the start of the page list.
                        tempLabel.lblTab_Click(m_tabLabels, EventArgs.Empty);
                        NextTab(0);
                    }

                    AutoScroll(tempLabel);
                    return;
                }
            }
        }

        public void SelectTabByName(string name)
        {
            int index = m_tabLabels.Cast<TabLabel>().First(tl => tl.Name == name).Index;
            NewHighLevelTabSelected(index);
        }

        public void NewPreviousHighLevelTabSelected(int tabIndex)
        {
            foreach (TabLabel tempLabel in m_tabLabels)
            {
                if (tempLabel.Index == tabIndex)
                {
                    // After the click, PreviousTab(label) selects the last visible sub page of
                    // that main tab, so moving back lands on the final step of the earlier tab.
                    tempLabel.lblTab_Click(null, EventArgs.Empty);
                    PreviousTab(tempLabel);
                    AutoScroll(tempLabel);
                    return;
                }
            }
        }

        public void TabClicked(TabLabel tabClicked)
        {
            // After the switch, the first visible page in AllTabPages order becomes selected,
            // which may differ from the page that was current before.
            SetSelectedMainTab(tabClicked);                        

            // Make sure select a visible tab
            foreach (BriterioTabPageControl briterioTabPage in _tabControl.AllTabPages)
            {
                if (briterioTabPage.Visible)
                {
                    _tabControl.SelectedTab = briterioTabPage;
                    break;
                }
            }
        }

        private void SetSelectedMainTab(TabLabel tabClicked)
        {
            AutoScroll(tabClicked);
            // Re-clicking the main tab that is already active only scrolls it into view; no events
            // are raised and no pages change.
            if(m_highLevelTabIndex == tabClicked.Index)
            {
                return;
            }

            _suspendFormLayout.Begin();
            try
            {
                m_HighLevelTabClicked = true;
				
                if(TabChanging != null)
                {
                    // Fires with the sub page selected before the switch, so listeners can act on
                    // the page being left.
                    TabChanging(_tabControl.SelectedTab.Name);
                }

                // save last selected high level tab
                m_previousHighLevelTab = m_activeHighLevelTab ?? m_previousHighLevelTab;
						
                m_highLevelTabIndex = tabClicked.Index;
                m_activeHighLevelTab = tabClicked.Name;
                // Page changes raised during the swap are seen by TabControlActiveTabChanged as
                // main-tab changes because this flag is false until the end of the method.
                m_bInSubPages = false;
		
				// Add the visible sub tabs that belong to the selected main tab 
				// to an array
                var visibleSubTabs = new ArrayList(_subTabStates.Count());

				// Visibility comes from the stored TabState flags, not from the pages, so pages
				// hidden earlier by SetTabVisibility stay hidden.
				foreach (TabState tab in _subTabStates.Where(tab => tab.Parent == m_activeHighLevelTab).Where(tab => tab.Visible))
					visibleSubTabs.Add(tab.Name);								
				
				//Set all visible sub Tabs for the current main tab to not visible
                _tabControl.SelectedTabEvents = false;
                
				// Every visible page not in the new main tab's list is hidden; SelectedTabEvents
				// is switched off just before this loop and back on after it.
				foreach (BriterioTabPageControl tabPage in _tabControl.AllTabPages)
                {
                    if (tabPage.Visible)
                    {
                        if (!visibleSubTabs.Contains(tabPage.Name))
                        {
                            tabPage.Visible = false;
                        }
                    }
                }
                _tabControl.SelectedTabEvents = true;

                // Main tabs with a view-model id also have the view model switched; a null or
                // empty id leaves the view model untouched.
                string mainTabViewId = MainTabNamesHelpers.ConvertMainTabNameToId(m_activeHighLevelTab);
                if (!string.IsNullOrEmpty(mainTabViewId))
                {
                    _mainTabViewModel.SetMainTab(mainTabViewId);                    
                }
				
				//Set all sub tabs for the selected main tab that are visible to visible
                foreach (BriterioTabPageControl tabPage in _tabControl.AllTabPages)
                {
                    // Tabs managed by the view model are not made visible here, even when their
                    // state says visible.
                    if (!tabPage.Visible
                        && visibleSubTabs.Contains(tabPage.Name)
                        && !LegacyTabHelpers.IsViewModelManagedTab(tabPage.Name))
                    {
                        tabPage.Visible = true;
                    }
                }
            }
            finally
            {
                // Layout is resumed in finally so that an exception during the swap still ends the
                // suspension.
                _suspendFormLayout.End();
            }

            // They are notified after processing has been completed
            if (TabChanged != null)
            {                
                TabChanged(m_activeHighLevelTab);
            }

            // Set only after TabChanged, so handlers of that event still see InSubPages as false.
            m_bInSubPages = true;
        }

        private void Initialise()
        {
            //added to prevent navigation errors
            if (m_formConfig == null)
            {
                throw new Exception("Form Config is null");
            }

            // Add the tab urls to a list
            _subTabStates.AddRange(_formConfig.SubTabs.Select(st => new TabState(st.Key, st.ParentTab.Key)));
                        
            // Labels are collected from the form itself and from a child panel named pnlMainTabs;
            // the list order decides ties in GetLastTab.
            foreach (Control currentControl in m_form.Controls)
            {
                if (currentControl is TabLabel)
                    m_tabLabels.Add((TabLabel)currentControl);
                else if (currentControl.Name == "pnlMainTabs")
                {
                    foreach (Control ctrl in currentControl.Controls)
                    {
                        if (ctrl is TabLabel)
                            m_tabLabels.Add((TabLabel)ctrl);
                    }
                }
                else if(currentControl.Name == FILLER_CONTROL_NAME)
                {
                    m_lblFiller = currentControl as Label;
                }
            }

            // Selects the label with Index 0 before any navigation handler is attached.
            NewHighLevelTabSelected(0);

            // Tab Navigation in Extra Info
            var nbButton = m_form as INextButton;
            // A form that implements INextButton gets its own event wired instead of the button's
            // Click; the previous button follows the same rule.
            if (nbButton != null)
            {
                nbButton.NextButtonClicked += MoveToNextTab;
            }
            else
            {
                m_btnNextStep.Click += MoveToNextTab;
            }

            var pbButton = m_form as IPreviousButton;
            if (pbButton != null)
            {
                ((IPreviousButton)m_form).PreviousButtonClicked += MoveToPreviousTab;
            }
            else
            {
                m_btnPreviousStep.Click += MoveToPreviousTab;
            }
			
            _tabControl.ActiveTabChanged += TabControlActiveTabChanged;
        }

        private void AutoScroll(TabLabel mainTab)
        {
            if (_scrollBar == null)
            {
                // Do nothing if no scrollbar
                return;
            }

            // Label position is taken relative to the form by adding the panel's offset.
            int left = mainTab.Left + m_mainTabPanel.Left;
            int right = left + mainTab.Width;

            // The scroll bar value moves one step at a time, and the method re-reads the panel
            // offset and repeats while the label still lies past the right edge or the left edge.
            if (right > m_form.Width)
            {
                _scrollBar.Value += 1;
                AutoScroll(mainTab);
            }
            else if (left < 0)
            {
                _scrollBar.Value -= 1;
                AutoScroll(mainTab);
            }
        }

        /// <summary>
        /// Sets the subtab to visible or invisible across all contexts.
        /// </summary>
        /// <param name="subTabKey"></param>
        /// <param name="visibility"></param>
        public void SetSubTabVisibilityForAllContexts(string subTabKey, bool visibility)
        {
            // An index of -1 makes SetTabVisibility update every TabState with this key, whatever
            // its parent.
            SetSubTabVisibilityForSpecificContext(subTabKey, visibility, -1);
        }        

        /// <summary>
        /// Sets the visibility for the subtab based on its definition.
        /// The subtab is either set for all contexts, the applicant context, or the property context.
        /// </summary>
        /// <param name="subTabKey"></param>
        /// <param name="visibility"></param>
        public void SetSubTabVisibilityForCurrentContext(string subTabKey, bool visibility)
        {
            FormConfiguration.SubTab subtabDefinition = _formConfig.SubTabs.First(st => st.Key == subTabKey);
            // Property and applicant sub tabs are limited to the context now selected in their
            // data manager; ApplicantIndex and PropertyIndex return 0 when no manager has been
            // set.
            if (subtabDefinition.ParentTab.IsPropertyMainTab)
            {
                SetSubTabVisibilityForSpecificContext(subTabKey, visibility, PropertyIndex);
            }
            else if (subtabDefinition.ParentTab.IsApplicantMainTab)
            {
                SetSubTabVisibilityForSpecificContext(subTabKey, visibility, ApplicantIndex);
            }
            // Any other sub tab gets the same visibility in every context.
            else
            {
                SetSubTabVisibilityForAllContexts(subTabKey, visibility);
            }
        }

        public void SetSubTabVisibilityForSpecificContext(string subTabKey, bool visibility, int index)
        {
            SetTabVisibility(subTabKey, visibility, index);
        }

        private void SetTabVisibility(string subTabKey, bool visibility, int index)
        {
            // For a multi-context parent this resolves the parent name for that context, for
            // example mainTab2ndApp for applicant index 1.
            var targetOwnerName = GetOwnerTabName(subTabKey, index);

            foreach (TabState subTabState in _subTabStates.Where(s=>s.Name == subTabKey))
            {
                // With a real index, only the state whose parent matches the resolved owner is
                // changed, so one applicant's sub tab can be hidden while another's stays visible.
                if (index == -1 || (subTabState.Parent == targetOwnerName))
                {
                    subTabState.Visible = visibility;
                    
                    // The page is changed at once only when its parent is the active main tab;
                    // otherwise the stored flag takes effect when that main tab is next selected.
                    if (m_activeHighLevelTab != null && m_activeHighLevelTab.Equals(subTabState.Parent))
                    {
                        _tabControl.AllTabPages[subTabKey].Visible = visibility;
                    }
                }
            }
        }

        private string GetOwnerTabName(string subTabKey, int index)
        {
            // First throws if no configured sub tab has this key.
            FormConfiguration.MainTab targetOwner = _formConfig.SubTabs.First(st => st.Key == subTabKey).ParentTab;

            // ReSharper disable PossibleNullReferenceException
            if (!targetOwner.SupportsMultipleContexts || index < 0) return targetOwner.Key;
            // ReSharper restore PossibleNullReferenceException

            return ContextifyTabName(targetOwner.Key, index + 1, -1, index + 1);
        }

        private void TabControlActiveTabChanged(object sender, ActiveTabChangedEventArgs e)
        {
            try
            {
                // Only do validate if there is a next or previous tab
                if (m_bInSubPages)
                {
                    if (ValidateThisTab != null)
                    {
                        // added for nav bar issue
                        if (e.PreviousActiveTab.Tag != null && e.PreviousActiveTab.Tag.ToString() != string.Empty)
                        {
                            // A page with a non-empty Tag has trailing digits removed before
                            // validation, so a page named tabIncome2 is validated as tabIncome.
                            string subTab = Regex.Replace(e.PreviousActiveTab.Name, @"\d+$", string.Empty); 
                            ValidateThisTab(subTab);   
                        }
                        else
                        {
                            ValidateThisTab(e.PreviousActiveTab.Name);
                        } 
                        
                    }

                    foreach (TabState tab in _subTabStates)
                    {
                        // Set one tab to current
                        if (tab.Name == ((BriterioTabControl) sender).SelectedTab.Name)
                        {
                            tab.IsCurrent = true;
                            continue;
                        }

                        // And make all others in the same group to not current
                        if (tab.Parent == m_activeHighLevelTab)
                        {
                            tab.IsCurrent = false;
                            continue;
                        }
                    }
                }
                else
                {
                    if (m_HighLevelTabClicked)
                    {
                        if (ValidateThisTab != null)
                        {
                            ValidateThisTab(m_previousHighLevelTab);
                            ValidateThisTab(m_activeHighLevelTab);
                        }
                        m_HighLevelTabClicked = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from a validation handler is logged and not rethrown, so a failing
                // handler cannot stop the tab change.
                Logging.Log.Error(ex);
            }
        }

        private void RefreshTabPage(TabState tab)
        {
            if (!_tabControl.AllTabPages.Contains(tab.Name))
            {
                // A page named by a TabState but absent from the control is reported by throwing
                // rather than by skipping it.
                throw new NullReferenceException(string.Format("The tab with name/key '{0}' does not exist in the AllTabPages collection.", tab.Name));
            }
            _tabControl.AllTabPages[tab.Name].Completed = tab.Completed;
        }

        private void MoveToNextTab(object sender, EventArgs args)
        {
            MoveToNextTab();
        }

        private void MoveToPreviousTab(object sender, EventArgs args)
        {
            MoveToPreviousTab();
        }

        public void MoveToNextTab()
        {
            // Guards against a second click while the first move is still being processed.
            if (m_IsProcessing)
            {
                Logging.Log.Debug("TabManager is processing. User is clicking buttons too fast");
                return;
            }

            m_IsProcessing = true;
            try
            {
                _suspendFormLayout.Begin();

                //if we are in the subtabs and not on the last one
                if (IsOnLastSubTab())
                {
                    //If we are in one of the subtabs then move to the next main tab
                    if (_subTabStates.Any(tab => tab.Name == _tabControl.SelectedTab.Name))
                    {
                        NewHighLevelTabSelected(m_highLevelTabIndex + 1);
                    }
                }
                else
                {
                    // Otherwise NextTab starts one page further on and skips hidden pages.
                    NextTab(_tabControl.SelectedTab.Index + 1);
                }
            }
            finally
            {
                // Both the guard flag and the layout suspension are released in finally, so a
                // failed move does not lock navigation.
                m_IsProcessing = false;
                _suspendFormLayout.End();
            }          
            
        }

        public void MoveToPreviousTab()
        {
            if (m_IsProcessing)
            {   
                Logging.Log.Debug("TabManager is processing. User is clicking buttons too fast");
                return;
            }

            m_IsProcessing = true;
            try
            {
                _suspendFormLayout.Begin();

                //if we are in the subtabs and not on the first one
                if (IsOnFirstSubTab())
                {
                    //we only move to the previous main tab if we are in one of the subtabs!!!
                    if (_subTabStates.Any(tab => tab.Name == _tabControl.SelectedTab.Name))
                    {
                        NewPreviousHighLevelTabSelected(m_highLevelTabIndex - 1);
                    }
                }
                else
                {
                    // Otherwise PreviousTab starts one page back and skips hidden pages.
                    PreviousTab(_tabControl.SelectedTab.Index - 1);
                }
            }
            finally
            {
                m_IsProcessing = false;
                _suspendFormLayout.End();
            }
        }

        private bool IsOnLastSubTab()
        {
            List<BriterioTabPageControl> visibleTabs = _tabControl.AllTabPages.Where(tab => tab.Visible).ToList();
            // With no visible pages, the last index counts as 0.
            int lastTab = visibleTabs.IsEmpty() ? 0 : visibleTabs.Max(tab => tab.Index);

            return _tabControl.SelectedTab.Index == lastTab;
        }

        private bool IsOnFirstSubTab()
        {
            int firstTab = GetIndexOfFirstVisibleSubTab();

            return _tabControl.SelectedTab.Index == firstTab;
        }

        private void NextTab(int tabIndex)
        {
            //check requested tab is in range and not disposed
            if ( _tabControl.IsDisposed || tabIndex >= _tabControl.AllTabPages.Count)
            {
                //do nothing
                return;
            }

            if (_tabControl.AllTabPages[tabIndex].Visible)
            {
                    _tabControl.SelectedTab = _tabControl.AllTabPages[tabIndex];
                
            }
            else
                {
                NextTab(tabIndex + 1);
            }
        }

        private void PreviousTab(int tabIndex)
        {
            //check requested tab is in range and not disposed
            if (_tabControl.IsDisposed || tabIndex < 0)
            {
                //do nothing
                return;
            }

            if (_tabControl.AllTabPages[tabIndex].Visible)
            {
                _tabControl.SelectedTab = _tabControl.AllTabPages[tabIndex];
                
            }
            else
                {
                PreviousTab(tabIndex - 1);
            }
        }

        private void PreviousTab(TabLabel newHighLevelTab)
        {
            // Throws if the label's name is not a configured main tab.
            List<FormConfiguration.SubTab> subTabs = _formConfig.MainTabs.First(mt => mt.Key == newHighLevelTab.Name).SubTabs;

            List<BriterioTabPageControl> visibleSubTabs = _tabControl.AllTabPages
                .Where(t => subTabs.Any(st => st.Key == t.Name) && t.Visible)
                .ToList();

            // With no candidates this passes -1, which PreviousTab ignores.
            int latestTab = visibleSubTabs.IsEmpty() ? -1 : visibleSubTabs.Max(tab => tab.Index);

            PreviousTab(latestTab);
        }

        public void MoveToMainTab(TabLabel targetTab)
        {
            TabClicked(targetTab);
            // After the main-tab switch, the lowest-indexed visible page is selected explicitly.
            _tabControl.SelectedTab = _tabControl.AllTabPages[GetIndexOfFirstVisibleSubTab()];
        }

        private int GetIndexOfFirstVisibleSubTab()
        {
            List<BriterioTabPageControl> visibleSubTabs = _tabControl.AllTabPages.Where(tab => tab.Visible).ToList();

            if (!visibleSubTabs.IsEmpty())
            {
                // Returns the lowest index among visible pages; with none visible it returns the
                // last page index, and with no pages at all that is -1.
                return visibleSubTabs.Min(tab => tab.Index);
            }

            return _tabControl.AllTabPages.Count - 1;
        }

        public bool displayValidationResults(XmlNode dataNode)
        {
            // Validates from the data document's root data element with no applicant or property
            // context, so every tab found is recorded.
            return displayValidationResults(m_formConfig, dataNode.SelectSingleNode("/data"), -1, new Hashtable());
        }

        public void displayValidationResults(XmlNode dataNode, Hashtable cxContexts)
        {
            displayValidationResults(m_formConfig, dataNode.SelectSingleNode("/data"), -1, cxContexts);
        }

        public bool displayValidationResults(XmlNode currentConfig, XmlNode currentData, int applicantContext, Hashtable cxContexts)
        {
            return displayValidationResults(currentConfig, currentData, applicantContext, -1, -1, cxContexts);
        }

        private void AppendMissingNode(XmlNode parentNode, string xpathToDataNode)
        {
            //Get the pc config form type from DataManager:mgr_name
            string pcConfigFormType = m_formConfig.SelectSingleNode("//data").Attributes["mgr_name"].Value;
            //Get the pc config datafile type
            StorageManager lsManager = new StorageManager();
            XmlDocument pcConfigFormTypeData = new XmlDocument();

            switch (pcConfigFormType)
            {
                case "aipForm":
                    pcConfigFormTypeData = lsManager.GetConfigData(StorageManager.AIP_CONFIG_KEY);
                    break;
                case "fafForm":
                    pcConfigFormTypeData = lsManager.GetConfigData(StorageManager.FAF_CONFIG_KEY);
                    break;
                case "btlfafForm":
                    pcConfigFormTypeData = lsManager.GetConfigData(StorageManager.BTLFAF_CONFIG_KEY);
                    break;
                case "kfiForm":
                    pcConfigFormTypeData = lsManager.GetConfigData(StorageManager.KFI_CONFIG_KEY);
                    break;
                default:
                    throw new Exception("Form type not recognised");
            }
            if (pcConfigFormTypeData != null)
            {
                string xpathString = xpathToDataNode;
                //We ascertain whether the xpath node has a pipe(i.e "Income_and_Expenditure_list/Income_and_Expenditure/field[@name='work_transportation']|field[@name='work_travel_home_school']")
                //if true then we filter the string till just before the pipe i.e. "Income_and_Expenditure_list/Income_and_Expenditure/field[@name='work_transportation']" 
                //Then we accertain whether the string has a "field" element(which is always true).  In the case of the example we need to extract everything from the field element passed.
                //We first try to extract the node with the passed path(i.e. works if Node is "field[@Name][0]")in the case of "field[@Name][1]" the node is "dependent_age_fields"

                if (xpathToDataNode.IndexOf("|") > -1)
                {
                    // Trimming examples: "a/field[@name='x']|field[@name='y']" keeps only the part
                    // before the pipe, and "a/field[@name='x']" becomes "field[@name='x']".
                    xpathString = xpathToDataNode.Substring(0, xpathToDataNode.IndexOf("|"));
                }
                else if (xpathToDataNode.IndexOf("field") > 0)
                {
                    xpathString = xpathToDataNode.Substring(xpathToDataNode.IndexOf("field"));
                }

                // "/@value" is seven characters, so "field[@name='x']/@value" becomes
                // "field[@name='x']", selecting the field element rather than its attribute.
                if (xpathString.EndsWith("@value"))
                {
                    xpathString = xpathString.Substring(0, xpathString.Length - 7);
                }
                XmlNode dataNode = pcConfigFormTypeData.SelectSingleNode(string.Format("form/data//{0}", xpathString));
                if (dataNode != null)
                {
                    // The template node is cloned and imported deeply into the data document, then
                    // appended under the data node the search started from.
                    parentNode.AppendChild(parentNode.OwnerDocument.ImportNode(dataNode.Clone(), true));
                }
            }
        }

        private bool IsFieldValid(string nodeName, XPathNavigator dataNavigator)
        {
            bool fieldIsValid = true;
            // First looks for the field by its name anywhere below the current data node.
            var xpathField = $".//field[@name='{nodeName}']";
            XPathNodeIterator newLocation = dataNavigator.Select(xpathField);

            if (!newLocation.MoveNext())
            {
                // Look for a multi- node field
                XmlNode configNode = m_formConfig.SelectSingleNode($"//field[@name='{nodeName}']");
                // Falls back to the config's data_path for the field, taking the nearest field
                // element at or above that path; a field with no config entry or no data_path
                // throws here.
                string targetPath = configNode.Attributes["data_path"].Value;
                xpathField = $".//{targetPath}/ancestor-or-self::field";
                newLocation = dataNavigator.Select(xpathField);


                if (!newLocation.MoveNext())
                {
                    Logging.Log.WarnFormat("The field with XPath '{0}' was not found", xpathField);
                    XmlNode currentNode = ((IHasXmlNode)dataNavigator).GetNode();

                    // Append the missing node to the data model
                    AppendMissingNode(currentNode, xpathField);
                    Logging.Log.WarnFormat("Added the field with XPath '{0}'", xpathField);
                }
            }

            // Check if the field is validated in the ViewModel framework
            var xmlNode = newLocation.Current.UnderlyingObject as XmlNode;

            // When a framework adaptor is set, in-scope fields are judged by the view-model
            // framework first.
            if (FrameworkAdaptor != null && xmlNode != null && xmlNode.IsInScope())
            {
                fieldIsValid = FrameworkAdaptor.IsFieldValid(xmlNode.GetModelXPath());
            }

            if (fieldIsValid)
            {
                // Fields marked in_scope="0" count as valid without checking their errors.
                bool inScope = newLocation.Current.GetAttribute("in_scope", newLocation.Current.NamespaceURI) != "0";

                if (inScope)
                {
                    bool hasErrors;
                    if (_errorNodeXPath == null)
                    {
                        // Only child errors elements with error_level above 1 make a field
                        // invalid; the expression is compiled once and shared as a static.
                        _errorNodeXPath = dataNavigator.Compile(string.Format("errors[@error_level > {0}]", 1));
                    }
                    XPathNodeIterator errorSearch = newLocation.Current.Select(_errorNodeXPath);
                    hasErrors = errorSearch.MoveNext();
                    fieldIsValid = !hasErrors;

                }
            }

            // Only the first match is checked; a further match is only logged.
            if (newLocation.MoveNext())
            {
                Logging.Log.WarnFormat("More than one node was yielded by the XPath '{0}'. This is unlikely to be the expected behaviour", xpathField);
            }
            return fieldIsValid;
        }

        private bool IsCxSelectorValid(XPathNavigator configNavigator, XPathNavigator dataNavigator, int applicantContext, int propertyContext, int employmentContext, Hashtable cxContexts, MainTabViewModel mainTabViewModel)
        {
            bool cxSelectorIsValid = true;
            string dataPath = configNavigator.GetAttribute("data_path", configNavigator.NamespaceURI);

            // A cx_selector without a data_path attribute throws, since there is no data list to
            // repeat over.
            if (dataPath.Length > 0)
            {
                XPathNodeIterator cxNavigator = dataNavigator.Select(dataPath);
                if (!cxNavigator.MoveNext())
                {
                    Logging.Log.WarnFormat("The cx selector with a data_path of '{0}' has not yielded any data", dataPath);
                }
                // Numbers the data nodes from 1, and this number becomes the context passed down
                // for the list being repeated.
                int contextCount = 1;
                configNavigator.MoveToFirstChild(); // move to maintab
                var tempNavigator = configNavigator.Clone();

                // For each data node, every sibling config element from the selector's first child
                // onward is checked again, starting from the saved position each time.
                do
                {
                    configNavigator.MoveTo(tempNavigator);

                    do
                    {
                        // Data nodes that are themselves out of scope, or have an out-of-scope
                        // ancestor, are skipped.
                        if (cxNavigator.Current.Select("ancestor-or-self::*[@in_scope='0']").Count == 0)
                        {
                            switch (dataPath)
                            {
                                case "applicant_list/applicant":
                                    // The running count replaces only the context that belongs to
                                    // the list; for example, the second applicant node is checked
                                    // with applicantContext 2 while the other contexts pass
                                    // through unchanged.
                                    cxSelectorIsValid &= PerformTabColouring(configNavigator, cxNavigator.Current, contextCount, propertyContext, employmentContext, cxContexts, mainTabViewModel);
                                    break;
                                case "employment_list/employment":
                                    cxSelectorIsValid &= PerformTabColouring(configNavigator, cxNavigator.Current, applicantContext, propertyContext, contextCount, cxContexts, mainTabViewModel);
                                    break;
                                case "Property_list/Property":
                                    cxSelectorIsValid &= PerformTabColouring(configNavigator, cxNavigator.Current, applicantContext, contextCount, employmentContext, cxContexts, mainTabViewModel);
                                    break;
                                default:
                                    cxSelectorIsValid &= PerformTabColouring(configNavigator, cxNavigator.Current, applicantContext, propertyContext, employmentContext, cxContexts, mainTabViewModel);
                                    break;
                            }
                        }
                    } while (configNavigator.MoveToNext());

                    contextCount++;
                } while (cxNavigator.MoveNext());
            }
            else
            {
                throw new Exception(string.Format("The data_path attribute could not be found when the config navigator was positioned on the node named '{0}'", configNavigator.Name));
            }
            return cxSelectorIsValid;
        }

        public bool displayValidationResults(XmlNode currentConfig, XmlNode currentData, int applicantContext, int propertyContext, int employmentContext, Hashtable cxContexts)
        {
            // Setup
            _validTabs = new ArrayList();
            _invalidTabs = new ArrayList();
            _validMainTabs = new ArrayList();
            _invalidMainTabs = new ArrayList();

            // Perform selector validation
            XPathNavigator configNavigator = currentConfig.CreateNavigator();
            XPathNavigator dataNavigator = currentData.CreateNavigator();

            if (_childNodes == null)
            {
                _childNodes = configNavigator.Compile("child::*");
            }

            // Applicant and property contexts are turned from 0-based to 1-based here, while -1,
            // meaning no context, is kept.
            applicantContext = (applicantContext == -1) ? applicantContext : (applicantContext + 1);
            propertyContext = (propertyContext == -1) ? propertyContext : (propertyContext + 1);

            // Create the first mainTabViewModel
            MainTabViewModel model = null;

            // Starts the recursive walk with no main-tab view model; one is picked up when a
            // maintab element is reached.
            bool isValid = PerformTabColouring(configNavigator, dataNavigator, applicantContext, propertyContext, employmentContext, cxContexts, model);

            // Tidy up, and set the colours of the sub tabs
            foreach (string name in _invalidTabs)
            {
                SetSubTabColour(name, false);
            }

            foreach (string name in _validTabs)
            {
                SetSubTabColour(name, true);
            }

            // Tidy up, and set the colours of the main tabs
            foreach (string name in _invalidMainTabs)
            {
                // A null lookup result is skipped; a label already not completed is left as it is.
                var lbl = (TabLabel)m_tabLabels.GetControl(name);

                if (lbl != null)
                {
                    //Tab is complete...
                    if (lbl.TabCompleted)
                    {
                        //...but is invalid. Probably a control in the tab is invalid.
                        //...uncomplete it
                        lbl.TabCompleted = false;
                    }
                }
            }

            foreach (string name in _validMainTabs)
            {
                var lbl = (TabLabel)m_tabLabels.GetControl(name);

                if (lbl != null)
                {
                    if (!(lbl.TabCompleted))
                    {
                        lbl.TabCompleted = true;
                    }
                }
            }
            return isValid;
        }

        /// <summary>
        /// Go through the list of validation checks comparing config and data files for
        /// current node levels.
        /// </summary>
        /// <param name="configNavigator">Points to the current configuration node.</param>
        /// <param name="dataNavigator">Points to the current data node.</param>
        private bool PerformTabColouring(XPathNavigator configNavigator, XPathNavigator dataNavigator, int applicantContext, int propertyContext, int employmentContext, Hashtable cxContexts, MainTabViewModel mainTabViewModel = null)
        {
            bool isTabValid = true;
            XPathNodeIterator parserNavigator = null;
            string currentConfigNode = configNavigator.Name;
            switch (currentConfigNode)
            {
                case "config":
                    {
                        // Every child is walked and the results of the children are combined.
                        parserNavigator = configNavigator.Select(_childNodes);
                        // The results of all children are combined with AND, and every child is
                        // visited even after one fails.
                        while (parserNavigator.MoveNext())
                        {
                            isTabValid &= PerformTabColouring(parserNavigator.Current, dataNavigator, applicantContext, propertyContext, employmentContext, cxContexts, mainTabViewModel);
                        }
                        break;
                    }

                case "field":
                    {
                        isTabValid = IsFieldValid(configNavigator.GetAttribute("name", configNavigator.NamespaceURI), dataNavigator);
                        break;
                    }

                case "cx_selector":
                    {
                        isTabValid = IsCxSelectorValid(configNavigator, dataNavigator, applicantContext, propertyContext, employmentContext, cxContexts, mainTabViewModel);
                        break;
                    }

                case "maintab":
                case "tab":
                    {
                        // Context numbers rename the tab, so a repeated applicant or property
                        // section reports under the tab name for that context.
                        string tabName = ContextifyTabName(configNavigator.GetAttribute("name", configNavigator.NamespaceURI), applicantContext, employmentContext, propertyContext);
                        if (currentConfigNode == "maintab")
                        {
                            // Only a main tab picks up a view model, and its children inherit it
                            // through the parameter.
                            mainTabViewModel = GetManagedMainTabViewModel(tabName);
                        }

                        parserNavigator = configNavigator.Select("child::*");

                        // A maintab visits all its children so each sub tab is recorded, while a
                        // plain tab stops at its first invalid child; the single "|" is a boolean
                        // OR with both sides evaluated.
                        while (parserNavigator.MoveNext() && (currentConfigNode == "maintab" | isTabValid))
                        {
                            isTabValid &= PerformTabColouring(parserNavigator.Current, dataNavigator, applicantContext, propertyContext, employmentContext, cxContexts, mainTabViewModel);
                        }

                        if ((currentConfigNode == "maintab") && mainTabViewModel != null)
                        {
                            // A managed main tab is also invalid when its view model reports
                            // errors, and so is a sub tab whose view model reports errors.
                            isTabValid &= !mainTabViewModel.HasErrors;
                        }

                        if ((currentConfigNode == "tab") && (mainTabViewModel != null))
                        {
                            string viewModelTabName = MainTabNamesHelpers.ConvertSubTabNameToViewModelId(tabName);
                            if (!string.IsNullOrEmpty(viewModelTabName))
                            {
                                SubTabViewModelBase subTabViewModel = mainTabViewModel.SubTabs.FirstOrDefault(st => st.Id == viewModelTabName);
                                if (subTabViewModel != null)
                                {
                                    isTabValid &= !subTabViewModel.HasErrors;
                                }
                            }
                        }

                        // A tab is recorded when no applicant or property context is active, when
                        // its context matches the selected applicant or property (turned back to
                        // 0-based), or when it is a main tab.
                        if ((
                             (applicantContext == -1 && propertyContext == -1)
                             || (
                                   ApplicantIndex == (applicantContext - 1)
                                   || PropertyIndex == (propertyContext - 1)
                                   || (currentConfigNode == "maintab")
                             )
                        )
                        )
                        {
                            if (isTabValid)
                            {
                                if (currentConfigNode == "maintab")
                                {
                                    _validMainTabs.Add(tabName);
                                }
                                else
                                {
                                    _validTabs.Add(tabName);
                                }
                            }
                            else
                            {
                                if (currentConfigNode == "maintab")
                                {
                                    _invalidMainTabs.Add(tabName);
                                }
                                else
                                {
                                    _invalidTabs.Add(tabName);
                                }
                            }
                        }

                        break;
                    }
            }

            return isTabValid;
        }

        private MainTabViewModel GetManagedMainTabViewModel(string mainTabName)
        {
            // Returns null when no main view model is set or the name has no view-model id, and
            // this turns off the view-model error checks for that subtree.
            if (_mainTabViewModel == null)
            {
                return null;
            }

            // Only get a mainTabViewModel if it's going to be managed
            string mainTabViewModelName = MainTabNamesHelpers.ConvertMainTabNameToId(mainTabName);
            if (string.IsNullOrEmpty(mainTabViewModelName))
            {
                return null;
            }

            // Only get mainTabViewModels for Main Tabs going to be managed.
            return _mainTabViewModel.GetTab(mainTabViewModelName);
        }

        private string ContextifyTabName(string tabName, int applicantContext, int employmentContext, int propertyContext)
        {
            var contextifiedTabName = tabName;

            switch (tabName)
            {
                // Examples: tab2ndApp with applicant 1 becomes tab1stApp, tab1stApp with applicant
                // 2 becomes tab2ndApp, and mainTab1stApp with applicant 3 becomes mainTab3rdApp;
                // other applicant values leave the name unchanged.
                case "tab2ndApp":
                    if (applicantContext == 1)
                    {
                        contextifiedTabName = "tab1stApp";
                    }
                    break;
                case "tab1stApp":
                    if (applicantContext == 2)
                    {
                        contextifiedTabName = "tab2ndApp";
                    }
                    break;
                case "mainTab1stApp":
                    switch (applicantContext)
                    {
                        case 2:
                            contextifiedTabName = "mainTab2ndApp";
                            break;
                        case 3:
                            contextifiedTabName = "mainTab3rdApp";
                            break;
                        case 4:
                            contextifiedTabName = "mainTab4thApp";
                            break;
                    }
                    break;
                case "tabProperty1":
                    // This is needed to fix the name for tabProperty1.
                    // For the first property, the tab name always becomes "tabProperty1".
                    contextifiedTabName = "tabProperty" +
                                          ((propertyContext == -1) ? "1" : propertyContext.ToString());
                    break;
                default:
                    // Any other name gets the employment number appended when it is above 1; for
                    // example, tabIncome with employment 2 becomes tabIncome2, while employment 1
                    // or -1 leaves it unchanged.
                    if (employmentContext > 1)
                    {
                        contextifiedTabName = string.Format("{0}" + employmentContext.ToString(), tabName);
                    }
                    break;
            }

            return contextifiedTabName;
        }

        private void SetSubTabColour(string key, bool complete)
        {

            // Names with no TabState are ignored, and a page is refreshed only when its Completed
            // flag actually changes.
            TabState tab = _subTabStates.FirstOrDefault(s => s.Name == key);

            if (tab == null)
            {
                return;
            }

            if (complete && !tab.Completed)
            {
                tab.Completed = true;
                RefreshTabPage(tab);
            }

            if (!complete && tab.Completed)
            {
                tab.Completed = false;
                RefreshTabPage(tab);
            }
        }

        #region Dynamically show and hide Main Tabs

        public void ShowMainTab(TabLabel tab)
        {
            // Appends the label after the highest-indexed label as a full tab.
            ShowMainTab(tab, GetLastTab().Index + 1);
        }

        public void ShowMainTab(TabLabel tab, int newIndex)
        {
            ShowMainTab(tab, newIndex, false);
        }        

        public void ShowMainTab(TabLabel tab, int newIndex, bool halfTab)
        {
            // Only a label with Index 0 or below is shown, which includes the -1 that the hide
            // methods set, and only at a non-negative index; a full tab also widens the scroll
            // range by one.
            if (tab.Index <= 0 && newIndex >= 0)
            {
                if (!halfTab)
                {
                    ShowFullMainTab(tab, newIndex);

                    if(_scrollBar != null)
                    {
                        _scrollBar.Maximum += 1;
                    }
                }
                else
                {
                    ShowHalfMainTab(tab, newIndex);
                }
            }
        }

        private void ShowFullMainTab(TabLabel tab, int newIndex)
        {
            int currentHighestIndex = 0;
            int xLocOfNewIndex = 0;
            int nextHighestXLoc = 0;

            // Highest index and the X of the label at newIndex are read before shifting; each
            // label at or after newIndex moves one slot right, for example from X 202 to 303 with
            // width 100.
            foreach (TabLabel tempTab in m_tabLabels)
            {
                if (tempTab.Name != tab.Name)
                {
                    if (tempTab.Index > currentHighestIndex)
                    {
                        currentHighestIndex = tempTab.Index;
                        nextHighestXLoc = tempTab.Location.X;
                    }                    
                    if (tempTab.Index >= newIndex)
                    {
                        if (tempTab.Index == newIndex)
                        {
                            xLocOfNewIndex = tempTab.Location.X;
                        }
                        tempTab.Index += 1;
                        tempTab.Location = new Point(tempTab.Location.X + (tempTab.Width + TAB_SPACE),
                                                     tempTab.Location.Y);

                        // A label pushed past the form's width makes the scroll bar visible.
                        if (_scrollBar != null && tempTab.Location.X >= tempTab.ParentForm.Width)
                            _scrollBar.Visible = true;
                    }
                }
            }

            // An index beyond one past the highest leaves the label's index and position
            // unchanged.
            if (newIndex <= (currentHighestIndex + 1))
            {
                tab.Index = newIndex;

                // The new label takes the X the displaced label had; with no label at that index
                // it goes one slot right of the highest label.
                if (xLocOfNewIndex > 0)
                {
                    tab.Location = new Point(xLocOfNewIndex, tab.Location.Y);
                }
                else
                {
                    tab.Location = new Point(nextHighestXLoc + (tab.Width + TAB_SPACE), tab.Location.Y);
                }
            }

            UpdateFiller();
        }

        private void ShowHalfMainTab(TabLabel tab, int newIndex)
        {
            // Currently no need to update position of existing tabs is newIndex == 0 as half tab can only ever be added after a full tab
            if (newIndex > 0)
            {
                foreach (TabLabel tempTab in m_tabLabels)
                {
                    if (tempTab.Name != tab.Name)
                    {
                        // Later labels only get their index raised, since a half tab shares the
                        // column of the label before it and nothing moves sideways.
                        if (tempTab.Index >= newIndex)
                        {
                            tempTab.Index += 1;
                        }
                        else if (tempTab.Index == (newIndex - 1))
                        {
                            // Trim tab height to be half height
                            tempTab.TabHeight = ((tempTab.Height - 1) / 2);
                            tab.Index = newIndex;
                            tab.Location = new Point(tempTab.Location.X, tempTab.Location.Y + tempTab.Height + 1);
                        }
                    }
                }
            }
        }

        public void HideMainTab(TabLabel tab)
        {
            int tabIndex = tab.Index;

            if (tabIndex >= 0)
            {
                // A label whose TabHeight is below 43 is treated as a half tab; hiding it neither
                // shifts positions nor changes the scroll range.
                if (!IsHalfTab(tab))
                {
                    HideMainFullTab(tab);

                    if (_scrollBar != null)
                    {
                        _scrollBar.Maximum -= 1;
                    }
                }
                else
                {
                    HideMainHalfTab(tab);
                }
            }
        }

        private void HideMainFullTab(TabLabel tab)
        {
            int tabIndex = tab.Index;
            foreach (TabLabel tempTab in m_tabLabels)
            {
                // Each later label moves one index and one slot left to close the gap.
                if (tempTab.Name != tab.Name && tempTab.Index > tabIndex)
                {
                    tempTab.Index -= 1;
                    tempTab.Location = new Point(tempTab.Location.X - (tempTab.Width + TAB_SPACE), tempTab.Location.Y);
                }
            }

            // A hidden label gets index -1 and is moved fully off the left edge, which lets
            // ShowMainTab accept it again.
            tab.Index = -1;
            tab.Location = new Point(tab.Width * -1, tab.Location.Y);

            UpdateFiller();
        }

        private void HideMainHalfTab(TabLabel tab)
        {
            int tabIndex = tab.Index;
            foreach (TabLabel tempTab in m_tabLabels)
            {
                if (tempTab.Name != tab.Name)
                {
                    if (tempTab.Index > tabIndex)
                    {
                        tempTab.Index -= 1;
                    }
                    else if (tempTab.Index == (tabIndex - 1))
                    {
                        // Inverts the halving in ShowHalfMainTab, for example 42 becomes 85, on
                        // the label just above the hidden half tab.
                        tempTab.TabHeight = (tempTab.Height*2) + 1;
                        tempTab.Height = tempTab.TabHeight;
                    }
                }
            }

            tab.Index = -1;
            tab.Location = new Point(tab.Width * -1, tab.Location.Y);
        }
        
        #endregion

        public void MoveMainTab(TabLabel tab, int newIndex)
        {
            if (tab.Index != newIndex)
            {
                // Showing again uses the full-tab path, so moving a half tab brings it back as a
                // full tab.
                HideMainTab(tab);
                ShowMainTab(tab, newIndex);
            }
        }

        private void UpdateFiller()
        {
            // The filler label is only managed on forms without a scroll bar.
            if (_scrollBar != null)
            {
                return;
            }

            int remainingTabCount;

            TabLabel lastTab = GetLastTab();

            // must be full tab
            remainingTabCount = ((m_form.Width - (lastTab.Location.X + lastTab.Width)) / lastTab.Width);
            if (remainingTabCount <= 0)
            {
                m_lblFiller.Location = new Point(lastTab.Location.X + lastTab.Width, m_lblFiller.Location.Y);
                m_lblFiller.Width = 0;
            }
            else
            {
                m_lblFiller.Location = new Point(lastTab.Location.X + (lastTab.Width + TAB_SPACE), m_lblFiller.Location.Y);
                m_lblFiller.Width = (lastTab.Width * remainingTabCount) + (remainingTabCount - TAB_SPACE);
            }
        }

        private TabLabel GetLastTab()
        {
            TabLabel lastTab = null;
            int lastTabIndex = -1;

            foreach (TabLabel tempTab in m_tabLabels)
            {
                // Using >= means that among equal indexes the later label in the list wins; with
                // no labels this returns null.
                if (tempTab.Index >= lastTabIndex)
                {
                    lastTab = tempTab;
                    lastTabIndex = tempTab.Index;
                }
            }

            return lastTab;
        }

        private bool IsHalfTab(TabLabel tab)
        {
            return tab.TabHeight < 43;
        }

        public int GetTotalTabMenuWidth()
        {
            TabLabel lastTab = GetLastTab();

            return (lastTab.Location.X + lastTab.Width + TAB_SPACE);
        }

        public void Dispose()
        {
            // Unsubscribes from the button's Click when a button is present, and otherwise from
            // the form's interface event.
            if (m_btnNextStep != null)
            {
                m_btnNextStep.Click -= MoveToNextTab;
            }
            else
            {
                ((INextButton) m_form).NextButtonClicked -= MoveToNextTab;
            }

            if (m_btnPreviousStep != null)
            {
                m_btnPreviousStep.Click -= MoveToPreviousTab;
            }
            else
            {
                ((IPreviousButton) m_form).PreviousButtonClicked -= MoveToPreviousTab;
            }
        }

        #region Main Tab Option

        public static void setMainTabOptionScope(TabLabel mainTab, bool isInScope)
        {
            // Only visibility changes; the label keeps its index and position, so the other labels
            // do not move.
            mainTab.Visible = isInScope;
        }

        #endregion

        public void SetContextManagers(xmlDataManager applicantMgr, xmlDataManager propertyMgr)
        {
            _applicantMgr = applicantMgr;
            _propertyMgr = propertyMgr;
        }

        private int ApplicantIndex
        {
            get
            {
                if (_applicantMgr != null)
                {
                    // Selected row of the applicant manager, or 0 when SetContextManagers has not
                    // supplied one.
                    return _applicantMgr.selectedIndex;
                }

                return 0;
            }
        }

        private int PropertyIndex
        {
            get
            {
                if (_propertyMgr != null)
                {
                    return _propertyMgr.selectedIndex;
                }

                return 0;
            }
        }

        /// <summary>
        /// Optional; when set, IsFieldValid lets it decide the validity of in-scope fields.
        /// </summary>
        public LegacyFrameworkAdaptor FrameworkAdaptor { get; set; }
    }
}
