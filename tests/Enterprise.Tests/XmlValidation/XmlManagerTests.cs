/*
 * Tests the XML form framework. A form manager over a data document feeds a field to a control
 * through a collaborator, and an edit flows back into the document and to the data-change
 * conduit's subscriber. An ErrorBinder maps config fields to controls and shows the errors stored
 * beside each field's data. The residential FilterManager removes products from a DataSet whose
 * product and loan tables are related by id, filtered against a fixed remortgage form.
 */
using System.Data;
using System.Windows.Forms;
using System.Xml;
using DorraBex.Offline.XmlManager;
using DorraBex.Offline.XmlManager.DataModelHook;
using DorraBex.Offline.XmlManager.Products;
using Xunit;

namespace Enterprise.Tests.XmlValidation
{
    [Collection("XmlValidation")]
    public class XmlManagerTests
    {
        /// <summary>
        /// Records what the framework shows and keeps the handler it subscribes, so a test can play
        /// a user's edit by invoking it.
        /// </summary>
        private class FakeControl : ITalkToControl
        {
            public string Shown;
            public cxSelectorSearchHandler Edited;

            public bool SubscribeFieldValidated(cxSelectorSearchHandler handler)
            {
                Edited += handler;
                // Returning true accepts the subscription.
                return true;
            }

            public void SetControlValue(string theValue)
            {
                Shown = theValue;
            }
        }

        private static XmlDocument Xml(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc;
        }

        [Fact]
        public void Collaborator_ShowsTheFieldAndWritesAnEditBackToTheDataAndTheDataModel()
        {
            XmlDocument data = Xml("<data><field name='tbName'>Smith</field></data>");
            // The root path is '.', so field paths resolve against the data element; the conduit
            // reports them as './field[...]'.
            var form = new xmlFormManager(data.DocumentElement, ".");
            var control = new FakeControl();
            new XmlCollaboratorManager(form, "field[@name='tbName']", control, null);
            // Refresh pushes the field's text to SetControlValue through the collaborator.
            form.Refresh();
            Assert.Equal("Smith", control.Shown);

            string changedPath = null, changedValue = null;
            // The conduit is a singleton, so the subscriber is cleared in finally to keep it from
            // seeing later tests' changes.
            LegacyDataChangeConduit.Instance.SetSubscriber((path, value) => { changedPath = path; changedValue = value; });
            try
            {
                // Invoking the subscribed handler acts as a user edit.
                control.Edited("Jones");
            }
            finally
            {
                LegacyDataChangeConduit.Instance.ClearSubscriber();
            }

            Assert.Equal("Jones", form.DomDataStore.SelectSingleNode("data/field[@name='tbName']").InnerText);
            Assert.Equal("./field[@name='tbName']", changedPath);
            Assert.Equal("Jones", changedValue);
        }

        [Fact]
        public void ErrorBinder_ShowsTheDataErrorsBesideTheControl()
        {
            // Each field holds its text followed by an errors element carrying its error text.
            XmlDocument data = Xml("<data><field name='tbName'>{null}<errors token='1' error_level='1'>"
                + "<error error_level='1' error_text='Enter a name'/></errors></field>"
                + "<field name='tbAge'>12<errors token='1' error_level='3'><error error_level='3' error_text='Too young'/></errors></field></data>");
            // The config's mgr_name is the name the form manager is registered under on the next
            // line, which is the only link between this config and the data.
            XmlDocument config = Xml("<config mgr_name='xvErrorForm'><field name='tbName' control='tbName' data_path=\"field[@name='tbName']\"/>"
                + "<field name='tbAge' control='tbAge' data_path=\"field[@name='tbAge']\"/></config>");
            var form = new xmlFormManager(data.DocumentElement, ".");
            // The dictionary comes from a static accessor, so this registration outlives the test.
            xmlManagerDictionary.getXmlManagerDictionary().addManager("xvErrorForm", form);

            using (var screen = new Form())
            using (var problems = new ErrorProvider())
            using (var mandatory = new ErrorProvider())
            {
                // Control names match the config's control attributes, which is how Bind finds
                // each control's field.
                var name = new TextBox { Name = "tbName" };
                var age = new TextBox { Name = "tbAge" };
                screen.Controls.Add(name);
                screen.Controls.Add(age);
                // One provider shows problems and the other mandatory marks.
                var binder = new ErrorBinder(problems, mandatory, config.DocumentElement, screen);

                binder.Bind(name);
                binder.Bind(age);
                // An empty mandatory field and a field with a problem both show their error text.
                Assert.Equal("Enter a name", problems.GetError(name));
                Assert.Equal("Too young", problems.GetError(age));

                // Once the mandatory field is filled its error goes.
                form.DomDataStore.SelectSingleNode("data/field[@name='tbName']/text()").Value = "Smith";
                // Binding again re-reads the data for the control.
                binder.Bind(name);
                Assert.Equal("", problems.GetError(name));
                // It is then only marked mandatory.
                Assert.Equal("Enter a name", mandatory.GetError(name));
            }
        }

        // A DIP remortgage, interest only, of 200000 on 250000 (80% LTV) over 25 years.
        private static XmlDocument FormData => Xml("<data mgr_name='aipForm'>"
            + "<applicant_list><applicant><field name='dfDOBApp2'>01/01/1980</field></applicant></applicant_list>"
            + "<field name='grpbxLoanType.newLoanOrRemortgage' value='2'/><field name='tbPurchasePrice'>250000</field>"
            + "<field name='cmbRepaymentMethod' value='1'/><field name='tbSecuredLoanAmount'>200000</field>"
            + "<field name='loanToValue' value='0.8'/><field name='tbSecuredTerm'>25</field></data>");

        /// <summary>A product catalogue's tables: products and their secured loans, related by id.</summary>
        private static DataSet Products(out DataTable product, out DataTable loan)
        {
            // Only product and loan get columns and rows; these three tables stay empty.
            var products = new DataSet();
            products.Tables.Add("a");
            products.Tables.Add("group");
            products.Tables.Add("type");
            product = products.Tables.Add("product");
            product.Columns.Add("id", typeof(int));
            product.Columns.Add("regulatory_frame");
            product.Columns.Add("remortgage");
            loan = products.Tables.Add("loan");
            loan.Columns.Add("id", typeof(int));
            loan.Columns.Add("repayment_basis");
            loan.Columns.Add("max_ltv", typeof(int));
            // Each product id maps to the loan rows with the same id, so a product can have no
            // loans at all.
            products.Relations.Add("product_secured_loan", product.Columns["id"], loan.Columns["id"]);
            return products;
        }

        /// <summary>The products the residential filter keeps for <see cref="FormData"/>.</summary>
        private static DataRow[] Filter(DataSet products, DataTable product)
        {
            // AcceptChanges makes the added rows unchanged, so the CurrentRows selection below
            // excludes any the filter deletes.
            products.AcceptChanges();
            var filter = new FilterManager(products, ProductRuleSet.Residential);
            // The form's values are read before ApplyFilter acts on the tables.
            filter.Update(FormData, 0, null);
            filter.ApplyFilter();
            return product.Select(null, null, DataViewRowState.CurrentRows);
        }

        [Fact]
        public void ResidentialFilter_KeepsOnlyProductsMatchingTheFormsLoan()
        {
            DataSet products = Products(out DataTable product, out DataTable loan);
            // Each row gives id, regulatory frame, remortgage flag, repayment basis and max LTV.
            // Product 1 fits the form. Each other row differs in one column: 2 in repayment, 3 is
            // not a remortgage, 4 in frame, and 5 has a max LTV of 75, below the form's 80%.
            object[][] rows =
            {
                new object[] { 1, "Standard", "Y", "Interest", 90 },
                new object[] { 2, "Standard", "Y", "Capital&Interest", 90 },
                new object[] { 3, "Standard", "N", "Interest", 90 },
                new object[] { 4, "Non-regulated", "Y", "Interest", 90 },
                new object[] { 5, "Standard", "Y", "Interest", 75 },
            };
            foreach (object[] r in rows)
            {
                // The first three values fill the product row, and the last two its loan row under
                // the same id.
                product.Rows.Add(r[0], r[1], r[2]);
                loan.Rows.Add(r[0], r[3], r[4]);
            }

            DataRow[] kept = Filter(products, product);

            // An interest-only remortgage at 80% LTV under the standard frame.
            Assert.Single(kept);
            // The id column holds a boxed int, which Assert.Equal compares by value with 1.
            Assert.Equal(1, kept[0]["id"]);
        }

        [Fact]
        public void ResidentialFilter_RunsOverAProductWithoutLoanDetails()
        {
            DataSet products = Products(out DataTable product, out DataTable loan);
            product.Rows.Add(1, "Standard", "Y");
            loan.Rows.Add(1, "Interest", 90);
            // Product 2 gets no loan row, so the relation yields no children for it.
            product.Rows.Add(2, "Standard", "Y");

            DataRow[] kept = Filter(products, product);

            // Product 2 has no loan row: its loan rules are skipped, as for a column it lacks.
            Assert.Equal(2, kept.Length);
        }
    }
}
