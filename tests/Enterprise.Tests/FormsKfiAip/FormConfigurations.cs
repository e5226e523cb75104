using System.Collections;
using System.Windows.Forms;
using System.Xml;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.LegacyIntegration;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Offline.Storage;
using DorraBex.Offline.TabControl;
using DorraBex.Offline.XmlManager;
using DorraBex.Client.Utilities;

namespace Enterprise.Tests.FormsKfiAip
{
    /// <summary>
    /// Loads a form's shipped configuration document and validates its blank data the way the form
    /// does: a validation coordinator over the config, with the data model's adaptor on the data.
    /// </summary>
    internal sealed class FormConfigurations
    {
        public readonly XmlDocument Document;
        public readonly XmlNode Config;
        public readonly XmlNode Data;
        private readonly validationCoordinator _coordinator;

        public FormConfigurations(string configKey, int validatorType, Form form, Hashtable controls, FormType formType, IllustrationType illustrationType)
        {
            Document = new StorageManager().GetConfigData(configKey);
            Config = Document.SelectSingleNode("/form/" + Document.DocumentElement.GetAttribute("config_path"));
            Data = Document.SelectSingleNode("/form/" + Document.DocumentElement.GetAttribute("data_path"));
            _coordinator = Coordinator(validatorType, form, Config, controls ?? ControlsNamedBy(Config));

            var model = new NewLoanDataModel(1, 4) { Metadata = { FormType = formType, IllustrationType = illustrationType } };
            NewLoanDataModel.ClearCurrentFormInstance();
            NewLoanDataModel.SetCurrentFormInstance(model);
            // As on the forms, every field the model maps must stand in the data.
            _coordinator.SetModelAdaptor(new LegacyFrameworkAdaptor(model, model.Metadata, Data, node => { }, false));
        }

        /// <summary>
        /// Validates the form and gives what validation left on the field: its error level (1 a
        /// mandatory field given, 3 a problem) and the message, e.g. "3 Warning: This field is
        /// mandatory.".
        /// </summary>
        public string Validate(string fieldPath)
        {
            _coordinator.validateForm(Data);
            XmlNode errors = Data.SelectSingleNode(fieldPath + "/errors");
            return errors == null ? null : errors.Attributes["error_level"].Value + " " + XmlText(errors.SelectSingleNode("error/@error_text"));
        }

        private static string XmlText(XmlNode node)
        {
            return node == null ? string.Empty : node.Value;
        }

        /// <summary>
        /// The form's validation coordinator, without the form's tab manager.
        /// </summary>
        public static validationCoordinator Coordinator(int validatorType, Form form, XmlNode config, Hashtable controls)
        {
            return new validationCoordinator(validatorType, form, config, controls, new ErrorProvider(), new ErrorProvider(), new NoTabs());
        }

        /// <summary>
        /// For a form that cannot be made here: a control for every control name the
        /// configuration binds, on a tab page as on the form, and the applicant and property tab
        /// labels its selectors read.
        /// </summary>
        public static Hashtable ControlsNamedBy(XmlNode config)
        {
            var controls = new Hashtable();
            var page = new BriterioTabPageControl();
            foreach (XmlAttribute name in config.SelectNodes(".//field/@control|.//collaborator/@control"))
            {
                Control control = name.Value.StartsWith("cmb") || name.Value.StartsWith("cbo") ? (Control)new ComboBox() : new TextBox();
                control.Name = name.Value;
                page.Controls.Add(control);
                controls[name.Value] = control;
            }
            foreach (string label in new[] { "tab1stApp", "tab2ndApp" })
                controls[label] = new TabLabel { Name = label };
            // The DIP and the buy-to-let full application have fifteen property tabs.
            for (int property = 1; property <= 15; property++)
                controls["tabProperty" + property] = new TabLabel { Name = "tabProperty" + property };
            return controls;
        }

        /// <summary>
        /// The control dictionary a form builds (BuildControlDictionary): its tab labels, and the
        /// named controls of the WinForms tab controls it puts on its tab pages, by
        /// AddControlsToDictionary (its WPF views can't be made here).
        /// </summary>
        public static Hashtable ControlsOf(string[] tabLabels, params Control[] tabControls)
        {
            var controls = new Hashtable();
            foreach (string label in tabLabels)
                controls[label] = new TabLabel { Name = label };
            foreach (Control tabControl in tabControls)
            {
                var page = new BriterioTabPageControl();
                page.Controls.Add(tabControl);
                controls.AddControlsToDictionary(page.Controls);
            }
            return controls;
        }

        /// <summary>
        /// The applicant tab labels and the fifteen property tab labels of the DIP and the buy-to-let
        /// full application.
        /// </summary>
        public static string[] TabLabels(bool properties)
        {
            var labels = new System.Collections.Generic.List<string> { "tab1stApp", "tab2ndApp" };
            for (int property = 1; properties && property <= 15; property++)
                labels.Add("tabProperty" + property);
            return labels.ToArray();
        }

        /// <summary>
        /// The DIP's (AIPForm.InitializeComponent) tab controls that hold the controls its
        /// configuration binds to managers.
        /// </summary>
        public static Hashtable DipControls()
        {
            return ControlsOf(TabLabels(true),
                new DorraBex.Forms.Controls.Forms.Dip.TabIntIntroUserControl(),
                new DorraBex.Forms.Controls.Forms.Dip.TabPreviousAddressesApp2UserControl(),
                new DorraBex.Forms.Controls.Applicant.Retirement(),
                new DorraBex.Forms.Controls.Forms.Dip.TabMortgageUserControl(),
                new DorraBex.Forms.Controls.Forms.Dip.TabPropertyUserControl(),
                new DorraBex.Forms.Controls.Forms.Dip.TabSourceOfDepositUserControl(),
                new DorraBex.Forms.Controls.Forms.Dip.TabExistingBtlUserControl(),
                new DorraBex.Forms.Controls.Financial.FutureChanges());
        }

        /// <summary>
        /// The full application's (FAFForm.InitializeComponent) tab controls that hold the
        /// controls its configuration binds.
        /// </summary>
        public static Hashtable FafControls()
        {
            return ControlsOf(TabLabels(false),
                new DorraBex.Forms.Controls.Forms.Faf.TabIntIntroUserControl(),
                new DorraBex.Forms.Controls.Forms.Faf.TabPersonalApp2UserControl(),
                new DorraBex.Forms.Controls.Financial.Outgoings(),
                new DorraBex.Forms.Controls.Financial.FutureChanges(),
                new DorraBex.Forms.Controls.Financial.Expenditure { Name = "expenditure1" },
                new DorraBex.Forms.Controls.Financial.Expenditure { Name = "expenditure2" },
                new DorraBex.Forms.Controls.Financial.Expenditure { Name = "expenditure3" },
                new DorraBex.Forms.Controls.Financial.Expenditure { Name = "expenditure4" },
                new DorraBex.Forms.Controls.Financial.Expenditure { Name = "expenditure5" },
                new DorraBex.Forms.Controls.Forms.Faf.TabMortgageUserControl(),
                new DorraBex.Forms.Controls.Forms.Faf.TabSourceOfDepositUserControl(),
                new DorraBex.Forms.Controls.Forms.Faf.TabPropertyUserControl(),
                new DorraBex.Forms.Controls.Forms.Faf.TabValuationUserControl(),
                new DorraBex.Forms.Controls.Forms.Faf.TabKFIFeesUserControl());
        }

        /// <summary>
        /// The buy-to-let full application's (BTLFAFForm.InitializeComponent) tab controls that
        /// hold the controls its configuration binds.
        /// </summary>
        public static Hashtable BtlFafControls()
        {
            return ControlsOf(TabLabels(true),
                new DorraBex.Forms.Controls.Forms.BtlFaf.TabPersonalApp2UserControl(),
                new DorraBex.Forms.Controls.Forms.Dip.TabExistingBtlUserControl(),
                new DorraBex.Forms.Controls.Financial.FutureChanges(),
                new DorraBex.Forms.Controls.Forms.BtlFaf.TabMortgageUserControl(),
                new DorraBex.Forms.Controls.Forms.BtlFaf.TabKFIFeesUserControl(),
                new DorraBex.Forms.Controls.Forms.Faf.TabSourceOfDepositUserControl(),
                new DorraBex.Forms.Controls.Forms.BtlFaf.TabValuationUserControl());
        }

        private sealed class NoTabs : ITabController
        {
            public void displayValidationResults(XmlNode selectSingleNode, Hashtable getManagerDictionary) { }
            public void SetSubTabVisibilityForCurrentContext(string subTabKey, bool visible) { }
            public void SetSubTabVisibilityForAllContexts(string subTabKey, bool visible) { }
        }
    }
}
