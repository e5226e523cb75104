/*
 * Checks two forms' shipped configuration documents against the code that reads them. xUnit makes
 * a new instance for each test, so the constructor registers the data model configuration before
 * every test. Dispose then registers null in its place, clears the current form instance and
 * empties the shared manager dictionary. The Illustration test validates blank data through
 * FormConfigurations and reads back the error level left on a field. The DIP test loads the blank
 * DIP through formManager, then checks by type the managers that loading left in the shared
 * xmlManagerDictionary.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DorraBex.DataModel;
using System.Xml;
using DorraBex.DataModel.Enums;
using DorraBex.Offline.Forms.KFI;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.FormIllustration.Types;
using DorraBex.Offline.XmlManager;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Offline.Forms.Shared.Model.DIP;
using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.Forms.Controls.Financial;
using DorraBex.Utilities.ServiceLocation;
using Xunit;

namespace Enterprise.Tests.FormsKfiAip
{
    /// <summary>
    /// The Illustration's configuration document loads as the form loads it, and its validation
    /// reports a mandatory field left blank and passes it once given; the DIP's blank form loads
    /// with the managers its form and tabs cast.
    /// </summary>
    public class FormConfigurationTests : IDisposable
    {
        // A blank mandatory field is a problem (level 3); once given, it is only marked mandatory
        // (level 1), which the form shows without an error.
        private const string Missing = "3 Warning: This field is mandatory.";
        private const string Given = "1 This field is mandatory.";

        public FormConfigurationTests()
        {
            // As at the program's start
            ServiceLocator.Instance.Register<IDataModelConfiguration>(DataModelConfiguration.Instance);
        }

        public void Dispose()
        {
            // Runs after every test and undoes what the constructor and FormConfigurations set up,
            // so no test sees the model or managers another test made.
            ServiceLocator.Instance.Register<IDataModelConfiguration>(null);
            NewLoanDataModel.ClearCurrentFormInstance();
            // As a closing form leaves it
            xmlManagerDictionary.getXmlManagerDictionary().clearDictionary();
        }

        [Fact]
        public void Illustration_OfNoTypeYet_LoadsItsConfiguration_AndItsValidationReportsAMissingMandatoryField()
        {
            // Every illustration starts with its type not chosen.
            XmlDocument byType = new StorageManager().GetFormConfigData(FormType.Kfi, IllustrationType.Unknown);
            // The KFI config's manager name must be "kfiForm"; this is read from the document for
            // an illustration of no type yet.
            Assert.Equal("kfiForm", byType.SelectSingleNode("/form/config/@mgr_name").Value);

            using (var frame = new MainFrame())
            {
                // The configuration names the Illustration form's own controls.
                var form = new KFIForm(frame, IllustrationType.Unknown);
                // Passing the form's own control dictionary means the coordinator binds to the
                // KFIForm's controls, not to the controls ControlsNamedBy would build when this
                // argument is null. The model's metadata is given the Residential type.
                var kfi = new FormConfigurations(StorageManager.KFI_CONFIG_KEY, 5, form, form.GetControlDictionary(), FormType.Kfi, IllustrationType.Residential);

                // Validate validates the whole form, then reads the errors node under the given
                // field path, so a blank field gives level 3 with its warning text.
                Assert.Equal(Missing, kfi.Validate("field[@name='txtSecuredLoanAmount']"));
                Assert.Equal(Missing, kfi.Validate("applicant_list/applicant/field[@name='txtSurname']"));

                // Data is a node of the loaded document, so these writes change the very data the
                // next Validate call checks.
                kfi.Data.SelectSingleNode("field[@name='txtSecuredLoanAmount']").InnerText = "150000";
                kfi.Data.SelectSingleNode("applicant_list/applicant/field[@name='txtSurname']").InnerText = "Smith";
                // Once values are given, both fields drop to level 1, which still marks them
                // mandatory but carries no error.
                Assert.Equal(Given, kfi.Validate("field[@name='txtSecuredLoanAmount']"));
                Assert.Equal(Given, kfi.Validate("applicant_list/applicant/field[@name='txtSurname']"));
            }
        }

        [Fact]
        public void Dip_LoadsItsBlankForm_WithTheManagersTheFormAndItsTabsCast()
        {
            using (var form = new Form())
            {
                // Gathers the named controls of the DIP's tab user controls, plus the two
                // applicant tab labels and fifteen property tab labels.
                Hashtable controls = FormConfigurations.DipControls();
                XmlNode config = new StorageManager().GetConfigData(StorageManager.AIP_CONFIG_KEY).SelectSingleNode("/form/config");

                // As AIPForm.Initialise loads a new DIP
                var dip = new formManager(form, controls, FormConfigurations.Coordinator(1, form, config, controls));
                // The assertions below read the shared dictionary, so the managers they expect
                // must be registered by this load.
                dip.loadForm("DIP", string.Empty);

                xmlManagerDictionary managers = xmlManagerDictionary.getXmlManagerDictionary();
                // Assert.IsType requires the exact type, so a manager of a derived type would fail
                // the check.
                Assert.IsType<xmlTabManager>(managers.getXmlManager("applicant"));
                Assert.IsType<xmlTabManager>(managers.getXmlManager("property"));
                foreach (string records in new[] { "prev_address", "existingBtl", "additional_borrowing" })
                    Assert.IsType<xmlOneOfXItemsManager>(managers.getXmlManager(records));
                foreach (string list in new[] { "repayment_method", "loan_purpose", "tenure", "source_of_deposit", "additional_borrowing_purpose" })
                    Assert.IsType<xmlFilteredListManager>(managers.getXmlManager(list));
                foreach (string loanType in new[] { "new_loan_or_remortgage", "new_loan_or_remortgage_btl" })
                    Assert.IsType<XmlRadioButtonManager>(managers.getXmlManager(loanType));
                foreach (string question in new[] { "increase_expenditure", "decrease_income", "future_credit" })
                    Assert.IsType<XmlYesNoManager>(managers.getXmlManager(question));
                // Plain fields are looked up through getFieldManager, not getXmlManager.
                foreach (string field in new[] { "capital_and_interest", "interest_only", "outstanding_mortgage", "secured_loan", "term_of_loan", "additional_borrowing_portion", "retirement_age" })
                    Assert.IsType<textBoxManager>(managers.getFieldManager(field));

                // As AIPForm.Initialise starts the tab controls that look up managers themselves
                validationCoordinator coordinator = FormConfigurations.Coordinator(1, form, config, controls);
                // The DIP model wraps the data store held by the "aipForm" manager, so the tab
                // controls below work on the data that loadForm set up.
                var data = new DIPDataModel(managers.getXmlManager("aipForm").DomDataStore);
                managers.getXmlManager("additional_borrowing").Update();
                ((DorraBex.Forms.Controls.Mortgage.AdditionalBorrowing)controls["additionalBorrowing"]).Initialise(FormIllustrationFactory.GetFormIllustration(FormType.Dip, IllustrationType.Residential),
                    (IPropertyList<IProperty>)data.Properties, new ErrorBinder(new ErrorProvider(), new ErrorProvider(), config, form), coordinator);
                ((FutureChanges)controls["FutureChanges"]).Initialise(data.Financials, coordinator);

                // As AIPForm.FilterLoanPurposeListBox filters the purposes for a remortgage
                var loanPurpose = (xmlFilteredListManager)managers.getXmlManager("loan_purpose");
                // The filter context alternates names and values: type 2 with a loan total of 0
                // and an outstanding balance of -1.
                loanPurpose.setFilterContext(new[] { "type", "2", "totalLoan", "0", "outstandingMortgageBalance", "-1" });
                loanPurpose.showData();
                // With that context and the shipped list, five purposes remain after showData
                // applies the filter.
                Assert.Equal(5, loanPurpose.length);
            }
        }
    }
}
