/*
 * Shows a window listing the invalid fields of one stored form and navigates the open editor to
 * any entry the user picks. The constructor reads the form's XML from StorageManager and turns its
 * config into two-digit tab position tables. Show asks the parent to open the form, takes the
 * first MDI child implementing INROForm, subscribes to its events and fills the list from two
 * sources: view-model errors pushed by FormViewModelErrorsService, and legacy data fields matched
 * by XPath. Every entry carries a "main_sub_index" string key that AddItemToList uses to keep the
 * list sorted. m_IsProcessing keeps navigation from running while the list is being built or
 * another navigation is running, and the window closes when the list empties or the editor closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.Offline.TabControl;
using DorraBex.Forms.Controls;
using DorraBex.Offline.XmlManager;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities;
using DorraBex.ViewModels.Services;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Tabs;
using DorraBex.DataModel.Enums;
namespace DorraBex.Offline.CaseTracking.Forms;

public class InvalidFormDetails : Form
{
	/// <summary>
	/// Raises the view-model error add and remove events and the tab focus requests handled in
	/// ProcessViewModel.
	/// </summary>
	private readonly FormViewModelErrorsService _formViewModelErrorsService;

	/// <summary>
	/// Starts true, so FocusOnInvalidField does nothing until Show has finished loading.
	/// </summary>
	private bool m_IsProcessing = true;

	/// <summary>
	/// Matches data fields that are in scope (in_scope is '1' or absent) and have at least one
	/// error with error_level above 1.
	/// </summary>
	private readonly string xPathInvalidFields = "//field[@in_scope = '1' or not(@in_scope)][errors[@error_level > 1]]";

	/// <summary>
	/// Yields the field's own control attribute, or the control attributes of leaf collaborator
	/// descendants; GetControlNameFromFieldNode takes the first.
	/// </summary>
	private readonly string xPathFindControlAttribute = "self::field[@control]/@control|descendant::collaborator[count(collaborator) = 0][@control]/@control";

	/// <summary>
	/// Any match means some ancestor is explicitly out of scope, and ProcessLegacyFormData then
	/// skips the field.
	/// </summary>
	private readonly string xPathOutScopeParents = "ancestor::*[@in_scope='0']";

	private string m_formType;

	private IFormIllustration formIllustration;

	private int m_formId;

	private int m_timesUpdated;

	private StorageManager m_storage;

	private XmlNode m_dataNode;

	private XmlNode m_configNode;

	private IShowForm m_parentForm;

	private INROForm m_form;

	private TabManager m_tabManager;

	/// <summary>
	/// Main tab name to two-digit position in config order; this is the first segment of every sort
	/// key.
	/// </summary>
	private Dictionary<string, string> _mainTabOrders = new Dictionary<string, string>();

	private Dictionary<string, string> _subTabOrders = new Dictionary<string, string>();

	private XPathExpression xpathExpressionGetInvalidFields;

	private XPathExpression xPathExpressionFindControlAttribute;

	private XPathExpression xPathExpressionOutScopeParents;

	/// <summary>
	/// Holds XmlListItem and FormViewModelError entries together, ordered by SortOrder.
	/// </summary>
	private BindingList<ListItem> _itemList = new BindingList<ListItem>();

	private Button btnOK;

	private ListBox lstInvalidFields;

	private Panel pnlTop;

	private Label lblHelp;

	private Panel pnlBottom;

	private Panel pblMid;

	private Label lblRefresh;

	private Container components;

	/// <summary>
	/// ProcessLegacyFormData returns early while this is set, so a data change raised during a
	/// double-click navigation does not rebuild the list.
	/// </summary>
	private bool doubleClicked;

	public InvalidFormDetails(string formType, int formId, IShowForm parentForm)
	{
		InitializeComponent();
		m_formType = formType;
		formIllustration = FormTypeUtils.GetFormIllustration(formType);
		m_formId = formId;
		m_parentForm = parentForm;
		// Needs m_formType and m_formId, so it must run after they are assigned.
		LoadFormData();
		_formViewModelErrorsService = new FormViewModelErrorsService();
		ListItem listItem = null;
		lstInvalidFields.DataSource = _itemList;
		lstInvalidFields.DisplayMember = DorraBex.Utilities.StringUtils.StringFrom.Expr<string>(() => listItem.Text);
	}

	/// <summary>
	/// Calls are removed by the compiler unless DEBUG is defined.
	/// </summary>
	[Conditional("DEBUG")]
	private void MakeLblRefreshVisible(bool isVisible)
	{
		lblRefresh.Visible = true;
	}

	/// <summary>
	/// Compiles the three XPath expressions first, because they are used later even when no data
	/// loads. An empty form type or an id of zero or less leaves both nodes null, and
	/// ProcessLegacyFormData then adds nothing.
	/// </summary>
	private void LoadFormData()
	{
		xpathExpressionGetInvalidFields = DynamicContext.Compile(xPathInvalidFields);
		xPathExpressionFindControlAttribute = DynamicContext.Compile(xPathFindControlAttribute);
		xPathExpressionOutScopeParents = DynamicContext.Compile(xPathOutScopeParents);
		m_storage = new StorageManager();
		if (m_formType.Length <= 0 || m_formId <= 0)
		{
			return;
		}
		// The storage key is the type followed by the id, for example "FAF" and 12 give "FAF12".
		XmlDocument xmlDocument = m_storage.GetData(m_formType + m_formId) as XmlDocument;
		if (xmlDocument != null)
		{
			m_dataNode = xmlDocument.SelectSingleNode("/form/data");
			m_configNode = xmlDocument.SelectSingleNode("/form/config");
			using XmlNodeReader xmlNodeReader = new XmlNodeReader(m_configNode);
			LoadTabOrders(xmlNodeReader);
		}
	}

	/// <summary>
	/// Walks the config in document order, giving each maintab and tab start element the next value
	/// of its own counter. For maintabs "tabA", "tab1stApp" and "tabB", the values are tabA "00",
	/// tab1stApp "01", tab2ndApp "02" and tabB "03". Keys compare as strings, so the order holds
	/// only while each counter stays below 100.
	/// </summary>
	private void LoadTabOrders(XmlNodeReader configReader)
	{
		int mainTabIndex = 0;
		int subTabIndex = 0;
		while (configReader.Read())
		{
			if (!configReader.IsStartElement())
			{
				continue;
			}
			switch (configReader.LocalName)
			{
			case "maintab":
			{
				string tabName = configReader.GetAttribute("name");
				if (tabName == "tab1stApp" || tabName == "tab2ndApp")
				{
					// Both applicant slots are reserved together, so only one name of each pair
					// may appear in the config, because Dictionary.Add throws on a repeated key.
					_mainTabOrders.Add("tab1stApp", mainTabIndex++.ToString("00"));
					_mainTabOrders.Add("tab2ndApp", mainTabIndex++.ToString("00"));
				}
				else if (tabName == "mainTab1stApp")
				{
					_mainTabOrders.Add("mainTab1stApp", mainTabIndex++.ToString("00"));
					_mainTabOrders.Add("mainTab2ndApp", mainTabIndex++.ToString("00"));
				}
				else if (tabName == "tabProperty1")
				{
					// Reserves 49 consecutive slots. If mainTabIndex is 5, tabProperty1 through
					// tabProperty49 get "05" to "53", so property numbers must stay within 1 to
					// 49.
					for (int index = 1; index < 50; index++)
					{
						_mainTabOrders.Add("tabProperty" + index, mainTabIndex++.ToString("00"));
					}
				}
				else
				{
					_mainTabOrders.Add(tabName, mainTabIndex++.ToString("00"));
				}
				continue;
			}
			case "tab":
			{
				string tabName = configReader.GetAttribute("name");
				// One counter and one dictionary serve all main tabs, so tab names must be unique
				// across the whole config.
				_subTabOrders.Add(tabName, subTabIndex++.ToString("00"));
				continue;
			}
			default:
				continue;
			}
		}
	}

	/// <summary>
	/// Rebuilds only the legacy entries, leaving view-model errors in place, and closes the window
	/// if nothing at all remains.
	/// </summary>
	private void ProcessLegacyFormData()
	{
		if (doubleClicked)
		{
			return;
		}
		m_IsProcessing = true;
		if (m_dataNode != null && m_configNode != null)
		{
			int errorIndex = 0;
			m_timesUpdated++;
			lstInvalidFields.BeginUpdate();
			// A snapshot is taken because removing from the BindingList while enumerating it would
			// throw.
			foreach (XmlListItem item in _itemList.OfType<XmlListItem>().ToList())
			{
				_itemList.Remove(item);
			}
			foreach (XmlNode invalidField in XmlUtils.GetXmlNodesEnumerable(m_dataNode, xpathExpressionGetInvalidFields))
			{
				XmlNode[] outOfScopeParents = XmlUtils.GetXmlNodesEnumerable(invalidField, xPathExpressionOutScopeParents).ToArray();
				if (outOfScopeParents.Length != 0)
				{
					continue;
				}
				string valueAttribute = XmlUtils.GetAttribute(invalidField, "value");
				// A field whose text is "{null}" but that still has a value attribute is not
				// listed.
				if (invalidField.InnerText == "{null}" && !string.IsNullOrEmpty(valueAttribute))
				{
					continue;
				}
				string fieldName = invalidField.Attributes["name"].Value;
				// Looks the field up by name first, then by a data_path that contains the name
				// predicate.
				XmlNode configField = m_configNode.SelectSingleNode($".//field[@name='{fieldName}']");
				if (configField == null)
				{
					configField = m_configNode.SelectSingleNode($".//field[contains(@data_path, \"@name='{fieldName}'\")]");
				}
				if (configField == null)
				{
					continue;
				}
				string fieldLabel = string.Empty;
				// The label comes from displayText on the data node, then display_text in the
				// config, then the raw name.
				XmlAttribute labelAttribute = invalidField.Attributes["displayText"];
				if (labelAttribute == null)
				{
					labelAttribute = configField.Attributes["display_text"];
				}
				if (labelAttribute == null)
				{
					labelAttribute = invalidField.Attributes["name"];
				}
				fieldLabel = labelAttribute.Value;
				XmlNode subTabNode = configField.SelectSingleNode("ancestor::tab");
				XmlNode mainTabNode = configField.SelectSingleNode("ancestor::maintab");
				string subTabLabel = string.Empty;
				string mainTabLabel = string.Empty;
				string sortOrder = string.Empty;
				string errorText = string.Empty;
				XmlListItem listItem;
				// Only fields under both a tab and a maintab get a keyed entry; any other field
				// becomes an "Unknown Field" entry.
				if (subTabNode != null && mainTabNode != null)
				{
					subTabLabel = subTabNode.Attributes["display_text"].Value;
					mainTabLabel = mainTabNode.Attributes["display_text"].Value;
					string mainTabName = mainTabNode.Attributes["name"].Value;
					// The label is built from the applicant number, and the tab name is remapped
					// so the key uses that applicant's own slot.
					if (mainTabName == "tab2ndApp" || mainTabName == "tab1stApp" || mainTabName == "mainTab1stApp")
					{
						int applicant = XmlApplicants.GetApplicant(invalidField);
						mainTabLabel = applicant + Utils.GetOrdinal(applicant) + " Applicant";
						if (mainTabName == "tab2ndApp" && applicant == 1)
						{
							mainTabName = "tab1stApp";
						}
						else if (mainTabName == "tab1stApp" && applicant == 2)
						{
							mainTabName = "tab2ndApp";
						}
						else if (mainTabName == "mainTab1stApp" && applicant == 2)
						{
							mainTabName = "mainTab2ndApp";
						}
					}
					else if (m_formType.StartsWith("BTL") && mainTabName.StartsWith("tabProperty"))
					{
						// For BTL forms the property number picks the key tabProperty<n>, so n
						// must be one of the 49 reserved slots.
						int property = XmlProperties.GetProperty(invalidField);
						mainTabLabel = property + Utils.GetOrdinal(property) + " Property";
						mainTabName = "tabProperty" + property;
					}
					XmlNode parentNode = configField.ParentNode;
					// Inside a cx_selector, the item position is appended to the sub-tab label,
					// for example "Address 2"; position 0 leaves the label unchanged.
					if (parentNode != null && configField.ParentNode.Name == "cx_selector")
					{
						string selectorDataPath = parentNode.Attributes["data_path"].Value;
						string name = invalidField.ParentNode.Name;
						int positionOfCurrentItem = XmlProperties.GetPositionOfCurrentItem(invalidField, name, selectorDataPath);
						if (positionOfCurrentItem != 0)
						{
							subTabLabel = $"{subTabLabel} {positionOfCurrentItem}";
						}
					}
					// Uses only the first error, with any "Warning: " prefix removed.
					errorText = invalidField.SelectSingleNode("errors/error").Attributes["error_text"].Value.Replace("Warning: ", "");
					string itemText = $"{mainTabLabel} - {subTabLabel} - {fieldLabel} ({errorText})";
					// Main "03", sub "07" and errorIndex 12 give "03_07_0012"; errorIndex counts
					// entries added in this pass, so fields on the same tab keep their XML order.
					sortOrder = _mainTabOrders[mainTabName] + "_" + _subTabOrders[subTabNode.Attributes["name"].Value] + "_" + errorIndex++.ToString("0000");
					listItem = new XmlListItem(itemText, invalidField);
					listItem.SortOrder = sortOrder;
					AddItemToList(listItem);
				}
				else
				{
					// An empty key compares below every non-empty key, so unknown fields go to the
					// top of the list in arrival order.
					listItem = new XmlListItem("Unknown Field - " + fieldLabel + " (Please re-save the form to resolve this issue.)", invalidField);
					listItem.SortOrder = "";
					AddItemToList(listItem);
				}
			}
			lstInvalidFields.EndUpdate();
			if (_itemList.Count == 0)
			{
				Close();
			}
		}
		m_IsProcessing = false;
	}

	/// <summary>
	/// Insertion sort that places the item before the first entry with a strictly greater key. For
	/// keys "01_02_0000" and "01_03_0001", the key "01_02_0005" goes in at index 1, and equal keys
	/// keep their arrival order.
	/// </summary>
	private void AddItemToList(ListItem item)
	{
		for (int i = 0; i < _itemList.Count; i++)
		{
			ListItem listItem = _itemList[i];
			if (listItem.SortOrder.CompareTo(item.SortOrder) > 0)
			{
				_itemList.Insert(i, item);
				return;
			}
		}
		_itemList.Add(item);
	}

	/// <summary>
	/// Declared with new, so this hides Form.Show; a caller holding a plain Form reference gets the
	/// base method and none of the loading below.
	/// </summary>
	public new void Show()
	{
		m_IsProcessing = true;
		base.Show();
		Cursor = Cursors.WaitCursor;
		// The parent opens the editor, then the first MDI child implementing INROForm is taken as
		// the target; if none is found, the list stays empty.
		m_parentForm.ShowForm(m_formType, m_formId.ToString());
		Form form = (Form)m_parentForm;
		foreach (Form mdiChild in form.MdiChildren)
		{
			if (mdiChild is INROForm)
			{
				m_form = mdiChild as INROForm;
				break;
			}
		}
		if (m_form != null)
		{
			m_tabManager = m_form.GetTabManager() as TabManager;
			// These subscriptions are removed in Dispose, and both closing events close this
			// window.
			m_form.FormClosing += m_form_FormClosing;
			((Form)m_form).Closing += InvalidFormDetails_Closing;
			m_form.DataChanged += m_form_DataChanged;
			// View-model errors are loaded before legacy fields; both use the same key format, so
			// they interleave by tab.
			ProcessViewModel();
			ProcessLegacyFormData();
		}
		m_IsProcessing = false;
		if (_itemList.Count > 0)
		{
			lstInvalidFields.SelectedIndex = 0;
			FocusOnInvalidField();
			// The count is checked again because the list may have emptied during navigation.
			if (_itemList.Count > 0)
			{
				lstInvalidFields.SelectedIndex = 0;
			}
		}
		Cursor = Cursors.Arrow;
	}

	private void ProcessViewModel()
	{
		// The service reports tab ids in view-model form, which are converted to the legacy tab
		// and page names.
		_formViewModelErrorsService.MainTabSetFocus += delegate(object _, PropertyChangedEventArgs args)
		{
			m_tabManager.SelectTabByName(args.PropertyName.ConvertMainTabIdToLegacyName());
		};
		_formViewModelErrorsService.SubTabSetFocus += delegate(object _, PropertyChangedEventArgs args)
		{
			// A NullReferenceException from the page is ignored, and the selection is left
			// unchanged.
			BriterioTabPageControl briterioTabPageControl = m_form.getTabControl().AllTabPages[args.PropertyName.ConvertViewModelIdToSubTabName()];
			try
			{
				if (briterioTabPageControl.Visible)
				{
					briterioTabPageControl.Selected = true;
				}
			}
			catch (NullReferenceException)
			{
			}
		};
		_formViewModelErrorsService.CollectionChanged += delegate(object _, NotifyCollectionChangedEventArgs args)
		{
			switch (args.Action)
			{
			case NotifyCollectionChangedAction.Add:
			{
				FormViewModelError formViewModelError = (FormViewModelError)args.NewItems[0];
				// Matched on ViewModelInfo; if visibility and text are unchanged nothing happens,
				// otherwise the old entry is replaced.
				FormViewModelError existingError = _itemList.OfType<FormViewModelError>().FirstOrDefault((FormViewModelError li) => li.ViewModelInfo == formViewModelError.ViewModelInfo);
				if (existingError != null)
				{
					if (formViewModelError.IsVisible == existingError.IsVisible && formViewModelError.Text == existingError.Text)
					{
						break;
					}
					_itemList.Remove(existingError);
				}
				string mainTabName = formViewModelError.Maintab.Id.ConvertMainTabIdToLegacyName();
				string subTabName = formViewModelError.Subtab.Id.ConvertViewModelIdToSubTabName();
				// The tab names must exist in the order tables or the lookup throws; a missing
				// Index becomes "00", giving keys like "02_05_00".
				formViewModelError.SortOrder = _mainTabOrders[mainTabName] + "_" + _subTabOrders[subTabName] + "_" + formViewModelError.ViewModelInfo.Index.GetValueOrDefault().ToString("00");
				AddItemToList(formViewModelError);
				break;
			}
			case NotifyCollectionChangedAction.Remove:
			{
				FormViewModelError oldItem = (FormViewModelError)args.OldItems[0];
				FormViewModelError existingError = _itemList.OfType<FormViewModelError>().FirstOrDefault((FormViewModelError li) => li.ViewModelInfo == oldItem.ViewModelInfo);
				if (existingError != null)
				{
					_itemList.Remove(existingError);
				}
				break;
			}
			}
		};
		// Running the service raises the Add events that fill the list through the handler above.
		_formViewModelErrorsService.ProcessViewModel(m_form.ViewModel as IFormViewModel);
		// Subscribed after the initial run, so the close-on-empty check applies only to later
		// changes.
		_formViewModelErrorsService.CollectionChanged += delegate
		{
			if (_itemList.Count == 0)
			{
				Close();
			}
		};
	}

	private void lstInvalidFields_DoubleClick(object sender, EventArgs e)
	{
		doubleClicked = true;
		FocusOnInvalidField();
		doubleClicked = false;
	}

	/// <summary>
	/// Disables the list while it works. A view-model error is told it was selected; a legacy field
	/// is resolved to its config node, main tab, sub-page, selector item and control, which are
	/// selected and focused in that order.
	/// </summary>
	private void FocusOnInvalidField()
	{
		lstInvalidFields.Enabled = false;
		if (m_form != null && !m_IsProcessing)
		{
			m_IsProcessing = true;
			if (lstInvalidFields.SelectedIndex > -1)
			{
				if (lstInvalidFields.SelectedItem is FormViewModelError)
				{
					((FormViewModelError)lstInvalidFields.SelectedItem).OnSelected();
				}
				// The search covers only the first seven characters, so only text starting with
				// "Unknown" is excluded.
				if (lstInvalidFields.SelectedItem is XmlListItem xmlListItem && xmlListItem.Text.IndexOf("Unknown", 0, 7) < 0)
				{
					XmlNode invalidField = xmlListItem.Value;
					string fieldName = invalidField.Attributes["name"].Value;
					if (fieldName.Length > 0)
					{
						XmlNode configField = m_configNode.SelectSingleNode($".//field[@name='{fieldName}']");
						if (configField == null)
						{
							configField = m_configNode.SelectSingleNode($".//field[contains(@data_path, \"@name='{fieldName}'\")]");
						}
						XmlNode subTabNode = configField.SelectSingleNode("ancestor::tab");
						XmlNode mainTabNode = configField.SelectSingleNode("ancestor::maintab");
						string subTabName = subTabNode.Attributes["name"].Value;
						string mainTabName = mainTabNode.Attributes["name"].Value;
						// ProductTransfer forms use the mainTab names; applicants 3 and 4 always
						// map to the mainTab names, and any other number keeps the config name.
						if (mainTabName == "tab2ndApp" || mainTabName == "tab1stApp" || mainTabName == "mainTab1stApp")
						{
							int applicant = XmlApplicants.GetApplicant(invalidField);
							switch (applicant)
							{
							case 1:
								mainTabName = "tab1stApp";
								if (formIllustration.FormType.Equals(FormType.ProductTransfer))
								{
									mainTabName = "mainTab1stApp";
								}
								break;
							case 2:
								mainTabName = "tab2ndApp";
								if (formIllustration.FormType.Equals(FormType.ProductTransfer))
								{
									mainTabName = "mainTab2ndApp";
								}
								break;
							case 3:
								mainTabName = "mainTab3rdApp";
								break;
							case 4:
								mainTabName = "mainTab4thApp";
								break;
							}
						}
						else if (m_formType.StartsWith("BTL") && mainTabName.StartsWith("tabProperty"))
						{
							int property = XmlProperties.GetProperty(invalidField);
							mainTabName = "tabProperty" + property;
						}
						Hashtable controlDictionary = m_form.GetControlDictionary();
						// A missing TabLabel throws; a negative Index only logs a warning and is
						// still passed on.
						if (!(controlDictionary[mainTabName] is TabLabel tabLabel))
						{
							throw new Exception($"TabLabel {mainTabName} not found");
						}
						if (tabLabel.Index < 0)
						{
							Trace.Write(string.Format("TabLabel {0} is out of scope", mainTabName), "Warning");
						}
						m_tabManager.NewHighLevelTabSelected(tabLabel.Index);
						int itemPosition = 0;
						// Ancestors come back in document order, so the last one is the nearest
						// enclosing selector.
						XmlNodeList selectorNodes = configField.SelectNodes("ancestor::cx_selector");
						XmlNode itemNode = invalidField.ParentNode;
						XmlNode selectorNode = null;
						if (selectorNodes.Count > 0)
						{
							selectorNode = selectorNodes[selectorNodes.Count - 1];
							string selectorDataPath = selectorNode.Attributes["data_path"].Value;
							// Counts the node and every previous sibling, giving a 1-based
							// position: the third child gives 3. Applicant nodes keep position 0.
							if (selectorDataPath.EndsWith(itemNode.Name) && itemNode.Name != "applicant")
							{
								while (itemNode != null)
								{
									itemPosition++;
									itemNode = itemNode.PreviousSibling;
								}
							}
						}
						BriterioTabPageControl briterioTabPageControl = m_form.getTabControl().AllTabPages[subTabName];
						// A tagged page showing any item past the first switches to the page whose
						// name has "2" appended.
						if (briterioTabPageControl.Tag != null && ((string)briterioTabPageControl.Tag).Length > 0 && itemPosition > 1)
						{
							subTabName += "2";
							briterioTabPageControl = m_form.getTabControl().AllTabPages[subTabName];
						}
						// For these form types, the editor's private tab-change handler is invoked
						// by reflection with page 0 as the old tab.
						if (m_formType == "FAF" || m_formType == "DIP")
						{
							BriterioTabPageControl oldTab = m_form.getTabControl().AllTabPages[0];
							MethodInfo selectedTabChanged = m_form.GetType().GetMethod("tabControl_SelectedTabChanged", BindingFlags.Instance | BindingFlags.NonPublic);
							selectedTabChanged.Invoke(m_form, new object[2]
							{
								null,
								new SelectedTabChangedEventArgs(briterioTabPageControl, oldTab)
							});
						}
						try
						{
							if (briterioTabPageControl.Visible)
							{
								briterioTabPageControl.Selected = true;
							}
						}
						catch (NullReferenceException)
						{
						}
						string controlNameFromFieldNode = GetControlNameFromFieldNode(configField);
						try
						{
							if (selectorNodes.Count > 0)
							{
								// itemIndex is zero-based and is applied only when it is within
								// the selector's length; any failure is traced and ignored.
								int itemIndex = itemPosition - 1;
								if (selectorNode.Attributes["control"] != null)
								{
									string selectorControlName = selectorNode.Attributes["control"].Value;
									if (controlDictionary[selectorControlName] is OneOfXItems)
									{
										OneOfXItems oneOfXItems = controlDictionary[selectorControlName] as OneOfXItems;
										if (itemIndex < oneOfXItems.length)
										{
											oneOfXItems.current = itemIndex;
										}
									}
								}
							}
						}
						catch (Exception ex)
						{
							Trace.Write(ex);
						}
						// Focus moves only when the control and its page are both visible; an
						// unmatched name yields null and focus is skipped.
						Control control = controlDictionary[controlNameFromFieldNode] as Control;
						if (control != null && control.Visible && briterioTabPageControl.Visible)
						{
							control.Focus();
						}
					}
				}
			}
		}
		lstInvalidFields.Enabled = true;
		m_IsProcessing = false;
	}

	/// <summary>
	/// The editor hands over its new data node, and the legacy entries are rebuilt from it.
	/// </summary>
	private void m_form_DataChanged(XmlNode dataNode)
	{
		m_dataNode = dataNode;
		ProcessLegacyFormData();
	}

	private void m_form_FormClosing(object sender, EventArgs e)
	{
		Close();
	}

	private void InvalidFormDetails_Closing(object sender, CancelEventArgs e)
	{
		Close();
	}

	private void btnOK_Click(object sender, EventArgs e)
	{
		Close();
	}

	/// <summary>
	/// Returns the first control name the XPath finds, or an empty string if the field is null or
	/// has none.
	/// </summary>
	private string GetControlNameFromFieldNode(XmlNode field)
	{
		if (field != null)
		{
			XmlNode[] controlNames = XmlUtils.GetXmlNodesEnumerable(field, xPathExpressionFindControlAttribute).ToArray();
			if (controlNames.Length != 0)
			{
				return controlNames[0].InnerText;
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Unsubscribes from the editor's events so the editor no longer references this window.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && m_form != null)
		{
			m_form.FormClosing -= m_form_FormClosing;
			((Form)m_form).Closing -= InvalidFormDetails_Closing;
			m_form.DataChanged -= m_form_DataChanged;
		}
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the top-most dialog: a help label, a list that fills the window, and a Close button
	/// whose click closes it.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(DorraBex.Offline.CaseTracking.Forms.InvalidFormDetails));
		this.pnlTop = new System.Windows.Forms.Panel();
		this.lblHelp = new System.Windows.Forms.Label();
		this.pnlBottom = new System.Windows.Forms.Panel();
		this.lblRefresh = new System.Windows.Forms.Label();
		this.btnOK = new DorraBex.Offline.Forms.Shared.BriterioButton();
		this.pblMid = new System.Windows.Forms.Panel();
		this.lstInvalidFields = new System.Windows.Forms.ListBox();
		this.pnlTop.SuspendLayout();
		this.pnlBottom.SuspendLayout();
		this.pblMid.SuspendLayout();
		base.SuspendLayout();
		this.pnlTop.Controls.Add(this.lblHelp);
		this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
		this.pnlTop.Location = new System.Drawing.Point(0, 0);
		this.pnlTop.Name = "pnlTop";
		this.pnlTop.Size = new System.Drawing.Size(440, 34);
		this.pnlTop.TabIndex = 0;
		this.lblHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.lblHelp.Location = new System.Drawing.Point(4, 6);
		this.lblHelp.Name = "lblHelp";
		this.lblHelp.Size = new System.Drawing.Size(442, 26);
		this.lblHelp.TabIndex = 0;
		this.lblHelp.Text = "The following fields are invalid and must be corrected before submitting this form. Double click on the item to be taken to the associated field.";
		this.pnlBottom.Controls.Add(this.lblRefresh);
		this.pnlBottom.Controls.Add(this.btnOK);
		this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.pnlBottom.Location = new System.Drawing.Point(0, 326);
		this.pnlBottom.Name = "pnlBottom";
		this.pnlBottom.Size = new System.Drawing.Size(440, 40);
		this.pnlBottom.TabIndex = 2;
		this.lblRefresh.Location = new System.Drawing.Point(106, 10);
		this.lblRefresh.Name = "lblRefresh";
		this.lblRefresh.Size = new System.Drawing.Size(256, 20);
		this.lblRefresh.TabIndex = 1;
		this.lblRefresh.Text = "Loading...";
		this.lblRefresh.Visible = false;
		this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.btnOK.Location = new System.Drawing.Point(16, 8);
		this.btnOK.Name = "btnOK";
		this.btnOK.Size = new System.Drawing.Size(82, 23);
		this.btnOK.TabIndex = 0;
		this.btnOK.Text = "&Close";
		this.btnOK.UseVisualStyleBackColor = false;
		this.btnOK.Click += new System.EventHandler(btnOK_Click);
		this.pblMid.Controls.Add(this.lstInvalidFields);
		this.pblMid.Dock = System.Windows.Forms.DockStyle.Fill;
		this.pblMid.Location = new System.Drawing.Point(0, 34);
		this.pblMid.Name = "pblMid";
		this.pblMid.Size = new System.Drawing.Size(440, 292);
		this.pblMid.TabIndex = 1;
		this.lstInvalidFields.Dock = System.Windows.Forms.DockStyle.Fill;
		this.lstInvalidFields.Location = new System.Drawing.Point(0, 0);
		this.lstInvalidFields.Name = "lstInvalidFields";
		this.lstInvalidFields.Size = new System.Drawing.Size(440, 290);
		this.lstInvalidFields.TabIndex = 0;
		this.lstInvalidFields.DoubleClick += new System.EventHandler(lstInvalidFields_DoubleClick);
		base.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.BackColor = System.Drawing.SystemColors.Window;
		base.ClientSize = new System.Drawing.Size(440, 366);
		base.Controls.Add(this.pblMid);
		base.Controls.Add(this.pnlBottom);
		base.Controls.Add(this.pnlTop);
		base.Icon = DorraBex.Utilities.Properties.Resources.ApplicationIcon;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		this.MinimumSize = new System.Drawing.Size(300, 300);
		base.Name = "InvalidFormDetails";
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "DorraBex Online - Invalid Form Details";
		base.TopMost = true;
		this.pnlTop.ResumeLayout(false);
		this.pnlBottom.ResumeLayout(false);
		this.pblMid.ResumeLayout(false);
		base.ResumeLayout(false);
	}
}
