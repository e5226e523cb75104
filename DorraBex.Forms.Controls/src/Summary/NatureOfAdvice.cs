/*
 * Links the nature-of-advice list to the execution-only reason and to the current property's
 * advice scope. Initialise stores the data model, properties and error binder, binds both lists
 * for errors and hooks selection changes to RefreshExecutionOnly. FilterNatureOfAdvice rebuilds
 * the list through the shared XML manager and refreshes too. RefreshExecutionOnly shows or hides
 * the reason and writes the flag into the property that the property manager has selected.
 */
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Offline.XmlManager;

namespace DorraBex.Forms.Controls.Summary
{
    /// <summary>
    /// Nature of advice section (cboNatureOfAdvice) with the execution-only reason
    /// (cboExecutionOnly). The reason is shown, and in scope, only while the nature of advice is
    /// execution only ("3"). The advice list is filtered by the route chosen on the form.
    /// </summary>
    public class NatureOfAdvice : SubTabNamelessContainer
    {
        /// <summary>
        /// The value of the execution-only nature of advice.
        /// </summary>
        public const string ExecutionOnly = "3";

        public Label lblNatureOfAdvice;
        public ComboBox cboNatureOfAdvice;
        public Label lblExecutionOnly;
        public ComboBox cboExecutionOnly;

        /// <summary>
        /// These stay null until Initialise runs; RefreshExecutionOnly tests _properties before
        /// writing any scope.
        /// </summary>
        private IDataModel _dataModel;
        private IPropertyList<IProperty> _properties;
        private ErrorBinder _errorBinder;

        public NatureOfAdvice()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the chosen nature of advice by its value.
        /// </summary>
        public string SelectedAdvice
        {
            get { return cboNatureOfAdvice.SelectedValue as string; }
            // A null value is passed to the list as an empty string, never as null.
            set { cboNatureOfAdvice.SelectedValue = value ?? string.Empty; }
        }

        /// <summary>
        /// Sets the chosen execution-only reason by its value.
        /// </summary>
        public string SelectedReason
        {
            get { return cboExecutionOnly.SelectedValue as string; }
            set { cboExecutionOnly.SelectedValue = value ?? string.Empty; }
        }

        /// <summary>
        /// Must run once the form data has loaded: the reason's scope is kept in the form data of
        /// the current property.
        /// </summary>
        public void Initialise(IDataModel dataModel, IPropertyList<IProperty> properties, ErrorBinder errorBinder)
        {
            _dataModel = dataModel;
            _properties = properties;
            _errorBinder = errorBinder;

            _errorBinder.Bind(cboNatureOfAdvice);
            _errorBinder.Bind(cboExecutionOnly);

            // Each Initialise call adds another handler; the direct call then matches visibility
            // and scope to the selection already loaded.
            cboNatureOfAdvice.SelectedIndexChanged += (sender, args) => RefreshExecutionOnly();
            RefreshExecutionOnly();
        }

        /// <summary>
        /// Rebuilds the nature of advice list for the route; an empty route leaves the list
        /// unfiltered by route.
        /// </summary>
        public void FilterNatureOfAdvice(string routeId)
        {
            // If the manager is missing or is not a filtered list manager, the list, visibility
            // and scope stay untouched.
            var adviceManager = xmlManagerDictionary.getXmlManagerDictionary().getXmlManager("nature_of_advice") as xmlFilteredListManager;
            if (adviceManager == null)
            {
                return;
            }

            // The filter context is a name and value pair; a null route becomes an empty string.
            adviceManager.setFilterContext(new[] { "route", routeId ?? string.Empty });
            adviceManager.showData();
            // Rebuilding the list can change the selected item, so the reason's visibility and
            // scope are worked out again.
            RefreshExecutionOnly();
        }

        private void RefreshExecutionOnly()
        {
            var selected = cboNatureOfAdvice.SelectedItem as displayData;
            // With no selection, or any item whose value is not "3", the flag is false and the
            // reason is hidden.
            bool executionOnly = selected != null && selected.ValueText == ExecutionOnly;

            SetControlVisibility(lblExecutionOnly, cboExecutionOnly, executionOnly);

            // Scope is written only after Initialise and when at least one property exists, which
            // also keeps CurrentPropertyIndex away from an empty list.
            if (_properties != null && _properties.Count > 0)
            {
                _properties[CurrentPropertyIndex].MortgageDetails.Advice.Scope.ExecutionOnlyReason = executionOnly;
            }
        }

        private int CurrentPropertyIndex
        {
            get
            {
                var propertyManager = xmlManagerDictionary.getXmlManagerDictionary().getXmlManager("property");
                // Falls back to 0 when there is no property manager or its index is out of range:
                // with two properties, an index of -1 or 2 both give 0.
                if (propertyManager == null || propertyManager.selectedIndex < 0 || propertyManager.selectedIndex >= _properties.Count)
                {
                    return 0;
                }

                return propertyManager.selectedIndex;
            }
        }

        protected override void OnLoadInitialisation()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblNatureOfAdvice = new System.Windows.Forms.Label();
            this.cboNatureOfAdvice = new System.Windows.Forms.ComboBox();
            this.lblExecutionOnly = new System.Windows.Forms.Label();
            this.cboExecutionOnly = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblNatureOfAdvice
            // 
            this.lblNatureOfAdvice.Location = new System.Drawing.Point(21, 48);
            this.lblNatureOfAdvice.Name = "lblNatureOfAdvice";
            this.lblNatureOfAdvice.Size = new System.Drawing.Size(200, 16);
            this.lblNatureOfAdvice.TabIndex = 1;
            this.lblNatureOfAdvice.Text = "Nature of advice";
            // 
            // cboNatureOfAdvice
            // 
            this.cboNatureOfAdvice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNatureOfAdvice.Location = new System.Drawing.Point(240, 46);
            this.cboNatureOfAdvice.Name = "cboNatureOfAdvice";
            this.cboNatureOfAdvice.Size = new System.Drawing.Size(250, 21);
            this.cboNatureOfAdvice.TabIndex = 2;
            // 
            // lblExecutionOnly
            // 
            this.lblExecutionOnly.Location = new System.Drawing.Point(21, 80);
            this.lblExecutionOnly.Name = "lblExecutionOnly";
            this.lblExecutionOnly.Size = new System.Drawing.Size(200, 16);
            this.lblExecutionOnly.TabIndex = 3;
            this.lblExecutionOnly.Text = "Reason for execution only";
            this.lblExecutionOnly.Visible = false;
            // 
            // cboExecutionOnly
            // 
            this.cboExecutionOnly.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExecutionOnly.Location = new System.Drawing.Point(240, 78);
            this.cboExecutionOnly.Name = "cboExecutionOnly";
            this.cboExecutionOnly.Size = new System.Drawing.Size(250, 21);
            this.cboExecutionOnly.TabIndex = 4;
            this.cboExecutionOnly.Visible = false;
            // 
            // NatureOfAdvice
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblNatureOfAdvice);
            this.Controls.Add(this.cboNatureOfAdvice);
            this.Controls.Add(this.lblExecutionOnly);
            this.Controls.Add(this.cboExecutionOnly);
            this.Name = "NatureOfAdvice";
            this.Size = new System.Drawing.Size(775, 335);
            this.SubTitle = "";
            this.Title = "NATURE OF ADVICE";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
