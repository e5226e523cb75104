/*
 * A KFI control variant that raises KFISelected when its second reference box validates, and that
 * compares a form's fields against the KFI's fields. DeterminMaterialChanges walks a list of
 * MaterialChange rules. For each rule it reads both XML field values from the form, can normalise
 * them as integers, and applies a per-field comparison, collecting the rule's error text when the
 * comparison fails. AreLocationsDifferent supplies the code mapping used for the property location
 * field. The result is the concatenated error text, or "none" when nothing differs.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DorraBex.Offline.Storage;
using DorraBex.Offline.UserData;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities;

namespace DorraBex.Offline.Forms.Shared
{
    public class AssociatedKFI : KFI
    {
        private IContainer components;

        public event EventHandler KFISelected;

        private User m_user;

        public AssociatedKFI()
        {
            InitializeComponent();

            // Forwarding Validating lets subscribers react each time the reference box is
            // validated. The same CancelEventArgs is passed on, so a handler can set Cancel to
            // keep focus in the box.
            tbKFIRef2.Validating += new CancelEventHandler(tbKFIRef2_Validating);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDash
            // 
            this.lblDash.BackColor = System.Drawing.Color.Transparent;
            // 
            // AssociatedKFI
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "AssociatedKFI";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public void SetUser(User user)
        {
            m_user = user;
        }

        private void tbKFIRef2_Validating(object sender, CancelEventArgs e)
        {
            if (KFISelected != null)
            {
                KFISelected(sender, e);
            }
        }

        /// <summary>
        /// Each failing rule appends its Error text in list order, and no separator is added here.
        /// isExternal only relaxes the mortgage product check.
        /// </summary>
        public string DeterminMaterialChanges(INROForm form, ArrayList MaterialChanges, bool isExternal)
        {
            //find xml nodes
            StringBuilder errors = new StringBuilder();

            foreach (MaterialChange mc in MaterialChanges)
            {
                // Both values start at xmlData.NullValue, so a field that is out of scope or fails
                // to load is treated as absent rather than compared.
                string vKFI = xmlData.NullValue;
                string vForm = xmlData.NullValue;

                const string xFormat = "field[@name='{0}']";

                try
                {
                    XmlNode nKFI = form.getNode(String.Format(xFormat, mc.KfiField));
                    XmlNode nForm = form.getNode(String.Format(xFormat, mc.FormField));

                    var nKfiInScope = XmlUtils.GetAttribute(nKFI, "in_scope");
                    var nFormInScope = XmlUtils.GetAttribute(nForm, "in_scope");

                    // Any in_scope value other than "0" counts as in scope.
                    var kfiInScope = nKfiInScope != "0";
                    var formInScope = nFormInScope != "0";

                    // Only compare field if it is in scope
                    if (kfiInScope)
                    {
                        // UseValue selects the value attribute instead of the element's inner
                        // text.
                        vKFI = mc.UseValue ? nKFI.Attributes["value"].Value : nKFI.InnerText;
                    }

                    if (formInScope)
                    {
                        vForm = mc.UseValue ? nForm.Attributes["value"].Value : nForm.InnerText;
                    }
                    
                }
                catch (Exception ex)
                {
                    // A lookup failure is only logged. The rule is still evaluated with whatever
                    // values were assigned before the failure.
                    DorraBex.Utilities.Logging.Logging.Log.Error(ex.Message, ex);
                }

                if (mc.UseInt)
                {
                    // With NullEqualsZero, empty values convert to 0, so an empty field and "0"
                    // compare equal. Otherwise empty values stay empty and only non-empty ones are
                    // rewritten through ConvertToInt.
                    if (mc.NullEqualsZero)
                    {
                        vKFI = vKFI.ConvertToInt(0).ToString();
                        vForm = vForm.ConvertToInt(0).ToString();
                    }
                    else
                    {
                        if (!vKFI.IsNullOrEmpty()) vKFI = vKFI.ConvertToInt().ToString();
                        if (!vForm.IsNullOrEmpty()) vForm = vForm.ConvertToInt().ToString();
                    }

                }

                Console.WriteLine("Comparing {0}. '{1}' =? '{2}'", mc.KfiField, vKFI, vForm);


                switch (mc.KfiField)
                {
                    case "kfiSubmissionDate":
                        // The submission date is checked for age only, not against the form. A KFI
                        // date more than 90 days before now adds the error: one dated 100 days ago
                        // fails, and one dated 30 days ago passes.
                        if (!vKFI.IsNullOrEmpty())
                        {
                            var now = DateTime.Now;
                            var kfi = Utils.getDateFromString(vKFI);
                            var days90 = now.AddDays(-90);

                            if (kfi < days90)
                            {
                                errors.Append(mc.Error);
                            }
                        }
                        break;
                    case "kfiMortgageProduct":
                        // allow external cases to differ in this field
                        if (!isExternal)
                        {
                            if (!vKFI.isNull() && vKFI != vForm)
                            {
                                errors.Append(mc.Error);
                            }
                        }
                        break;
                    case "kfiLocationOfProperty":
                        // Location codes are not compared directly. AreLocationsDifferent maps
                        // each form code to the KFI code it must match.
                        if (!vKFI.isNull() && AreLocationsDifferent(vForm, vKFI))
                        {
                            errors.Append(mc.Error);
                        }
                        break;
                    default:
                        // A KFI value that isNull reports as null skips the check, so missing KFI
                        // data produces no error here.
                        if (!vKFI.isNull())
                        {
                            if (vKFI != vForm)
                            {
                                errors.Append(mc.Error);
                            }
                        }
                        break;
                }

            }

            //remove extraneous delimitter
            var strErrors = errors.ToString().Trim(',');

            // Leading and trailing commas have already been trimmed from the joined messages
            // before this empty check.
            if (string.IsNullOrEmpty(strErrors))
            {
                strErrors = "none";
            }

            return strErrors;
        }

        /// <summary>
        /// Returns false only for the pairs form "1"/KFI "2", "2"/"3", "3"/"5" and "4"/"4". Any
        /// other pair, including an unlisted form code, counts as different.
        /// </summary>
        private bool AreLocationsDifferent(string locationOfProperty, string kfiLocationOfProperty)
        {
            //if loaction is not the same as the KFI, show error

            bool isDifferent = true;

            switch (locationOfProperty)
            {
                case "1":
                    if (kfiLocationOfProperty == "2")
                    {
                        isDifferent = false;
                    }
                    break;

                case "2":
                    if (kfiLocationOfProperty == "3")
                    {
                        isDifferent = false;
                    }
                    break;

                case "3":
                    if (kfiLocationOfProperty == "5")
                    {
                        isDifferent = false;
                    }
                    break;

                case "4":
                    if (kfiLocationOfProperty == "4")
                    {
                        isDifferent = false;
                    }
                    break;

            }

            return isDifferent;
        }

    }
}
