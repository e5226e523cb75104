/*
 * Drives the expenditure page against an outgoings object that records what the page reports. The
 * page is initialised with the outgoings, given a category, and has its rows' amount boxes filled.
 * Once the control is created, it reports the category total through SetExpenditureTotal, and it
 * recounts when the shared "expenditure" event manager raises a field-validated event. A second
 * test checks category switching alone, with no outgoings attached.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DorraBex.Forms.Controls.Financial;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Offline.XmlManager;
using Xunit;

namespace Enterprise.Tests.FormsControls
{
    /// <summary>
    /// The expenditure page: one category's rows, whose amounts make that category's total in the
    /// outgoings.
    /// </summary>
    public class ExpenditureTests
    {
        private class Outgoings : IOutgoings
        {
            /// <summary>
            /// Records each category total the page reports. ChildcareAndEducation reads and writes
            /// the same entry, so its getter throws KeyNotFoundException until that total has been
            /// reported.
            /// </summary>
            public readonly Dictionary<ExpenditureType, int> Totals = new Dictionary<ExpenditureType, int>();
            public int HouseholdAndCommunications { get; set; }
            public int Housekeeping { get; set; }
            public int InsurancePensionsAndInvestments { get; set; }
            public int ChildcareAndEducation
            {
                get { return Totals[ExpenditureType.ChildcareAndEducation]; }
                set { Totals[ExpenditureType.ChildcareAndEducation] = value; }
            }
            public int CarAndTravel { get; set; }
            public int ChildMaintenance { get; set; }
            /// <summary>
            /// Total and RequiresDetailedOutgoings return fixed values instead of adding anything
            /// up.
            /// </summary>
            public int Total { get { return 0; } }
            public bool RequiresDetailedOutgoings { get { return true; } }
            public void SetExpenditureTotal(ExpenditureType expenditureType, int total) { Totals[expenditureType] = total; }
        }

        private static void SetAmount(Control page, string row, string amount)
        {
            // Find with searchAll true searches every nested control, and Single fails the test if
            // a row or its txtAmount box is missing or appears twice.
            page.Controls.Find(row, true).Single().Controls.Find("txtAmount", true).Single().Text = amount;
        }

        [Fact]
        public void ChildcarePage_TotalsOnlyItsOwnRows_KeepsMaintenanceApart_AndRecountsOnEachValidatedField()
        {
            // The manager dictionary is process-wide; the "expenditure" manager is added only if
            // it is absent, so the test still runs after others have registered it.
            xmlManagerDictionary managers = xmlManagerDictionary.getXmlManagerDictionary();
            if (managers.GetEventManager("expenditure") == null)
                managers.AddEventManager("expenditure", new XmlEventManager());
            var outgoings = new Outgoings();
            var page = new Expenditure();
            page.Initialise(outgoings);
            page.ExpenditureType = ExpenditureType.ChildcareAndEducation;
            SetAmount(page, "School", "100");
            SetAmount(page, "MaintenanceCsaPayment", "50");
            // CouncilTax is not a childcare row, so its 999 must stay out of the childcare total.
            SetAmount(page, "CouncilTax", "999");

            page.CreateControl(); // Load hooks the page to the "expenditure" events

            // Only School's 100 counts toward childcare; CouncilTax's 999 does not.
            Assert.Equal(100, outgoings.ChildcareAndEducation);
            // Maintenance reaches the outgoings through the ChildMaintenance property, not through
            // SetExpenditureTotal.
            Assert.Equal(50, outgoings.ChildMaintenance);
            // Exactly one category total was reported, so maintenance did not arrive as a separate
            // expenditure total.
            Assert.Equal(new[] { ExpenditureType.ChildcareAndEducation }, outgoings.Totals.Keys.ToArray());

            SetAmount(page, "School", "200");
            // Raising the field-validated event, with a null argument, makes the page recount from
            // the new School value.
            managers.GetEventManager("expenditure").OnFieldValidated(null);

            Assert.Equal(200, outgoings.ChildcareAndEducation);
        }

        [Fact]
        public void Category_ShowsOnlyItsRows_AndTitlesThePage()
        {
            var page = new Expenditure();

            page.ExpenditureType = ExpenditureType.CarAndTravel;

            // Rows are found whether or not they are visible; Visible tells which rows belong to
            // the current category.
            Assert.True(page.Controls.Find("Fuel", true).Single().Visible);
            Assert.False(page.Controls.Find("School", true).Single().Visible);
            Assert.Equal("EXPENDITURE - CAR & TRAVEL", page.lblHeading.Text);

            // Switching category hides the previous category's rows and retitles the page.
            page.ExpenditureType = ExpenditureType.Housekeeping;

            Assert.False(page.Controls.Find("Fuel", true).Single().Visible);
            Assert.Equal("EXPENDITURE - HOUSEKEEPING", page.lblHeading.Text);
        }
    }
}
