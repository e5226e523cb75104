/*
 * Checks that the full application's shipped configuration, loaded by a form manager on a bare
 * WinForms form, gives each named list, radio group, question and field its expected manager type.
 * It also checks that the tab controls which look up managers themselves can start over the loaded
 * data. The second test saves a DIP under a unique surname, reads it back through a newly built
 * search index, and generates a full application from it. The constructor and Dispose run around
 * each test. Dispose also empties the shared manager dictionary that loadForm fills, so one test's
 * managers are not seen by the next.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.StorageIndex;
using DorraBex.Offline.XmlManager;
using DorraBex.Offline.Forms.Shared.Model.FAF;
using DorraBex.Offline.Forms.Shared.Model.BTLFAF;
using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.Forms.Controls.Financial;
using AdditionalBorrowing = DorraBex.Forms.Controls.Mortgage.AdditionalBorrowing;
using DorraBex.Utilities.ServiceLocation;
using Enterprise.Tests.FormsKfiAip;
using Xunit;

namespace Enterprise.Tests.FormsFaf
{
    /// <summary>
    /// The full application's blank form loads as the form loads it, and a DIP saved through its
    /// form manager is found again and pre-populates a full application.
    /// </summary>
    public class FormConfigurationTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so this registration runs before every test in
        /// the class.
        /// </summary>
        public FormConfigurationTests()
        {
            // As at the program's start
            ServiceLocator.Instance.Register<IDataModelConfiguration>(DataModelConfiguration.Instance);
        }

        public void Dispose()
        {
            // Replaces the registration made in the constructor, so later tests do not inherit the
            // configuration from this class.
            ServiceLocator.Instance.Register<IDataModelConfiguration>(null);
            // Clears any current form instance that loading left behind, so the next test starts
            // without one.
            NewLoanDataModel.ClearCurrentFormInstance();
            // As a closing form leaves it
            xmlManagerDictionary.getXmlManagerDictionary().clearDictionary();
        }

        /// <summary>
        /// Tears down every registration and then rebuilds only the configuration and a new
        /// SearchIndex. It is called once before saving and again before reading, so the saved case
        /// is found through an index built after the save.
        /// </summary>
        private static void OpenSearchIndex()
        {
            ServiceLocator.Instance.TearDown();
            ServiceLocator.Instance.Register<IDataModelConfiguration>(DataModelConfiguration.Instance);
            ServiceLocator.Instance.Register<ISearchIndex>(new SearchIndex());
        }

        [Fact]
        public void FullApplication_LoadsItsBlankForm_WithTheManagersTheFormAndItsTabsCast()
        {
            // The form only hosts the managers and coordinators; `using` disposes it at the end of
            // the test.
            using (var form = new Form())
            {
                Hashtable controls = FormConfigurations.FafControls();
                // This one config node is shared by both coordinators and by the ErrorBinder
                // below.
                XmlNode config = new StorageManager().GetConfigData(StorageManager.FAF_CONFIG_KEY).SelectSingleNode("/form/config");

                // As FAFForm.Initialise loads a new full application
                var faf = new formManager(form, controls, FormConfigurations.Coordinator(2, form, config, controls));
                // The empty id loads the blank full application, not a stored one.
                faf.loadForm("FAF", string.Empty);

                // loadForm registers the managers in the shared dictionary by name. Lists and
                // groups are fetched with getXmlManager and fields with getFieldManager, and
                // "repayment_method" is checked through both.
                xmlManagerDictionary managers = xmlManagerDictionary.getXmlManagerDictionary();
                Assert.IsType<xmlTabManager>(managers.getXmlManager("applicant"));
                Assert.IsType<xmlOneOfXItemsManager>(managers.getXmlManager("additional_borrowing"));
                foreach (string list in new[] { "repayment_method", "loan_purpose", "tenure", "valuation", "source_of_deposit", "additional_borrowing_purpose" })
                    Assert.IsType<xmlFilteredListManager>(managers.getXmlManager(list));
                Assert.IsType<xmlFilteredListManager>(managers.getFieldManager("repayment_method"));
                foreach (string radios in new[] { "new_loan_or_remortgage", "paymentMethod_valuation", "paymentMethod_application", "paymentMethod_arrange" })
                    Assert.IsType<XmlRadioButtonManager>(managers.getXmlManager(radios));
                foreach (string question in new[] { "increase_expenditure", "decrease_income", "future_credit" })
                    Assert.IsType<XmlYesNoManager>(managers.getXmlManager(question));
                Assert.IsType<textControlManager>(managers.getFieldManager("kfi"));
                foreach (string field in new[] { "purchase_price", "secured_loan", "mortgage_amount_required", "secured_term", "outstanding_mortgage", "additional_borrowing_portion",
                                                 "outsTaxUtilities", "outsHousekeeping", "outsInvestInsure", "outsChildcare", "outsTravel", "outsChildMaint" })
                    Assert.IsType<textBoxManager>(managers.getFieldManager(field));
                // Only the existence of the expenditure event manager is checked, not its type.
                Assert.NotNull(managers.GetEventManager("expenditure"));

                // As FAFForm.Initialise starts the tab controls that look up managers themselves
                validationCoordinator coordinator = FormConfigurations.Coordinator(2, form, config, controls);
                // The model wraps the DomDataStore of the "fafForm" manager, so the tab controls
                // read and write the same document that loadForm loaded.
                var data = new FafDataModel(managers.getXmlManager("fafForm").DomDataStore);
                // The additional borrowing manager is updated before the tab controls are
                // initialised, in the same order the form uses.
                managers.getXmlManager("additional_borrowing").Update();
                ((FutureChanges)controls["FutureChanges"]).Initialise(data.Financials, coordinator);
                ((AdditionalBorrowing)controls["additionalBorrowing1"]).Initialise(FormIllustrationFactory.GetFormIllustration(FormType.Faf, IllustrationType.Residential),
                    data.Properties, new ErrorBinder(new ErrorProvider(), new ErrorProvider(), config, form), coordinator);

                // As FAFForm.ValuationTypeFilter filters the valuations for a property outside
                // Scotland that is no custom build
                var valuation = (xmlFilteredListManager)managers.getXmlManager("valuation");
                // The filter context alternates names and values: "country" is "1" and
                // "is_custom_build" is "N".
                valuation.setFilterContext(new[] { "country", "1", "is_custom_build", "N" });
                // showData applies the filter, and afterwards exactly one valuation remains.
                valuation.showData();
                Assert.Equal(1, valuation.length);
            }
        }

        [Fact]
        public void SavedDip_IsFoundAgain_AndPrePopulatesAFullApplication()
        {
            // Storage is written somewhere derived from PROGRAMDATA. When the variable is unset,
            // it is pointed at a unique temp folder; an existing value is left alone.
            if (Environment.GetEnvironmentVariable("PROGRAMDATA") == null)
                Environment.SetEnvironmentVariable("PROGRAMDATA", Path.Combine(Path.GetTempPath(), "Enterprise.Tests." + Guid.NewGuid().ToString("N")));
            // A fresh index is opened before saving so the DIP is recorded in it.
            OpenSearchIndex();
            // A GUID surname ensures that Single below matches exactly this case, even if the
            // index already holds cases from earlier runs.
            string surname = "S" + Guid.NewGuid().ToString("N");

            // The DIP form's own load and save: its blank form from AIP_CONFIG, saved as a DIP.
            string dipId = string.Empty;
            // The DIP is loaded from AIP_CONFIG, filled in through its own form manager and saved,
            // as the DIP form does it.
            using (var form = new Form())
            {
                XmlNode config = new StorageManager().GetConfigData(StorageManager.AIP_CONFIG_KEY).SelectSingleNode("/form/config");
                var controls = FormConfigurations.DipControls();
                var dip = new formManager(form, controls, FormConfigurations.Coordinator(1, form, config, controls));
                dip.loadForm("DIP", string.Empty);
                // The surname is written as the field's text, while the two fields below are
                // written to their value attributes.
                dip.getDataNode("applicant_list/applicant/field[@name='tbSurname2']").InnerText = surname;
                dip.getDataNode("field[@name='outsHousekeeping']/@value").Value = "250";
                dip.getDataNode("applicant_list/applicant/field[@name='cmbGender']/@value").Value = "2";
                // dipId starts empty and is filled in by the save.
                dip.saveForm(ref dipId, false);
            }

            // Found again, as Case Management lists it at the next login.
            OpenSearchIndex();
            // Single throws if the surname matches no case or more than one.
            Case found = new SearchIndexCaseReader(SearchIndex.Instance).GetCases().Single(c => c.Applicant1Surname == surname);
            Assert.Equal("DIP", found.Type);

            // Case Management's full application from the DIP.
            string fafId = PrePopulation.GenerateFaf(new StorageManager(), found.StorageKey, null);

            // A generated full application is stored under "FAF" followed by the returned id.
            XmlDocument faf = (XmlDocument)new StorageManager().GetData("FAF" + fafId);
            // The mgr_name of "fafForm" shows the document is a full application, not a copy of
            // the DIP.
            Assert.Equal("fafForm", faf.SelectSingleNode("/form/config/@mgr_name").Value);
            // The fields the two forms share carry over.
            Assert.Equal("250", faf.SelectSingleNode("/form/data/field[@name='outsHousekeeping']/@value").Value);
            // Gender, like housekeeping, is a field the two forms share, so its value 2 carries
            // over.
            Assert.Equal("2", faf.SelectSingleNode("/form/data/applicant_list/applicant/field[@name='cmbGender']/@value").Value);
            // The new form records the DIP's storage key as its source form id.
            Assert.Equal(found.StorageKey, faf.SelectSingleNode("/form/data/formids/sourceformid/@value").Value);
        }
    }
}
