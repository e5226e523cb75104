using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Products;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.Logging;
using DorraBex.Utilities.XmlUtils;


namespace DorraBex.Offline.XmlManager.Products
{
	using Utilities = DorraBex.Offline.Forms.Shared.Utilities;

	/// <summary>
	/// Filters a the BBB product list based on supplied form values 
	/// </summary>
	public class ProductFilter
	{
		private DataSet m_Products;
		private FilterManager m_FilterManager;
		private bool m_fetchDataInProgress;

		/// <summary>
		/// Is this talking about UC111 or not
		/// </summary>
		public bool oldProducts = false;

		/// <summary>
		/// Number of Properties on a RM Form
		/// </summary>
		private int m_currentProperty = 1;

		/// <summary>
		/// Constructor for filtering products
		/// </summary>
		/// <param name="formType">product filter ruleset</param>
		public ProductFilter(ProductRuleSet formType)
		{
			// Fetch the New Product data from the Products DataBase
			try
			{
				// Any failure here is only logged, so m_Products and m_FilterManager can stay null
				// and later calls then fail with a null reference.
				m_Products = ProductManager.Instance.GetProductData();
				m_FilterManager = new FilterManager(m_Products, formType);

				bool skipFilter;
				// The skip flag is true only when the setting parses as a boolean and is true; a
				// missing or invalid setting leaves DebugMode off.
				m_FilterManager.DebugMode = (bool.TryParse(ConfigurationManager.AppSettings["Debug.SkipFilterProducts"], out skipFilter) && skipFilter);
				oldProducts = false; // product filter is only used by new products now.
			}
			catch (Exception e)
			{
				Logging.Log.Error(e.Message, e);
			}
		}

		/// <summary>
		/// Handle to the filter manager so I can dynamically alter the rule set when required
		/// </summary>
		public FilterManager FilterMgr
		{
			get { return m_FilterManager; }
		}

		/// <summary>
		/// Is there an active request in Progress.
		/// </summary>
		public bool FetchInProgress
		{
			get
			{
				return m_fetchDataInProgress;
			}
		}

		/// <summary>
		/// Takes the supplied form data and filter the product data set 
		/// </summary>
		/// <param name="source"></param>
		public bool ApplyProductFilter(XmlNode source, string intermediary, string route)
		{
			// The lock only guards the test-and-set of the in-progress flag; the filtering itself
			// runs outside it and a second caller returns false rather than waiting.
			lock (this) // Potential to call this method twice before release, due to calls in different threads
                        // was a problem with 111 - as a result
			{
				if (FetchInProgress == false)
				{
					m_fetchDataInProgress = true;

				}
				else
				{
					return false;
				}
			}

			bool retVal = false;

			// This throw happens after the flag is set and before the try, so the flag stays true
			// and every later call returns false or is skipped.
			if (source == null)
			{
				throw new ArgumentNullException("source", "formData is null");
			}

			try
			{
				// Rules are rebuilt from the form before the exclusive rule below is added, so
				// that rule is appended to the fresh rule set each time.
				m_FilterManager.Update(source, m_currentProperty, route);

				// limit based on exclusive schemes based on intermediader and route nulla's are set to 0 - default for none already in the system
				int routeID = 0;
				int intermediaryID = 0;
				if (!string.IsNullOrEmpty(route))
				{
					// An empty route or intermediary is treated as 0; a non-numeric one aborts the
					// filter through the catch below.
					if (!int.TryParse(route, out routeID))
						throw new ArgumentException("The supplied route value is invalid");
				}

				if (!string.IsNullOrEmpty(intermediary))
				{
					if (!int.TryParse(intermediary, out intermediaryID))
						throw new ArgumentException("The supplied intermediary value is invalid");
				}

				// to prevent ambiguous markings in the xsl, just limiting here removes any enters where the exclusive date is greater that the start and less than the end dates
				ICollection<string> exclusives = ProductManager.Instance.GetExclusivesSchemeCodes(intermediaryID, routeID);
				// Scheme codes in the exclusives list are rejected for this intermediary and route
				// before the filter runs.
				FilterExclusiveRule exclusivesFilter = new FilterExclusiveRule("scheme_code", false, exclusives, true);
				m_FilterManager.Rules.Add(exclusivesFilter);
				m_FilterManager.ApplyFilter();

				// Groups left with no products are removed only after the filter has been applied.
				m_FilterManager.RemoveEmptyGroups();
				retVal = true;
			}
			catch (Exception e)
			{
				retVal = false;
				Logging.Log.Error(e.Message, e);
				// Errors are shown to the user and reported as false rather than thrown.
				BriterioMessageBox.Show("Unexpected error occured whilst performing product filtering\r\nError is : " + e.Message, "Unexpected Processing Error");
			}
			// The flag is reset outside the lock and is not reached if the null-source check
			// throws.
			m_fetchDataInProgress = false;

			return retVal;
		}

		/// <summary>
		/// Binds the ProductGroup, ProductType and Product comboBoxes with the latest Product DataSet
		/// removing any previous links to parent comboBoxes.
		/// </summary>
		/// <param name="groupDropdown">Combobox to bind ProductGroup select options too</param>
		/// <param name="typeDropdown">Combobox to bind ProductType select options too</param>
		/// <param name="productDropdown">Combobox to bind Product select options too</param>
		public void BindProductDropdowns(ComboBox groupDropdown, ComboBox typeDropdown, ComboBox productDropdown)
		{
			// Null selections mean no group or type is marked as filtered, so every option is
			// offered.
			BindProductGroups(null, groupDropdown);
			BindProductTypes(null, null, typeDropdown);
			BindProducts(null, null, null, productDropdown);
		}

		/// <summary>
		/// Updates the Product Dropdown comboboxes when ProductGroup Dropdown changes Options, 
		/// updating Producttype and Products base on produts based on the selection.
		/// </summary>
		/// <param name="groupDropdown"> The ComboBox controin with the EventHandler</param>
		/// <param name="typeDropdown">ProductType ComboBox to update</param>
		/// <param name="productDropdown">Product ComboBox to update</param>
		public void GroupChanged(ComboBox groupDropdown, ComboBox typeDropdown, ComboBox productDropdown)
		{
			// Same re-entrancy guard as ApplyProductFilter: a call made while another is running
			// is dropped, not queued.
			lock (this) // Potential to call this method twice before release, due to calls in different threads
						// was a problem with 111 - as a result
			{
				if (FetchInProgress == false)
				{
					m_fetchDataInProgress = true;

				}
				else
				{
					return;
				}
			}

			// The text is read before rebinding because clearing the items changes it.
			string productGroup = groupDropdown.Text;

			// repopulate
			BindProductGroups(productGroup, groupDropdown);
			// Changing the group clears the type and product selections.
			BindProductTypes(productGroup, "", typeDropdown);
			BindProducts(productGroup, "", "", productDropdown);

			// reselect the previosly selected items
			Utilities.SetSelectedValueOnComboBox(groupDropdown, productGroup);
			Utilities.SetSelectedValueOnComboBox(typeDropdown, "");
			Utilities.SetSelectedValueOnComboBox(productDropdown, "");


			// If a bind call throws, this line is skipped and the flag stays set, blocking later
			// updates.
			m_fetchDataInProgress = false;
		}

		/// <summary>
		/// Updates the Product Dropdown comboboxes when ProductType Dropdown changes Options, 
		/// updating Producttype and Products base on produts based on the selection.
		/// </summary>
		/// <param name="groupDropdown">ProductGroup ComboBox to update</param>
		/// <param name="typeDropdown"> The ComboBox controin with the EventHandler</param>
		/// <param name="productDropdown">Product ComboBox to update</param>
		public void TypeChanged(ComboBox groupDropdown, ComboBox typeDropdown, ComboBox productDropdown)
		{
			lock (this) // Potential to call this method twice before release, due to calls in different threads
						// was a problem with 111 - as a result
			{
				if (FetchInProgress == false)
				{
					m_fetchDataInProgress = true;

				}
				else
				{
					return;
				}
			}

			string productGroup = groupDropdown.Text;
			string productType = typeDropdown.Text;
			// Repopulate
			BindProductGroups(productGroup, groupDropdown);
			BindProductTypes(productGroup, productType, typeDropdown);
			// The type is kept and only the product selection is cleared.
			BindProducts(productGroup, productType, "", productDropdown);

			// reselect the previosly selected items
			Utilities.SetSelectedValueOnComboBox(groupDropdown, productGroup);
			Utilities.SetSelectedValueOnComboBox(typeDropdown, productType);
			Utilities.SetSelectedValueOnComboBox(productDropdown, "");


			m_fetchDataInProgress = false;
		}

		/// <summary>
		/// Updates the Product Dropdown comboboxes when Products Dropdown changes Options, 
		/// updating 'Parent' combobox's and selecting the combobox with the event.
		/// </summary>
		/// <param name="groupDropdown">ProductGroup ComboBox to update</param>
		/// <param name="typeDropdown">ProductType ComboBox to update</param>
		/// <param name="productDropdown"> The ComboBox controin with the EventHandler</param>
		public void ProductChanged(ComboBox groupDropdown, ComboBox typeDropdown, ComboBox productDropdown)
		{

			// Text is the fallback when the typed value is not a listed item.
			string productSchemeCode = productDropdown.Text; // set to text in case it is not in the list and cannot be resolved
			ListItem selected = productDropdown.SelectedItem as ListItem;
			if (selected != null)
			{
				productSchemeCode = selected.Value;
			}
			ProductChanged(groupDropdown, typeDropdown, productDropdown, productSchemeCode);

		}

		/// <summary>
		/// Updates the Product Dropdown comboboxes when Products Dropdown changes Options, 
		/// updating 'Parent' combobox's and selecting the combobox with the event.
		/// </summary>
		/// <param name="groupDropdown">ProductGroup ComboBox to update</param>
		/// <param name="typeDropdown">ProductType ComboBox to update</param>
		/// <param name="productDropdown"> The ComboBox controin with the EventHandler</param>
		/// <param name="productSchemeCode">Product the user has changed too</param>
		public void ProductChanged(ComboBox groupDropdown,
									  ComboBox typeDropdown,
									  ComboBox productDropdown,
									  string productSchemeCode)
		{
			lock (this) // Potential to call this method twice before release, due to calls in different threads
						// was a problem with 111 - as a result
			{
				if (FetchInProgress == false)
				{
					m_fetchDataInProgress = true;

				}
				else
				{
					return;
				}
			}


			string productGroup = groupDropdown.Text;
			string productType = typeDropdown.Text;
			// A valid, not withdrawn scheme code drives the group and type from the product
			// itself; otherwise the current combo texts are kept.
			SchemeCode scheme = new SchemeCode(productSchemeCode);
			if (scheme.IsValid() && !ProductManager.Instance.ProductIsWithdrawn(scheme))
			{
				DorraBex.Products.Product product = ProductManager.Instance.GetProduct(productSchemeCode);
				productGroup = product.GroupName;
				productType = product.TypeName;
			}

			// repopulate
			BindProductGroups(productGroup, groupDropdown);
			BindProductTypes(productGroup, productType, typeDropdown);
			BindProducts(productGroup, productType, productSchemeCode, productDropdown);

			// reselect the previosly selected items
			Utilities.SetSelectedValueOnComboBox(groupDropdown, productGroup);
			Utilities.SetSelectedValueOnComboBox(typeDropdown, productType);
			Utilities.SetSelectedValueOnComboBox(productDropdown, productSchemeCode);


			m_fetchDataInProgress = false;
		}

		/// <summary>
		/// Populates the Product Dropdown comboboxes with the details of the Ported Product XML
		/// </summary>
		/// <param name="groupDropdown">ProductGroup ComboBox to update</param>
		/// <param name="typeDropdown">ProductType ComboBox to update</param>
		/// <param name="productDropdown"> The ComboBox controin with the EventHandler</param>
		/// <param name="productGroup">Ported Product Group</param>
		/// <param name="productType">Ported Product Type</param>
		/// <param name="productName">Ported Product Name</param>
		public void PopulatePortedProduct(ComboBox groupDropdown,
										  ComboBox typeDropdown,
										  ComboBox productDropdown,
										  string productGroup,
										  string productType,
										  string productName)
		{
			lock (this) // Potential to call this method twice before release, due to calls in different threads
						// was a problem with 111 - as a result
			{
				if (FetchInProgress == false)
				{
					m_fetchDataInProgress = true;
				}
				else
				{
					return;
				}
			}

			// repopulate
			BindPortedProduct(productGroup, groupDropdown);
			BindPortedProduct(productType, typeDropdown);
			BindPortedProduct(productName, productDropdown);

			// reselect the previosly selected items
			Utilities.SetSelectedValueOnComboBox(groupDropdown, productGroup);
			Utilities.SetSelectedValueOnComboBox(typeDropdown, productType);
			Utilities.SetSelectedValueOnComboBox(productDropdown, productName);

			m_fetchDataInProgress = false;
		}

		/// <summary>
		/// Purely for debugging purposes, Writes confirmation that the product filter has been applied
		/// </summary>
		[Conditional("DEBUG")]
		private void WriteDebuggingInfo(String output)
		{
			Console.WriteLine(output);
		}

		/// <summary>
		/// Binds the ProductGroup select options with the latest Product ProductGroup data, 
		/// marking any productGroups with no active products as BadRows.
		/// </summary>
		/// <param name="productGroup">Current Selected Product Type</param>
		/// <param name="groupDropdown">ProductType ComboBox to bind options too</param>
		private void BindProductGroups(string productGroup, ComboBox groupDropdown)
		{
			// Groups are listed with no parent relation, so no group is ever excluded here.
			DataView dataView = m_Products.DefaultViewManager.CreateDataView(m_Products.Tables["product_group"]);
			UpdateCombo(groupDropdown, dataView, "group_name", "group_name", productGroup, null, null);
		}

		/// <summary>
		/// Binds the ProductType select options with the latest Product ProductType data, 
		/// marking any productt types with no active products as BadRows.
		/// </summary>
		/// <param name="productGroup">Current Selected Product Group</param>
		/// <param name="productType">Current Selected Product Type</param>
		/// <param name="typeDropdown">ProductType ComboBox to bind options too</param>
		private void BindProductTypes(string productGroup, string productType, ComboBox typeDropdown)
		{
			//Retreive the xml nodes with data
			DataViewManager dsViews = m_Products.DefaultViewManager;
			DataView xmlProdTypes = dsViews.CreateDataView(dsViews.DataViewSettings["product_type"].Table);
			DataView xmlProdGroups = dsViews.CreateDataView(dsViews.DataViewSettings["product_group"].Table);

			// add exclusive filter
			IEnumerator xmlGroupsEnum = xmlProdGroups.GetEnumerator();
			while (xmlGroupsEnum.MoveNext())
			{
				DataRowView drv = (DataRowView)xmlGroupsEnum.Current;
				// Rows are marked with RowError so UpdateCombo can skip their children; an empty
				// string clears the error, and an empty group selection clears every row.
				if (xmlData.IsNullOrEmpty(productGroup) || drv["group_name"].ToString() == productGroup)
				{
					drv.Row.RowError = string.Empty;
				}
				else
				{
					drv.Row.RowError = "User Filtered";
				}
			}

			DataRelation relProductGroup_ProductType = m_Products.Relations["product_group_product_type"];

			// Types whose parent group carries an error are omitted.
			UpdateCombo(typeDropdown, xmlProdTypes, "name", "name", productType, relProductGroup_ProductType, null);
		}

		/// <summary>
		/// Binds the Products select options with the latest Product data, 
		/// marking any products that do not exist as BadRows.
		/// </summary>
		/// <param name="productGroup">Current Selected Product Group</param>
		/// <param name="productType">Current Selected Product Type</param>
		/// <param name="productSchemeCode">Current Selected Product Scheme Code</param>
		/// <param name="productDropdown">Products ComboBox to bind options too</param>
		private void BindProducts(string productGroup, string productType, string productSchemeCode, ComboBox productDropdown)
		{
			//Retreive the xml nodes with data
			DataViewManager dsViews = m_Products.DefaultViewManager;
			DataView xmlProducts = dsViews.CreateDataView(dsViews.DataViewSettings["product"].Table);
			DataView xmlProdTypes = dsViews.CreateDataView(dsViews.DataViewSettings["product_type"].Table);

			// add exclusive filter
			IEnumerator xmlTypesEnum = xmlProdTypes.GetEnumerator();
			while (xmlTypesEnum.MoveNext())
			{
				DataRowView drv = (DataRowView)xmlTypesEnum.Current;
				if (xmlData.IsNullOrEmpty(productType) || productType == drv["name"].ToString())
				{
					drv.Row.RowError = string.Empty;
				}
				else
				{
					// The message text is only informational; any non-empty RowError makes the row
					// count as filtered.
					drv.Row.RowError = "User Filtered Type : " + productType;
				}
			}

			// create two relationships for filtering.....avoid loops!
			DataRelation relProductType_Product = m_Products.Relations["product_type_product"];
			DataRelation relProductGroup_ProductType = m_Products.Relations["product_group_product_type"];

			// Products are checked against their type and that type's group, so both selections
			// restrict the list.
			UpdateCombo(productDropdown, xmlProducts, "name", "scheme_code", productSchemeCode, relProductType_Product, relProductGroup_ProductType);
		}

		/// <summary>
		/// Updates a comboBox with options, getting the Text and Value from the supplied
		/// XML nodes, whilst setting the current value of the comboBox.
		/// </summary>
		/// <param name="value">Port Product Scheme Code,type or group</param>
		/// <param name="comboBox">The comboBox that requires updating</param>
		private void BindPortedProduct(string value, ComboBox comboBox)
		{
			if (comboBox == null)
			{
				return;
			}

			if (comboBox.InvokeRequired == true)
			{
				// Must run on the UI thread that owns the control; calls from other threads throw.
				throw new ArgumentOutOfRangeException("comboBox", "Invalid callee, Invoke Required. (Multi-threaded is not supported)");
			}


			comboBox.BeginUpdate();

			comboBox.Items.Clear();

			// A blank first entry lets the user clear the selection.
			comboBox.Items.Add(new ListItem("", ""));
			ListItem item = new ListItem(value, value);
			comboBox.Items.Add(item);

			comboBox.SelectedItem = item;

			comboBox.EndUpdate();
		}

		/// <summary>
		/// Updates a comboBox with options, getting the Text and Value from the supplied
		/// XML nodes, whilst setting the current value of the comboBox.
		/// </summary>
		/// <param name="combo">The comboBox that requires updating</param>
		/// <param name="view">The supplied data that will bind to the supplied comboBox options</param> 
		/// <param name="displayCol">Product DataSet column that stores the display value</param>
		/// <param name="valueCol">Product DataSet column that stores the select value</param>
		/// <param name="lastSelected">The </param>
		/// <param name="parentRel">Parent Data Relationship for exluding none matching Badrows from combobox</param>
		/// <param name="masterParentRel">Parent of Parent Data Relationship for exluding none matching Badrows from combobox</param>
		private void UpdateCombo(ComboBox combo, DataView view, string displayCol, string valueCol, string lastSelected, DataRelation parentRel, DataRelation masterParentRel)
		{
			if (combo == null)
			{
				return;
			}

			if (combo.InvokeRequired == true)
			{
				throw new ArgumentOutOfRangeException("combo", "Invalid callee, Invoke Required. (Multi-threaded is not supported)");
			}
			else if (view == null)
			{
				// A null view means the product data set was not loaded.
				throw new ArgumentNullException("view", "DataView is null. Product DataSet might not be loaded yet");
			}

			combo.BeginUpdate();
			combo.Items.Clear();

			ArrayList itemList = new ArrayList();

			// Index 0 is always the blank entry; selectedIndex and selectedItem are not read
			// afterwards and lastSelected does not set the selection.
			int selectedIndex = combo.Items.Add(new ListItem("", ""));
			string selectedItem = string.Empty;

			IEnumerator viewEnum = view.GetEnumerator();
			while (viewEnum.MoveNext())
			{
				DataRowView drv = (DataRowView)viewEnum.Current;

				string valueEntry = drv[valueCol].ToString();
				// Values already added are skipped, so duplicate values show once under the first
				// row's display text.
				if (!itemList.Contains(valueEntry))
				{
					ListItem item = new ListItem(drv[displayCol].ToString(), valueEntry);

					if (parentRel != null)
					{
						// Verify that this is a valid option

						DataRow parentRow = drv.Row.GetParentRow(parentRel);
						// GetParentRow returns null for an orphan row, which would throw here;
						// each bound row must have a parent through the given relations.
						if (parentRow.HasErrors || (masterParentRel != null && parentRow.GetParentRow(masterParentRel).HasErrors))
						{
							continue;
						}
					}
					itemList.Add(valueEntry);
					int newIndex = combo.Items.Add(item);

				}
			}
		
			combo.EndUpdate();
		}

		/// <summary>
		/// Manages the number of properties currently on the Form
		/// </summary>
		public int CurrentProperty
		{
			get { return m_currentProperty; }
			set { m_currentProperty = value; }
		}
	}
}
