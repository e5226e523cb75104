/*
 * Rewrites a form's XML data model in place so that data saved by older app builds matches the
 * field layout the current forms expect. Each public static method is one step, tagged with
 * MigrationApplicableTo to give the version string and the form and illustration types it targets.
 * Most steps select nodes by XPath, then delete obsolete fields, rename names or attributes, or
 * add empty fields and list entries, mostly through MigrationHelpers. A few steps restructure
 * data: mortgage-type loans become other-property entries, and applicant-level occupier and
 * dependant data moves up to the form's data element. Steps rely on what earlier steps leave
 * behind (for example, display types are added only after the occupier fields have been moved), so
 * their relative order in the file matters.
 */
namespace DorraBex.Offline.Storage.Migrations
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using System.Xml.XPath;

    using DorraBex.DataModel.Enums;
    using DorraBex.Shared.Utilities;

    /// <summary>
    /// Defines migrations for the data model.
    /// </summary>
    /// <remarks>
    /// Methods defined in this class will be called in the order in which they appear in the file.
    /// </remarks>
    internal static class Migrations
    {
        //// Note: This method would ideally be the opposite of MigrateLoansOfTypeMortgageToOtherProperties but both can't exist as 
        //// old versions of the app will now not have access to all the relevant data.
        [MigrationApplicableTo("8.2.2.0", FormType = FormType.ProductTransfer)]
        public static void MigrateLoanElementsForBtlPraInProductTransfer(XDocument dataModel)
        {
            // Product-transfer step: each Loan whose LoanType has enumName 'Mortgage' is copied
            // into a new OtherProperty under FinancialHistory/OtherProperties/Properties, and then
            // deleted from the loan list. Self-supporting BTL flags left on the remaining loans
            // are stripped afterwards. The XPath result is copied with ToList so the set of loans
            // is fixed before the document is changed.
            List<XElement> loans = ((IEnumerable)dataModel.XPathEvaluate("//CreditCommitments/Loans/Loan[LoanType[@enumName='Mortgage']]")).Cast<XElement>().ToList();

            // The target containers and the HasOtherProperties flag are touched only when at least
            // one mortgage loan exists. The two removals after this block run either way; removing
            // an empty list does nothing.
            if (loans.Any())
            {
                // Ensure target elements exist
                XElement otherProperties = MigrationHelpers.CreateElementIfMissing(dataModel.Root.Element("FinancialHistory"), "OtherProperties");
                // HasOtherProperties is set to the text "True" because at least one property is
                // about to be added.
                MigrationHelpers.CreateOrUpdateElementWithValue(otherProperties, "HasOtherProperties", "True");

                // Existing OtherProperty entries under Properties are kept, and the migrated ones
                // are appended after them. The Dip and Faf steps below clear their lists first
                // instead.
                XElement properties = MigrationHelpers.CreateElementIfMissing(otherProperties, "Properties");

                // One OtherProperty is produced per loan, in the document order of the loans.
                foreach (XElement loan in loans)
                {
                    // Create target element
                    var property = new XElement("OtherProperty");
                    // The new element is attached before it is filled; each following call writes
                    // a child into this same element.
                    properties.Add(property);

                    // Populate target element
                    MigrationHelpers.CreateOrUpdateElementWithValue(property, "HasMortgage", "True"); // We are only migrating mortgages so this must be true.
                    // GetElementValueOrDefault is given an empty-string default, so a loan with no
                    // Whose child produces a Whose element with empty content and not an
                    // exception.
                    MigrationHelpers.CreateOrUpdateElementWithValue(property, "Whose", MigrationHelpers.GetElementValueOrDefault(loan, "Whose", string.Empty));
                    // IsBuyToLet is always "True" or "False". It is "True" only when the loan's
                    // IsSelfSupportingBtl text is exactly "True"; "False", an empty value or a
                    // missing element all give "False".
                    MigrationHelpers.CreateOrUpdateElementWithValue(property, "IsBuyToLet", MigrationHelpers.GetElementValueOrDefault(loan, "IsSelfSupportingBtl", string.Empty) == "True" ? "True" : "False");
                    // Unlike IsBuyToLet, this copies the raw IsSelfSupportingBtl text, so it can
                    // be empty when the loan had no such child.
                    MigrationHelpers.CreateOrUpdateElementWithValue(property, "IsSelfSupportingBuyToLet", MigrationHelpers.GetElementValueOrDefault(loan, "IsSelfSupportingBtl", string.Empty));
                    MigrationHelpers.CreateOrUpdateElementWithValue(property, "MonthlyRentalIncome", string.Empty); // Don't know what this should be.
                    // This copy and the four after it keep the same child name on both sides:
                    // AmountOutstanding, MonthlyRepayment, RepaymentDate,
                    // WillRepayPriorToLoanStart and LenderName. A missing source child gives an
                    // empty target value.
                    MigrationHelpers.CreateOrUpdateElementWithValue(property, "AmountOutstanding", MigrationHelpers.GetElementValueOrDefault(loan, "AmountOutstanding", string.Empty));
                    MigrationHelpers.CreateOrUpdateElementWithValue(property, "MonthlyRepayment", MigrationHelpers.GetElementValueOrDefault(loan, "MonthlyRepayment", string.Empty));
                    MigrationHelpers.CreateOrUpdateElementWithValue(property, "RepaymentDate", MigrationHelpers.GetElementValueOrDefault(loan, "RepaymentDate", string.Empty));
                    MigrationHelpers.CreateOrUpdateElementWithValue(property, "WillRepayPriorToLoanStart", MigrationHelpers.GetElementValueOrDefault(loan, "WillRepayPriorToLoanStart", string.Empty));
                    MigrationHelpers.CreateOrUpdateElementWithValue(property, "LenderName", MigrationHelpers.GetElementValueOrDefault(loan, "LenderName", string.Empty));
                }
            }

            // Remove migrated loans.
            loans.Remove();

            // Remove IsSelfSupportingBtl element which is now redundant.
            ((IEnumerable)dataModel.XPathEvaluate("//CreditCommitments/Loans/Loan/IsSelfSupportingBtl")).Cast<XElement>().Remove();
        }

        //// Note: The previous method would ideally be the opposite of this method but both can't exist as 
        //// old versions of the app will now not have access to all the relevant data.
        [MigrationApplicableTo("8.2.2.0", FormType = FormType.ProductTransfer)]
        public static void MigrateLoansOfTypeMortgageToOtherProperties(XDocument dataModel)
        {
        }

        /// <summary>
        /// Dip step: each Loan_list/Loan whose cmbLoanType field has value '4' becomes an
        /// OtherProperty entry. The entries are built from CreateEmptyOtherPropertyElement and
        /// filled from the loan's fields, and then the loans are removed. If no Loan remains
        /// afterwards, one blank Loan with six null-valued fields is appended so the list is never
        /// empty. Finally, the yesNoSelfSupportingBuyToLet field is removed from every remaining
        /// loan.
        /// </summary>
        [MigrationApplicableTo("8.2.2.0", FormType = FormType.Dip)]
        public static void MigrateLoansOfTypeMortgageToOtherPropertiesInDip(XDocument dataModel)
        {
            // Matching uses the value attribute of the loan's cmbLoanType field, not its text.
            // ToList fixes the set before any removal happens.
            List<XElement> loans = ((IEnumerable)dataModel.XPathEvaluate("//Loan_list/Loan[field[@name='cmbLoanType' and @value='4']]")).Cast<XElement>().ToList();

            // All target-side changes, including the clearing of OtherProperty_list, happen only
            // when at least one loan matched.
            if (loans.Any())
            {
                // Ensure target elements exist
                XElement data = dataModel.Root.Element("data");
                // The flag that says other properties exist is set to "1" through
                // MigrationHelpers.CreateOrUpdateFieldValue on the data element.
                MigrationHelpers.CreateOrUpdateFieldValue(data, "yesNoAnyOtherProperties", "1");

                // The returned element is used as the container for the new OtherProperty entries.
                XElement otherProperties = MigrationHelpers.CreateElementIfMissing(data, "OtherProperty_list");
                // Any OtherProperty entries already in the list are discarded, so after this step
                // the list holds exactly one entry per migrated loan.
                otherProperties.Elements("OtherProperty").Remove();

                // Loans are processed in document order, so the OtherProperty entries appear in
                // the same order as the loans they came from.
                foreach (XElement loan in loans)
                {
                    // Create target element
                    XElement property = CreateEmptyOtherPropertyElement();
                    // A fresh template is built for each loan. It already holds every target
                    // field, so the First lookups on the property side find their field.
                    otherProperties.Add(property);

                    // yesNoHasMortgage is fixed at "1" because only loans of the selected type
                    // reach this loop.
                    property.Elements("field").First(f => f.Attribute("name").Value == "yesNoHasMortgage").Value = "1";
                    // The owner selection is copied from the loan field's text content into the
                    // property field's text. First throws InvalidOperationException if the loan
                    // has no app1OrApp2CheckboxesWhoseLoan field.
                    property.Elements("field").First(f => f.Attribute("name").Value == "app1OrApp2CheckboxesWhoseProperty").Value =
                        loan.Elements("field").First(f => f.Attribute("name").Value == "app1OrApp2CheckboxesWhoseLoan").Value;
                    // The source is the value attribute of the loan's yesNoLoanRepaid field, while
                    // the target receives it as element text. The template's yes/no fields carry
                    // their data as content, not as a value attribute.
                    property.Elements("field").First(f => f.Attribute("name").Value == "yesNoLoanRepaid").Value =
                        loan.Elements("field").First(f => f.Attribute("name").Value == "yesNoLoanRepaid").Attribute("value").Value;
                    // This copy and the next two move text content between fields with the same
                    // names: dfRepayDate, tbMonthlyPayment and tbAmountOutstanding. Each source
                    // field must exist on the loan, or First throws.
                    property.Elements("field").First(f => f.Attribute("name").Value == "dfRepayDate").Value =
                        loan.Elements("field").First(f => f.Attribute("name").Value == "dfRepayDate").Value;
                    property.Elements("field").First(f => f.Attribute("name").Value == "tbMonthlyPayment").Value =
                        loan.Elements("field").First(f => f.Attribute("name").Value == "tbMonthlyPayment").Value;
                    property.Elements("field").First(f => f.Attribute("name").Value == "tbAmountOutstanding").Value =
                        loan.Elements("field").First(f => f.Attribute("name").Value == "tbAmountOutstanding").Value;

                    // FirstOrDefault makes this field optional. Loans without it skip the block,
                    // so both buy-to-let fields keep the template's null content.
                    XElement isSsBtl = loan.Elements("field").FirstOrDefault(f => f.Attribute("name").Value == "yesNoSelfSupportingBuyToLet");
                    if (isSsBtl != null)
                    {
                        // The value attribute decides whether yesNoIsBuyToLet is set. For example,
                        // a value of "1" sets it to "1", while "0" leaves the template content in
                        // place.
                        if (isSsBtl.Attribute("value").Value == "1")
                        {
                            property.Elements("field").First(f => f.Attribute("name").Value == "yesNoIsBuyToLet").Value = "1";      
                        }

                        // The raw value attribute is copied whatever it is, so
                        // yesNoIsSelfSupportingBuyToLet mirrors the source, for example "0".
                        property.Elements("field").First(f => f.Attribute("name").Value == "yesNoIsSelfSupportingBuyToLet").Value = isSsBtl.Attribute("value").Value;
                    }
                }
            }

            // Remove migrated loans.
            loans.Remove();

            // If there are no loans left...
            if (!((IEnumerable)dataModel.XPathEvaluate("//Loan_list/Loan")).Cast<XElement>().Any())
            {
                // Ensure the Loans element exists
                XElement loanList = MigrationHelpers.CreateElementIfMissing(dataModel.Root.Element("data"), "Loan_list");

                // Add a new Loan element
                loanList.Add(new XElement(
                        "Loan",
                        new XElement(
                            "field",
                            new XAttribute("name", "app1OrApp2CheckboxesWhoseLoan"), new XAttribute("displayText", "Whose Loan"), xmlData.NullValue),
                        new XElement(
                            "field", // 0 = None, 1 = Mortgage, 3 = Secured Loan, 4 = Secured Personal Loan
                            new XAttribute("name", "cmbLoanType"), new XAttribute("displayText", "Loan Type"), new XAttribute("value", xmlData.NullValue)),
                        new XElement(
                            "field",
                            new XAttribute("name", "tbAmountOutstanding"), new XAttribute("displayText", "Loan Amount Outstanding"), xmlData.NullValue),
                        new XElement(
                            "field",
                            new XAttribute("name", "tbMonthlyPayment"), new XAttribute("displayText", "Monthly Loan Payment"), xmlData.NullValue),
                        new XElement(
                            "field",
                            new XAttribute("name", "dfRepayDate"), new XAttribute("displayText", "Existing Loan Repayment Date"), xmlData.NullValue),
                        new XElement(
                            "field",
                            new XAttribute("name", "yesNoLoanRepaid"), new XAttribute("displayText", "Loan Repaid"), new XAttribute("value", xmlData.NullValue))
                        ));
            }

            // Remove obsolete field
            ((IEnumerable)dataModel.XPathEvaluate("//Loan_list/Loan/field[@name='yesNoSelfSupportingBuyToLet']")).Cast<XElement>().Remove();
        }

        /// <summary>
        /// Faf counterpart of the Dip step. The lists are Loan_Details_list/Loan_Details, source
        /// field names carry the pnlLoanDetails. prefix, and the repay date comes from
        /// dfExistingLoanRepaymentDate. It also copies the lender name. If no Loan_Details remains,
        /// a blank seven-field entry is appended, and the prefixed yesNoSelfSupportingBuyToLet
        /// field is removed from every remaining entry.
        /// </summary>
        [MigrationApplicableTo("8.2.2.0", FormType = FormType.Faf)]
        public static void MigrateLoansOfTypeMortgageToOtherPropertiesInFaf(XDocument dataModel)
        {
            // The match uses the prefixed cmbLoanType field with value attribute '4'. The list is
            // fixed before any removal.
            List<XElement> loans = ((IEnumerable)dataModel.XPathEvaluate("//Loan_Details_list/Loan_Details[field[@name='pnlLoanDetails.cmbLoanType' and @value='4']]")).Cast<XElement>().ToList();

            if (loans.Any())
            {
                // Ensure target elements exist
                XElement data = dataModel.Root.Element("data");
                // Same flag and container handling as the Dip step; the flag field name has no
                // prefix in Faf either.
                MigrationHelpers.CreateOrUpdateFieldValue(data, "yesNoAnyOtherProperties", "1");

                XElement otherProperties = MigrationHelpers.CreateElementIfMissing(data, "OtherProperty_list");
                // Existing OtherProperty entries are removed only when loans are being migrated,
                // so after this step the list holds one entry per migrated loan.
                otherProperties.Elements("OtherProperty").Remove();

                foreach (XElement loan in loans)
                {
                    // Create target element
                    XElement property = CreateEmptyOtherPropertyElement();
                    // The template is attached first and then filled in place.
                    otherProperties.Add(property);

                    // yesNoHasMortgage is fixed at "1" because only loans of the selected type are
                    // migrated.
                    property.Elements("field").First(f => f.Attribute("name").Value == "yesNoHasMortgage").Value = "1";
                    property.Elements("field").First(f => f.Attribute("name").Value == "app1OrApp2CheckboxesWhoseProperty").Value =
                        loan.Elements("field").First(f => f.Attribute("name").Value == "pnlLoanDetails.app1OrApp2CheckboxesWhoseLoan").Value;
                    // As in Dip, the repaid flag is read from the source's value attribute and
                    // written as the target's text.
                    property.Elements("field").First(f => f.Attribute("name").Value == "yesNoLoanRepaid").Value =
                        loan.Elements("field").First(f => f.Attribute("name").Value == "pnlLoanDetails.yesNoLoanRepaid").Attribute("value").Value;
                    // The source and target names differ here:
                    // pnlLoanDetails.dfExistingLoanRepaymentDate feeds the template's dfRepayDate.
                    property.Elements("field").First(f => f.Attribute("name").Value == "dfRepayDate").Value =
                        loan.Elements("field").First(f => f.Attribute("name").Value == "pnlLoanDetails.dfExistingLoanRepaymentDate").Value;
                    property.Elements("field").First(f => f.Attribute("name").Value == "tbMonthlyPayment").Value =
                        loan.Elements("field").First(f => f.Attribute("name").Value == "pnlLoanDetails.tbMonthlyPayment").Value;
                    property.Elements("field").First(f => f.Attribute("name").Value == "tbAmountOutstanding").Value =
                        loan.Elements("field").First(f => f.Attribute("name").Value == "pnlLoanDetails.tbAmountOutstanding").Value;
                    // Only the Faf step copies the lender name; the template's tbLoanLenderName
                    // field carries in_scope="0".
                    property.Elements("field").First(f => f.Attribute("name").Value == "tbLoanLenderName").Value =
                        loan.Elements("field").First(f => f.Attribute("name").Value == "pnlLoanDetails.tbLoanLenderName").Value;

                    // The self-supporting BTL answer is optional on the source. If it is absent,
                    // both BTL fields on the property keep their template content.
                    XElement isSsBtl = loan.Elements("field").FirstOrDefault(f => f.Attribute("name").Value == "pnlLoanDetails.yesNoSelfSupportingBuyToLet");
                    if (isSsBtl != null)
                    {
                        // Only a value of "1" marks the property as buy-to-let; any other value
                        // leaves yesNoIsBuyToLet untouched.
                        if (isSsBtl.Attribute("value").Value == "1")
                        {
                            property.Elements("field").First(f => f.Attribute("name").Value == "yesNoIsBuyToLet").Value = "1";      
                        }

                        // The raw value is copied into the self-supporting flag, for example "0"
                        // stays "0".
                        property.Elements("field").First(f => f.Attribute("name").Value == "yesNoIsSelfSupportingBuyToLet").Value = isSsBtl.Attribute("value").Value;
                    }
                }
            }

            // Remove migrated loans.
            loans.Remove();

            // If there are no loans left...
            if (!((IEnumerable)dataModel.XPathEvaluate("//Loan_Details_list/Loan_Details")).Cast<XElement>().Any())
            {
                // Ensure the Loans element exists
                XElement loanList = MigrationHelpers.CreateElementIfMissing(dataModel.Root.Element("data"), "Loan_Details_list");

                // Add a new Loan element
                loanList.Add(new XElement(
                        "Loan_Details",
                        new XElement(
                            "field",
                            new XAttribute("name", "pnlLoanDetails.app1OrApp2CheckboxesWhoseLoan"), new XAttribute("displayText", "Whose Loan"), xmlData.NullValue),
                        new XElement(
                            "field",
                            new XAttribute("name", "pnlLoanDetails.tbLoanLenderName"), new XAttribute("displayText", "Loan Lender Name"), xmlData.NullValue),
                        new XElement(
                            "field",
                            new XAttribute("name", "pnlLoanDetails.cmbLoanType"), new XAttribute("displayText", "Loan Type"), new XAttribute("value", xmlData.NullValue)),
                        new XElement(
                            "field",
                            new XAttribute("name", "pnlLoanDetails.tbAmountOutstanding"), new XAttribute("displayText", "Loan Amount Outstanding"), xmlData.NullValue),
                        new XElement(
                            "field",
                            new XAttribute("name", "pnlLoanDetails.tbMonthlyPayment"), new XAttribute("displayText", "Monthly Loan Payment"), xmlData.NullValue),
                        new XElement(
                            "field",
                            new XAttribute("name", "pnlLoanDetails.dfExistingLoanRepaymentDate"), new XAttribute("displayText", "Existing Loan Repayment Date"), xmlData.NullValue),
                        new XElement(
                            "field",
                            new XAttribute("name", "pnlLoanDetails.yesNoLoanRepaid"), new XAttribute("displayText", "Loan Repaid"), new XAttribute("value", xmlData.NullValue))
                        ));
            }

            // Remove obsolete field
            ((IEnumerable)dataModel.XPathEvaluate("//Loan_Details_list/Loan_Details/field[@name='pnlLoanDetails.yesNoSelfSupportingBuyToLet']"))
                .Cast<XElement>()
                .Remove();
        }

        /// <summary>
        /// Dip and Faf step: adds a null-valued yesNoAnyOtherProperties field when none exists, and
        /// one blank OtherProperty entry when there are no OtherProperty entries. The template
        /// comes from CreateEmptyOtherPropertyElement.
        /// </summary>
        [MigrationApplicableTo("8.2.2.0", FormTypes = new[] { FormType.Dip, FormType.Faf })]
        public static void AddNewOtherPropertyLegacyXMLElements(XDocument dataModel)
        {
            // New nodes are attached under the form's data element.
            XElement data = dataModel.Root.Element("data");

            // The leading // makes this XPath search the whole document, not just the children of
            // data. A matching field anywhere, including one written by the earlier loan step,
            // prevents a second one from being added.
            if (data.XPathSelectElement("//field[@name='yesNoAnyOtherProperties']") == null)
            {
                // The new flag gets a value attribute holding xmlData.NullValue, not element
                // content.
                data.Add(new XElement("field", new XAttribute("name", "yesNoAnyOtherProperties"), new XAttribute("value", xmlData.NullValue)));
            }

            // This is also a whole-document search, so OtherProperty entries created by the loan
            // steps count and no extra blank entry is added after them.
            if (!data.XPathSelectElements("//OtherProperty_list/OtherProperty").Any())
            {
                // The returned list element, new or existing, receives one empty template entry.
                MigrationHelpers.CreateElementIfMissing(data, "OtherProperty_list").Add(CreateEmptyOtherPropertyElement());
            }
        }

        /// <summary>
        /// Builds the empty OtherProperty template shared by the Dip and Faf loan steps and by the
        /// blank-entry step. It holds ten fields, each with xmlData.NullValue as content and a
        /// display_text attribute. The loan steps look these fields up by name with First, so
        /// removing or renaming one here makes those lookups throw.
        /// </summary>
        private static XElement CreateEmptyOtherPropertyElement()
        {
            return new XElement(
                "OtherProperty",
                new XElement("field", new XAttribute("name", "app1OrApp2CheckboxesWhoseProperty"), new XAttribute("display_text", "Who does the property belong to?"), xmlData.NullValue),
                new XElement("field", new XAttribute("name", "yesNoHasMortgage"), new XAttribute("display_text", "Is there a mortgage on this property?"), xmlData.NullValue),
                new XElement("field", new XAttribute("name", "yesNoIsBuyToLet"), new XAttribute("display_text", "Is this a Buy to Let?"), xmlData.NullValue),
                new XElement("field", new XAttribute("name", "yesNoIsSelfSupportingBuyToLet"), new XAttribute("display_text", "Is this a self-supporting Buy to Let Mortgage?"), xmlData.NullValue),
                new XElement("field", new XAttribute("name", "tbMonthlyRentalIncome"), new XAttribute("display_text", "Monthly rental income"), xmlData.NullValue),
                new XElement("field", new XAttribute("name", "yesNoLoanRepaid"), new XAttribute("display_text", "Loan To Be Repaid"), xmlData.NullValue),
                new XElement("field", new XAttribute("name", "dfRepayDate"), new XAttribute("display_text", "Repayment Date"), xmlData.NullValue),
                new XElement("field", new XAttribute("name", "tbMonthlyPayment"), new XAttribute("display_text", "Monthly Payment"), xmlData.NullValue),
                new XElement("field", new XAttribute("name", "tbAmountOutstanding"), new XAttribute("display_text", "Amount Outstanding"), xmlData.NullValue),

                // Note 'in_scope="0"' attribute also added in migration which does not occur at the Raw XML generation stage in a new application.
                // This attribute is redundant for all services and can be removed safely once the older tablet versions are obsolete.
                new XElement("field", new XAttribute("name", "tbLoanLenderName"), new XAttribute("display_text", "Lender Name"), new XAttribute("in_scope", "0"), xmlData.NullValue));
        }

        /// <summary>
        /// Dip step: removes seven rental-income and income-frequency fields from every employment
        /// entry. Removing nodes that are absent does nothing, so a document without them passes
        /// through unchanged.
        /// </summary>
        [MigrationApplicableTo("8.2.2.0", FormType = FormType.Dip)]
        public static void RemoveDipRentalIncomeForBtlPra(XDocument dataModel)
        {
            (dataModel.XPathEvaluate("//employment_list/employment/field[@name='tbRentalIncome']") as IEnumerable).Cast<XElement>().Remove();
            (dataModel.XPathEvaluate("//employment_list/employment/field[@name='ynSelfEmployBtlProfits']") as IEnumerable).Cast<XElement>().Remove();
            (dataModel.XPathEvaluate("//employment_list/employment/field[@name='txtSelfEmployRentalIncome']") as IEnumerable).Cast<XElement>().Remove();
            (dataModel.XPathEvaluate("//employment_list/employment/field[@name='cmbBasicSalaryFrequency2']") as IEnumerable).Cast<XElement>().Remove();
            (dataModel.XPathEvaluate("//employment_list/employment/field[@name='cmbGuaranteedOvertimeFrequency2']") as IEnumerable).Cast<XElement>().Remove();
            (dataModel.XPathEvaluate("//employment_list/employment/field[@name='cmbBonusAndCommission2']") as IEnumerable).Cast<XElement>().Remove();
            (dataModel.XPathEvaluate("//employment_list/employment/field[@name='cmbStateBenefitsFrequency2']") as IEnumerable).Cast<XElement>().Remove();
        }

        /// <summary>
        /// Faf step: removes the income-frequency selectors from the pnlIncome and pnlRetired
        /// panels of every employment entry.
        /// </summary>
        [MigrationApplicableTo("8.2.2.0", FormType = FormType.Faf)]
        public static void RemoveFafIncomeFrequencyFields(XDocument dataModel)
        {
            (dataModel.XPathEvaluate("//employment_list/employment/field[@name='pnlIncome.cmbGrossBasicSalaryFrequency']") as IEnumerable).Cast<XElement>().Remove();
            (dataModel.XPathEvaluate("//employment_list/employment/field[@name='pnlIncome.cmbGuaranteedOvertimeFrequency']") as IEnumerable).Cast<XElement>().Remove();
            (dataModel.XPathEvaluate("//employment_list/employment/field[@name='pnlIncome.cmbStateBenefitsFrequency']") as IEnumerable).Cast<XElement>().Remove();
            (dataModel.XPathEvaluate("//employment_list/employment/field[@name='pnlIncome.cmbBonusAndCommission']") as IEnumerable).Cast<XElement>().Remove();
            (dataModel.XPathEvaluate("//employment_list/employment/field[@name='pnlRetired.cmbRetiredIncomeFrequency']") as IEnumerable).Cast<XElement>().Remove();
        }

        /// <summary>
        /// Buy-to-let Faf step: removes rental-income fields from employment entries; the attribute
        /// restricts it to the BuyToLet illustration type.
        /// </summary>
        [MigrationApplicableTo("8.2.2.0", IllustrationType = IllustrationType.BuyToLet, FormType = FormType.Faf)]
        public static void RemoveBtlFafRentalIncomeForBtlPra(XDocument dataModel)
        {
            (dataModel.XPathEvaluate("//employment_list/employment/field[@name='pnlRetired.tbRetiredRentalIncome']") as IEnumerable).Cast<XElement>().Remove();
            (dataModel.XPathEvaluate("//employment_list/employment/field[@name='pnlIncome.tbRentalIncome']") as IEnumerable).Cast<XElement>().Remove();
            (dataModel.XPathEvaluate("//employment_list/employment/field[@name='ynSelfEmployBtlProfits']") as IEnumerable).Cast<XElement>().Remove();
        }

        /// <summary>
        /// Faf step: removes the employer fax number field from every employment entry.
        /// </summary>
        [MigrationApplicableTo("8.2.2.0", FormType = FormType.Faf)]
        public static void RemoveFafEmployerFaxNo(XDocument dataModel)
        {
            (dataModel.XPathEvaluate("//employment_list/employment/field[@name='grpEmployerAddress.tnEmployerFaxNo']") as IEnumerable).Cast<XElement>().Remove();
        }

        /// <summary>
        /// Buy-to-let Faf step: the // XPath removes yesNoDirectDebit fields at any depth.
        /// </summary>
        [MigrationApplicableTo("8.2.2.0", IllustrationType = IllustrationType.BuyToLet, FormType = FormType.Faf)]
        public static void RemoveBtlFafYesNoDirectDebit(XDocument dataModel)
        {
            (dataModel.XPathEvaluate("//field[@name='yesNoDirectDebit']") as IEnumerable).Cast<XElement>().Remove();
        }

        /// <summary>
        /// Buy-to-let Faf step: appends sixteen direct-debit fields directly under data. Every Add
        /// is unconditional, so each run of this method appends another full set.
        /// </summary>
        [MigrationApplicableTo("8.2.2.0", IllustrationType = IllustrationType.BuyToLet, FormType = FormType.Faf)]
        public static void AddNewBtlDirectDebitLegacyXmlElements(XDocument dataModel)
        {
            XElement data = dataModel.Root.Element("data");

            // This field and the next both start with a value attribute of "1". The remaining
            // fields carry xmlData.NullValue as content and no value attribute.
            data.Add(new XElement("field", new XAttribute("name", "yesNoPayByDirectDebit"), new XAttribute("value", "1"), new XAttribute("displayText", "Pay by Direct Debit")));
            data.Add(new XElement("field", new XAttribute("name", "yesNoOnlineDirectDebit"), new XAttribute("value", "1"), new XAttribute("displayText", "Direct Debit completed online")));
            data.Add(new XElement("field", new XAttribute("name", "pnlAccountDetails.tbDDAccountHolder"), new XAttribute("displayText", "Name(s) of Account Holder(s)"), xmlData.NullValue));
            data.Add(new XElement("field", new XAttribute("name", "pnlAccountDetails.tbDDAccountNumber"), new XAttribute("displayText", "Bank/Building Society Account Number"), xmlData.NullValue));
            data.Add(new XElement("field", new XAttribute("name", "pnlAccountDetails.scDDSortCode"), new XAttribute("displayText", "Branch Sort Code"), xmlData.NullValue));
            data.Add(new XElement("field", new XAttribute("name", "tbDDConfirmedDetails"), new XAttribute("displayText", "Direct Debit Details Confirmed"), xmlData.NullValue));
            data.Add(new XElement("field", new XAttribute("name", "tbDDCAccCode"), new XAttribute("displayText", "Acc Code"), xmlData.NullValue));
            data.Add(new XElement("field", new XAttribute("name", "tbDDCInstitution"), new XAttribute("displayText", "Institution"), xmlData.NullValue));
            data.Add(new XElement("field", new XAttribute("name", "tbDDCBranch"), new XAttribute("displayText", "Branch"), xmlData.NullValue));
            data.Add(new XElement("field", new XAttribute("name", "tbDDCBankAddress1"), new XAttribute("displayText", "Contact Address 1"), xmlData.NullValue));
            data.Add(new XElement("field", new XAttribute("name", "tbDDCBankAddress2"), new XAttribute("displayText", "Contact Address 2"), xmlData.NullValue));
            data.Add(new XElement("field", new XAttribute("name", "tbDDCBankAddress3"), new XAttribute("displayText", "Contact Address 3"), xmlData.NullValue));
            data.Add(new XElement("field", new XAttribute("name", "tbDDCBankAddress4"), new XAttribute("displayText", "Contact Address 4"), xmlData.NullValue));
            data.Add(new XElement("field", new XAttribute("name", "tbDDCBankAddress5"), new XAttribute("displayText", "Contact Address 5"), xmlData.NullValue));
            data.Add(new XElement("field", new XAttribute("name", "tbDDCBankAddress6"), new XAttribute("displayText", "Contact Address 6"), xmlData.NullValue));
            data.Add(new XElement("field", new XAttribute("name", "tbDDCBankAddress7"), new XAttribute("displayText", "Contact Address 7"), xmlData.NullValue));
        }

        /// <summary>
        /// Dip step: adds txtJobTitle and tbRetiredIncome fields to every employment entry, with no
        /// check for existing ones.
        /// </summary>
        [MigrationApplicableTo("8.2.2.0", FormType = FormType.Dip)]
        public static void AddNewDipOnlyFieldsForBtlPra(XDocument dataModel)
        {
            // The // path reaches employment lists under any applicant.
            var employments = (dataModel.XPathEvaluate("//employment_list/employment") as IEnumerable).Cast<XElement>();
            foreach (XElement employment in employments)
            {
                // These new fields carry no display-text attribute, unlike most fields this file
                // creates.
                employment.Add(new XElement("field", new XAttribute("name", "txtJobTitle"), xmlData.NullValue));
                employment.Add(new XElement("field", new XAttribute("name", "tbRetiredIncome"), xmlData.NullValue));
            }
        }

        /// <summary>
        /// Dip and Faf step: appends a null txtPreviousJobTitle field with displayText to every
        /// employment entry, without checking whether one exists.
        /// </summary>
        [MigrationApplicableTo("8.2.2.0", FormTypes = new[] { FormType.Dip, FormType.Faf })]
        public static void AddNewPreviousJobTitleLegacyXmlElements(XDocument dataModel)
        {
            var employments = (dataModel.XPathEvaluate("//employment_list/employment") as IEnumerable).Cast<XElement>();
            foreach (XElement employment in employments)
            {
                employment.Add(new XElement("field", new XAttribute("name", "txtPreviousJobTitle"), new XAttribute("displayText", "Previous Job Title"), xmlData.NullValue));
            }
        }

        /// <summary>
        /// Faf step: adds employer and accountant email fields to every employment entry.
        /// </summary>
        [MigrationApplicableTo("8.2.2.0", FormType = FormType.Faf)]
        public static void AddNewEmailAddresses(XDocument dataModel)
        {
            var employments = (dataModel.XPathEvaluate("//employment_list/employment") as IEnumerable).Cast<XElement>();
            foreach (XElement employment in employments)
            {
                // Both names keep the grouped-panel prefixes (grpEmployerAddress., grpAccountant.)
                // used by the Faf field naming.
                employment.Add(new XElement("field", new XAttribute("name", "grpEmployerAddress.tbEmployerEmail"), new XAttribute("displayText", "Employer Email Address"), xmlData.NullValue));
                employment.Add(new XElement("field", new XAttribute("name", "grpAccountant.tbEmailAddress"), new XAttribute("displayText", "Accountant Email Address"), xmlData.NullValue));
            }
        }

        /// <summary>
        /// Faf step: for each applicant, collapses the National Insurance number fields held on
        /// that applicant's employments into one field directly on the applicant, then deletes the
        /// employment copies.
        /// </summary>
        [MigrationApplicableTo("8.2.2.0", FormTypes = new[] { FormType.Faf })]
        public static void MoveNationalInsuranceNumberFromEmploymentsToApplicant(XDocument dataModel)
        {
            // Each applicant is handled separately, so one applicant's number never reaches
            // another applicant.
            foreach (var applicant in (dataModel.XPathEvaluate("//applicant_list/applicant") as IEnumerable).Cast<XElement>())
            {
                // The relative path only looks inside this applicant's own employment_list.
                var ninumbers = (applicant.XPathEvaluate("employment_list/employment/field[@name='tbNationalInsuranceNo']") as IEnumerable).Cast<XElement>();
                // The first value that is not xmlData.NullValue wins, in document order. For
                // example, employments holding NullValue, "N1" and "N2" give "N1". With no
                // employments, or only null values, the result is xmlData.NullValue.
                var value = ninumbers.Select(e => e.Value).FirstOrDefault(s => s != xmlData.NullValue) ?? xmlData.NullValue;
                // The new field is a direct child of applicant, outside employment_list, so the
                // removal on the next line does not touch it.
                applicant.Add(new XElement("field", new XAttribute("name", "tbNationalInsuranceNo"), new XAttribute("displayText", "National Insurance Number"), value));
                // Every employment-level copy is removed, including ones whose values were not
                // chosen.
                ninumbers.Remove();
            }
        }

        /// <summary>
        /// Dip step: removes two insurance question fields wherever they occur in the document.
        /// </summary>
        [MigrationApplicableTo("8.4.1.0", FormType = FormType.Dip)]
        public static void RemoveDipInsuranceFields(XDocument dataModel)
        {
            (dataModel.XPathEvaluate("//field[@name='yesNoQuote2']") as IEnumerable).Cast<XElement>().Remove();
            (dataModel.XPathEvaluate("//field[@name='ynBuildingInsurance']") as IEnumerable).Cast<XElement>().Remove();
        }

        /// <summary>
        /// Faf step: removes four insurance fields at any depth.
        /// </summary>
        [MigrationApplicableTo("8.4.1.0", FormType = FormType.Faf)]
        public static void RemoveFafInsuranceFields(XDocument dataModel)
        {
            (dataModel.XPathEvaluate("//field[@name='coverMe']") as IEnumerable).Cast<XElement>().Remove();
            (dataModel.XPathEvaluate("//field[@name='dipCoverMe']") as IEnumerable).Cast<XElement>().Remove();
            (dataModel.XPathEvaluate("//field[@name='ynBuildingInsurance']") as IEnumerable).Cast<XElement>().Remove();
            (dataModel.XPathEvaluate("//field[@name='dipBuildingInsurance']") as IEnumerable).Cast<XElement>().Remove();
        }

        /// <summary>
        /// Buy-to-let Faf step: only a cmbProductType field that is a direct child of /form/data is
        /// removed; nested fields with that name stay.
        /// </summary>
        [MigrationApplicableTo("8.5.0.0", IllustrationType = IllustrationType.BuyToLet, FormType = FormType.Faf)]
        public static void RemoveBtlFafLegacyProductTypeField(XDocument dataModel)
        {
            (dataModel.XPathEvaluate("/form/data/field[@name='cmbProductType']") as IEnumerable).Cast<XElement>().Remove();
        }

        /// <summary>
        /// KFI step: removes the top-level txtTotalLoan field under /form/data.
        /// </summary>
        [MigrationApplicableTo("8.5.0.0", FormType = FormType.Kfi)]
        public static void RemoveKfiLegacyTotalLoanField(XDocument dataModel)
        {
            (dataModel.XPathEvaluate("/form/data/field[@name='txtTotalLoan']") as IEnumerable).Cast<XElement>().Remove();
        }

        /// <summary>
        /// Dip step: adds the HCA lease flag and the purchase percentage and portion fields to
        /// every Property entry. The residential Faf step below adds the same fields directly under
        /// data.
        /// </summary>
        [MigrationApplicableTo("8.5.0.0", FormType = FormType.Dip)]
        public static void AddPropertyPortionAndPercentageAndHcaFlagDip(XDocument dataModel)
        {
            // If the Property_list is absent or empty, the loop does nothing and no fields are
            // added.
            var properties = (dataModel.XPathEvaluate("/form/data/Property_list/Property") as IEnumerable).Cast<XElement>();
            foreach (var property in properties)
            {
                // Each field is created only through MigrationHelpers.CreateFieldIfMissing, with
                // DataNodeType.Text and the display text shown.
                MigrationHelpers.CreateFieldIfMissing(property, "ynIsLeaseBasedOnPost2010HCA", DataNodeType.Text, "Is the lease based on the post 2015 HCA model lease and the landlord a Registered Provider?");
                MigrationHelpers.CreateFieldIfMissing(property, "tbPurchasePricePercentage", DataNodeType.Text, "% of the property the applicant(s) is purchasing");
                MigrationHelpers.CreateFieldIfMissing(property, "tbPurchasePricePortion", DataNodeType.Text, "Purchase price");
            }
        }

        /// <summary>
        /// Residential Faf step: adds the same three fields as the Dip step, but directly under
        /// data because this form keeps property details at the top level.
        /// </summary>
        [MigrationApplicableTo("8.5.0.0", FormType = FormType.Faf, IllustrationType = IllustrationType.Residential)]
        public static void AddPropertyPortionAndPercentageAndHcaFlagFaf(XDocument dataModel)
        {
            XElement data = dataModel.Root.Element("data");

            MigrationHelpers.CreateFieldIfMissing(data, "ynIsLeaseBasedOnPost2010HCA", DataNodeType.Text, "Is the lease based on the post 2015 HCA model lease and the landlord a Registered Provider?");
            MigrationHelpers.CreateFieldIfMissing(data, "tbPurchasePricePercentage", DataNodeType.Text, "% of the property the applicant(s) is purchasing");
            MigrationHelpers.CreateFieldIfMissing(data, "tbPurchasePricePortion", DataNodeType.Text, "Purchase price");
        }

        /// <summary>
        /// Residential Faf step: gives the shared-ownership answer the value "2" when the field is
        /// absent or its value attribute is empty. Any value that is not empty is left alone.
        /// </summary>
        [MigrationApplicableTo("999.999.999.999", FormType = FormType.Faf, IllustrationType = IllustrationType.Residential)]
        public static void EnsureSharedOwnershipHasValue(XDocument dataModel)
        {
            XElement data = dataModel.Root.Element("data");

            // The path is relative to data, so only a direct child field with this name is found.
            var shared = data.XPathSelectElement("field[@name = 'grpbxSharedOwnership.yesNoSharedOwnership']");
            if (shared == null)
            {
                // When the field is absent it is created with DataNodeType.Value, the display text
                // "Shared Ownership" and "2" as the value argument.
                MigrationHelpers.CreateField(data, "grpbxSharedOwnership.yesNoSharedOwnership", DataNodeType.Value, "Shared Ownership", "2");
            }
            else
            {
                // An existing field is expected to carry a value attribute; its content is checked
                // next.
                var value = shared.Attribute("value");
                // IsNullOrEmpty here is the extension from DorraBex.Shared.Utilities called on the
                // attribute's string.
                if (value.Value.IsNullOrEmpty())
                {
                    // For example, value="" becomes value="2", while value="1" is kept.
                    value.Value = "2";
                }
            }
        }

        /// <summary>
        /// Residential Faf step: same rule as the shared-ownership step, applied to
        /// grpbxCustomBuild.yesNoCustomBuild. An absent field or an empty value attribute ends up
        /// as "2".
        /// </summary>
        [MigrationApplicableTo("999.999.999.999", FormType = FormType.Faf, IllustrationType = IllustrationType.Residential)]
        public static void EnsureCustomBuildHasValue(XDocument dataModel)
        {
            XElement data = dataModel.Root.Element("data");

            var custom = data.XPathSelectElement("field[@name = 'grpbxCustomBuild.yesNoCustomBuild']");
            if (custom == null)
            {
                // Created with DataNodeType.Value, the display text "Custom Build" and "2" as the
                // value argument.
                MigrationHelpers.CreateField(data, "grpbxCustomBuild.yesNoCustomBuild", DataNodeType.Value, "Custom Build", "2");
            }
            else
            {
                var value = custom.Attribute("value");
                // Only an empty value is replaced; any existing answer survives.
                if (value.Value.IsNullOrEmpty())
                {
                    value.Value = "2";
                }
            }
        }

        /// <summary>
        /// Residential Faf step: removes the top-level cbSharedOwnership checkbox. The
        /// shared-ownership answer is held in the grpbxSharedOwnership.yesNoSharedOwnership field
        /// handled above.
        /// </summary>
        [MigrationApplicableTo("8.5.0.0", FormType = FormType.Faf, IllustrationType = IllustrationType.Residential)]
        public static void RemovedOldSharedOwnershipCheckboxFromResidential(XDocument dataModel)
        {
            (dataModel.XPathEvaluate("/form/data/field[@name='cbSharedOwnership']") as IEnumerable).Cast<XElement>().Remove();
        }

        /// <summary>
        /// Faf step: removes the eight existing-lender address fields from every applicant; only
        /// direct children of each applicant are matched.
        /// </summary>
        [MigrationApplicableTo("8.5.0.0", FormType = FormType.Faf)]
        public static void RemoveExistingLenderAddress(XDocument dataModel)
        {
            (dataModel.XPathEvaluate("/form/data/applicant_list/applicant/field[@name='tbHouseNameLender']") as IEnumerable).Cast<XElement>().Remove();
            (dataModel.XPathEvaluate("/form/data/applicant_list/applicant/field[@name='tbFlatFloorNumberLender']") as IEnumerable).Cast<XElement>().Remove();
            (dataModel.XPathEvaluate("/form/data/applicant_list/applicant/field[@name='tbHouseNumberLender']") as IEnumerable).Cast<XElement>().Remove();
            (dataModel.XPathEvaluate("/form/data/applicant_list/applicant/field[@name='tbStreetLender']") as IEnumerable).Cast<XElement>().Remove();
            (dataModel.XPathEvaluate("/form/data/applicant_list/applicant/field[@name='tbDistrictLender']") as IEnumerable).Cast<XElement>().Remove();
            (dataModel.XPathEvaluate("/form/data/applicant_list/applicant/field[@name='tbTownLender']") as IEnumerable).Cast<XElement>().Remove();
            (dataModel.XPathEvaluate("/form/data/applicant_list/applicant/field[@name='tbCountyLender']") as IEnumerable).Cast<XElement>().Remove();
            (dataModel.XPathEvaluate("/form/data/applicant_list/applicant/field[@name='postcodeLender']") as IEnumerable).Cast<XElement>().Remove();
        }

        /// <summary>
        /// Dip and Faf step: adds four existing-mortgage questions to every applicant.
        /// </summary>
        [MigrationApplicableTo("8.5.0.0", FormTypes = new[] { FormType.Dip, FormType.Faf })]
        public static void CreateNewExistingMortgageElements(XDocument dataModel)
        {
            // ToList fixes the applicant set before fields are added.
            var applicants = ((IEnumerable)dataModel.XPathEvaluate("/form/data/applicant_list/applicant")).Cast<XElement>().ToList();
            foreach (var applicant in applicants)
            {
                // Each field goes through CreateFieldIfMissing with DataNodeType.Text and its
                // question text.
                MigrationHelpers.CreateFieldIfMissing(applicant, "dfExistingMortgageRepaymentDate", DataNodeType.Text, "When will this be repaid?");
                MigrationHelpers.CreateFieldIfMissing(applicant, "yesNoExistingMortgageLoanRepaid", DataNodeType.Text, "Will this be repaid prior to or on completion of the client taking out any mortgage?");
                MigrationHelpers.CreateFieldIfMissing(applicant, "yesNoExistingMortgageKeepAsSecondResidence", DataNodeType.Text, "Will the applicant(s) keep this property as a second residential?");
                MigrationHelpers.CreateFieldIfMissing(applicant, "yesNoExistingMortgageMarketValueRent", DataNodeType.Text, "Market Value Rent");
            }
        }

        /// <summary>
        /// Dip step: adds the balance, monthly repayment and lender-name fields to every applicant.
        /// The lender name uses DataNodeType.Value, while the other two use Text.
        /// </summary>
        [MigrationApplicableTo("8.5.0.0", FormType = FormType.Dip)]
        public static void CreateNewExistingMortgageElementsBroughtFromFafIntoDip(XDocument dataModel)
        {
            var applicants = ((IEnumerable)dataModel.XPathEvaluate("/form/data/applicant_list/applicant")).Cast<XElement>().ToList();
            foreach (var applicant in applicants)
            {
                MigrationHelpers.CreateFieldIfMissing(applicant, "tbExistingMortgageBalance", DataNodeType.Text, "Outstanding Mortgage Balance");
                MigrationHelpers.CreateFieldIfMissing(applicant, "tbMonthlyRepayment", DataNodeType.Text, "Monthly Mortgage Payment");
                MigrationHelpers.CreateFieldIfMissing(applicant, "cmbExistingMortgageLenderName", DataNodeType.Value, "Existing Mortgage Lender Name");
            }
        }

        /// <summary>
        /// Dip step: adds occupancy and monthly-rent fields to each applicant's current_address
        /// element.
        /// </summary>
        [MigrationApplicableTo("8.5.0.0", FormType = FormType.Dip)]
        public static void CreateCurrentResidenceElements(XDocument dataModel)
        {
            // Only applicants that have a current_address child are affected.
            var currentResidences = ((IEnumerable)dataModel.XPathEvaluate("/form/data/applicant_list/applicant/current_address")).Cast<XElement>().ToList();
            foreach (var currentResidence in currentResidences)
            {
                // Both fields use DataNodeType.Value.
                MigrationHelpers.CreateFieldIfMissing(currentResidence, "cmbNatureOfOccupancy", DataNodeType.Value, "Nature of Occupancy");
                MigrationHelpers.CreateFieldIfMissing(currentResidence, "tbExistingMortgageMonthlyRent", DataNodeType.Value, "Monthly Rent");
            }
        }

        /// <summary>
        /// Residential Faf step: adds the monthly rent field to both address blocks Faf keeps per
        /// applicant.
        /// </summary>
        [MigrationApplicableTo("8.5.0.0", FormType = FormType.Faf, IllustrationType = IllustrationType.Residential)]
        public static void CreateResidenceMonthlyRentForFaf(XDocument dataModel)
        {
            // In Faf, address_from_dip holds the current residence.
            var currentResidences = ((IEnumerable)dataModel.XPathEvaluate("/form/data/applicant_list/applicant/address_from_dip")).Cast<XElement>().ToList();
            foreach (var currentResidence in currentResidences)
            {
                MigrationHelpers.CreateFieldIfMissing(currentResidence, "tbExistingMortgageMonthlyRent", DataNodeType.Value, "Monthly Rent");
            }

            // The optional current address gets its own field name with an Optional suffix, so the
            // two rent values stay distinct.
            var currentResidenceOptional = ((IEnumerable)dataModel.XPathEvaluate("/form/data/applicant_list/applicant/current_address_optional")).Cast<XElement>().ToList();
            foreach (var currentResidence in currentResidenceOptional)
            {
                MigrationHelpers.CreateFieldIfMissing(currentResidence, "tbExistingMortgageMonthlyRentOptional", DataNodeType.Value, "Monthly Rent");
            }
        }

        /// <summary>
        /// Applies to every form type. The /form/data// path removes the four old existing-mortgage
        /// fields at any depth below data.
        /// </summary>
        [MigrationApplicableTo("8.5.0.0")]
        public static void RemoveExistingMortgageFieldsWhichAreNowCombinedWithLenderFields(XDocument dataModel)
        {
            (dataModel.XPathEvaluate("/form/data//field[@name='existingMortgageWith']") as IEnumerable).Cast<XElement>().Remove();
            (dataModel.XPathEvaluate("/form/data//field[@name='pnlMortgageDetailsConf.existingMortgageWith']") as IEnumerable).Cast<XElement>().Remove();
            (dataModel.XPathEvaluate("/form/data//field[@name='yesNoMortgageWithNR']") as IEnumerable).Cast<XElement>().Remove();
            (dataModel.XPathEvaluate("/form/data//field[@name='pnlMortgageDetailsConf.yesNoMortgageWithNR']") as IEnumerable).Cast<XElement>().Remove();
        }

        /// <summary>
        /// Dip step: renames tbExistingMortgageBalance to tbOutstandingMortgageBalance inside each
        /// Property, so the balance name matches the other forms. Applicant-level fields with the
        /// old name are not matched.
        /// </summary>
        [MigrationApplicableTo("8.5.0.0", FormType = FormType.Dip)]
        public static void RenamePropertyMortgageBalanceToBeConsistentAcrossAllFormsInApplicantAndProperty(XDocument dataModel)
        {
            // The XPath selects the name attributes themselves, which is why the result is cast to
            // XAttribute.
            var fields = ((IEnumerable)dataModel.XPathEvaluate("/form/data/Property_list/Property/field[@name='tbExistingMortgageBalance']/@name")).Cast<XAttribute>().ToList();
            foreach (var field in fields)
            {
               // Changing the attribute value renames the field in place; its content and other
               // attributes are kept.
               field.Value = "tbOutstandingMortgageBalance";
            }
        }

        /// <summary>
        /// Faf step: for each position i, copies the i-th tbLegacyExistingMortgageBalance value
        /// into the i-th tbOutstandingMortgageBalance field when the old one has a value and the
        /// new one is empty.
        /// </summary>
        [MigrationApplicableTo("8.5.0.0", FormType = FormType.Faf)]
        public static void CopyOldExistingMortgageBalanceToNewFieldAfterPrePopFromDipToFaf(XDocument dataModel)
        {
            // Both arrays are in document order across the whole data subtree; pairing depends on
            // that order.
            var oldFields = ((IEnumerable)dataModel.XPathEvaluate("/form/data//field[@name='tbLegacyExistingMortgageBalance']")).Cast<XElement>().ToArray();
            // The loop reads fields[i] for every index of oldFields, so it expects at least as
            // many new fields as legacy fields.
            var fields = ((IEnumerable)dataModel.XPathEvaluate("/form/data//field[@name='tbOutstandingMortgageBalance']")).Cast<XElement>().ToArray();

            // For example, old values ["100", ""] with new values ["", "50"] give new values
            // ["100", "50"]: the first is filled and the second is kept.
            for (var i = 0; i < oldFields.Length; i++)
            {
                var oldValue = oldFields[i].Value;
                var value = fields[i].Value;
                // A value already in the new field is never overwritten.
                if (!string.IsNullOrEmpty(oldValue) && string.IsNullOrEmpty(value))
                {
                    // Setting Value replaces the field's content with the legacy text.
                    fields[i].Value = oldValue;
                }
            }
        }

        /// <summary>
        /// Dip step: ensures each Property has a staged-payment list with at least nine entries and
        /// a total field.
        /// </summary>
        [MigrationApplicableTo("8.5.0.0", FormType = FormType.Dip)]
        public static void AddOrUpdateStagedPaymentListForDip(XDocument dataModel)
        {
            // A Dip without Property entries gets no staged-payment data from this step.
            var properties = ((IEnumerable)dataModel.XPathEvaluate("/form/data/Property_list/Property")).Cast<XElement>();
            foreach (var property in properties)
            {
                // Each Property is handled on its own, so every property ends up with its own
                // list.
                AddOrUpdateStagedPaymentList(property);
            }
        }

        /// <summary>
        /// Residential Faf step: applies the same staged-payment rule directly to the data element,
        /// because Faf keeps property fields at the top level.
        /// </summary>
        [MigrationApplicableTo("8.5.0.0", FormType = FormType.Faf, IllustrationType = IllustrationType.Residential)]
        public static void AddOrUpdateStagedPaymentListForResiFaf(XDocument dataModel)
        {
            AddOrUpdateStagedPaymentList(dataModel.Root.Element("data"));
        }

        /// <summary>
        /// Shared by the Dip and Faf staged-payment steps. The parameter may be a Property element
        /// or the form's data element.
        /// </summary>
        private static void AddOrUpdateStagedPaymentList(XElement property)
        {
            // Ensure target elements exist
            XElement stagedPaymentList = property.Element("StagedPayment_list");
            // Element returns null when there is no direct StagedPayment_list child, and then a
            // new empty list is created.
            if (stagedPaymentList == null)
            {
                // A new list starts empty, so the loop below fills it with nine entries.
                stagedPaymentList = new XElement("StagedPayment_list");
                property.Add(stagedPaymentList);
            }

            // Only StagedPayment elements are counted. An empty list counts 0 and gets 9 entries.
            // One existing StagedPayment counts 1, so 8 more are added.
            var count = stagedPaymentList.Elements("StagedPayment").Count();
            // The count is taken once before the loop, so the loop adds exactly 9 minus count
            // entries. For 3 existing entries it adds 6. With 9 or more entries the bound is zero
            // or negative, the loop does not run, and extra entries are kept.
            for (var i = 0; i < 9 - count; i++)
            {
                // Each entry has an amount field and a date field, each with a value attribute
                // holding xmlData.NullValue.
                var stagedPayment = new XElement(
                    "StagedPayment",
                    new XElement(
                        "field",
                        new XAttribute("name", "tbStagedPaymentAmount"),
                        new XAttribute("value", xmlData.NullValue)),
                    new XElement(
                        "field",
                        new XAttribute("name", "dfStagedPaymentDate"),
                        new XAttribute("value", xmlData.NullValue)));

                // New entries are appended after any existing ones, so existing payments keep
                // their positions.
                stagedPaymentList.Add(stagedPayment);
            }

            // The total field uses DataNodeType.Value and is passed no display text.
            MigrationHelpers.CreateFieldIfMissing(property, "tbTotalStagedPayments", DataNodeType.Value);
        }

        /// <summary>
        /// Dip and Faf step: adds tbPurchaseEquity to each Property, or to data when there are no
        /// Property entries.
        /// </summary>
        [MigrationApplicableTo("8.5.0.0", FormTypes = new[] { FormType.Dip, FormType.Faf })]
        public static void AddPurchaseEquity(XDocument dataModel)
        {
            // ToList lets the Any test and the loop share one evaluated list.
            var properties = ((IEnumerable)dataModel.XPathEvaluate("/form/data/Property_list/Property")).Cast<XElement>().ToList();

            // For example, a Dip with two Property entries gets the field in both; a residential
            // Faf with no Property_list gets one field under data.
            if (properties.Any())
            {
                foreach (var property in properties)
                {
                    MigrationHelpers.CreateFieldIfMissing(property, "tbPurchaseEquity", DataNodeType.Text);
                }
            }
            else
            {
                // The fallback places the field at the top level of the form.
                var data = dataModel.Root.Element("data");
                MigrationHelpers.CreateFieldIfMissing(data, "tbPurchaseEquity", DataNodeType.Text);
            }
        }

        /// <summary>
        /// Applies to every form type: removes six obsolete product and drawdown fields anywhere
        /// below /form/data.
        /// </summary>
        [MigrationApplicableTo("8.5.0.0")]
        public static void RemoveObseleteProductFields(XDocument dataModel)
        {
            (dataModel.XPathEvaluate("/form/data//field[@name='txtSavingsBalance']") as IEnumerable).Cast<XElement>().Remove();
            (dataModel.XPathEvaluate("/form/data//field[@name='txtInitialDrawdown']") as IEnumerable).Cast<XElement>().Remove();
            (dataModel.XPathEvaluate("/form/data//field[@name='txtInitialCashReserve']") as IEnumerable).Cast<XElement>().Remove();
            (dataModel.XPathEvaluate("/form/data//field[@name='txtTotalCashReserve']") as IEnumerable).Cast<XElement>().Remove();

            (dataModel.XPathEvaluate("/form/data//field[@name='kfiInitialDrawdown']") as IEnumerable).Cast<XElement>().Remove();
            (dataModel.XPathEvaluate("/form/data//field[@name='initialDrawDownAmount']") as IEnumerable).Cast<XElement>().Remove();
        }

        /// <summary>
        /// KFI, Dip and Faf step: adds loanToValue per Property, or once under data when there are
        /// no Property entries. This is the same pattern as AddPurchaseEquity.
        /// </summary>
        [MigrationApplicableTo("8.5.0.0", FormTypes = new[] { FormType.Kfi, FormType.Dip, FormType.Faf })]
        public static void AddLoanToValue(XDocument dataModel)
        {
            var properties = ((IEnumerable)dataModel.XPathEvaluate("/form/data/Property_list/Property")).Cast<XElement>().ToList();

            if (properties.Any())
            {
                foreach (var property in properties)
                {
                    // Created with DataNodeType.Value and no display text.
                    MigrationHelpers.CreateFieldIfMissing(property, "loanToValue", DataNodeType.Value);
                }
            }
            else
            {
                var data = dataModel.Root.Element("data");
                MigrationHelpers.CreateFieldIfMissing(data, "loanToValue", DataNodeType.Value);
            }
        }

        /// <summary>
        /// KFI step: ensures a txtSecuredLoanAmountProxy field exists and fills it with the text of
        /// txtSecuredLoanAmount.
        /// </summary>
        [MigrationApplicableTo("8.5.0.0", FormTypes = new[] { FormType.Kfi })]
        public static void AddtxtSecuredLoanAmountProxy(XDocument dataModel)
        {
            XElement data = dataModel.Root.Element("data");
            // Creation is attempted first, so the lookup below normally finds the proxy.
            MigrationHelpers.CreateFieldIfMissing(data, "txtSecuredLoanAmountProxy", DataNodeType.Text);

            // Both lookups are relative to data, so only direct child fields count.
            var proxyField = data.XPathSelectElement("field[@name = 'txtSecuredLoanAmountProxy']");
            var goodField = data.XPathSelectElement("field[@name = 'txtSecuredLoanAmount']");

            // Without a txtSecuredLoanAmount field the proxy keeps whatever content it already
            // had.
            if (proxyField != null && goodField != null)
            {
                // Setting Value replaces the proxy's content with the source's text on every run,
                // so the proxy always mirrors the source. For example, a source of "75000" gives a
                // proxy of "75000".
                proxyField.Value = goodField.Value;
            }
        }

        /// <summary>
        /// KFI step: adds the purchase percentage and portion fields, and clears the purchase price
        /// when shared ownership is active.
        /// </summary>
        [MigrationApplicableTo("8.5.10.0", FormType = FormType.Kfi)]
        public static void AddSharedOwnershipFieldToKfi(XDocument dataModel)
        {
            XElement data = dataModel.Root.Element("data");

            // These are the same two field names the Dip and Faf steps use for shared-ownership
            // purchases.
            MigrationHelpers.CreateFieldIfMissing(data, "tbPurchasePricePercentage", DataNodeType.Text, "% of the property the applicant(s) is purchasing");
            MigrationHelpers.CreateFieldIfMissing(data, "tbPurchasePricePortion", DataNodeType.Text, "Purchase price");

            // All three conditions must hold: the shared-ownership field exists, in_scope is '1'
            // and value is '1'. Any other combination leaves txtPurchasePrice untouched.
            if (data.XPathSelectElement("field[@name='grpbxSharedOwnership.yesNoSharedOwnership' and @in_scope='1' and @value='1']") != null)
            {
                // The text of txtPurchasePrice becomes xmlData.NullValue; the field must exist as
                // a direct child of data when this branch runs.
                data.XPathSelectElement("field[@name='txtPurchasePrice']").Value = xmlData.NullValue;
            }
        }

        /// <summary>
        /// Dip step: adds tenure, ground-rent and service-charge fields to each current address,
        /// then the other-property tenure fields.
        /// </summary>
        [MigrationApplicableTo("8.6.0.0", FormTypes = new[] { FormType.Dip })]
        public static void AddTenureQuestionsDip(XDocument dataModel)
        {
            // Only applicants with a current_address child are affected.
            var currentResidences = ((IEnumerable)dataModel.XPathEvaluate("/form/data/applicant_list/applicant/current_address")).Cast<XElement>().ToList();
            foreach (var currentResidence in currentResidences)
            {
                MigrationHelpers.CreateFieldIfMissing(currentResidence, "cmbExistingMortgageTenure", DataNodeType.Text, "Tenure");
                MigrationHelpers.CreateFieldIfMissing(currentResidence, "tbExistingMortgageAnnualGroundRent", DataNodeType.Text, "Annual Ground Rent");
                MigrationHelpers.CreateFieldIfMissing(currentResidence, "tbExistingMortgageAnnualServiceCharges", DataNodeType.Text, "Annual Service Charges");
            }

            // The shared helper covers OtherProperty entries, which exist only if the earlier
            // other-property steps created some.
            CreateOtherPropertyTenureFields(dataModel);
        }

        /// <summary>
        /// Shared by the Dip and buy-to-let Faf tenure steps: adds the repayment method, tenure,
        /// ground-rent and service-charge fields to every OtherProperty under
        /// /form/data/OtherProperty_list.
        /// </summary>
        private static void CreateOtherPropertyTenureFields(XDocument dataModel)
        {
            // With no OtherProperty entries, nothing is added.
            var otherProperties = ((IEnumerable)dataModel.XPathEvaluate("/form/data/OtherProperty_list/OtherProperty")).Cast<XElement>().ToList();
            foreach (var otherProperty in otherProperties)
            {
                MigrationHelpers.CreateFieldIfMissing(otherProperty, "cmbOtherPropertyRepaymentMethod", DataNodeType.Text, "Repayment Method");
                MigrationHelpers.CreateFieldIfMissing(otherProperty, "cmbOtherPropertyTenure", DataNodeType.Text, "Tenure");
                MigrationHelpers.CreateFieldIfMissing(otherProperty, "tbOtherPropertyAnnualGroundRent", DataNodeType.Text, "Annual Ground Rent");
                MigrationHelpers.CreateFieldIfMissing(otherProperty, "tbOtherPropertyAnnualServiceCharges", DataNodeType.Text, "Annual Service Charges");
            }
        }

        /// <summary>
        /// Dip step: adds the existing-mortgage repayment method field to every applicant through
        /// the shared helper.
        /// </summary>
        [MigrationApplicableTo("8.6.0.0", FormType = FormType.Dip)]
        public static void AddExistingMortgageRepaymentMethod(XDocument dataModel)
        {
            CreateExistingMortgageRepaymentMethod(dataModel);
        }

        /// <summary>
        /// Shared by the Dip step above and the buy-to-let Faf step below: ensures each applicant
        /// has a cmbExistingMortgageRepaymentMethod field.
        /// </summary>
        private static void CreateExistingMortgageRepaymentMethod(XDocument dataModel)
        {
            var applicants = ((IEnumerable)dataModel.XPathEvaluate("/form/data/applicant_list/applicant")).Cast<XElement>().ToList();
            foreach (var applicant in applicants)
            {
                MigrationHelpers.CreateFieldIfMissing(applicant, "cmbExistingMortgageRepaymentMethod", DataNodeType.Text, "Repayment Method");
            }
        }

        /// <summary>
        /// Buy-to-let Faf step: combines the repayment-method field, tenure fields on both Faf
        /// address blocks, and the other-property tenure fields.
        /// </summary>
        [MigrationApplicableTo("8.6.0.0", FormType = FormType.Faf, IllustrationType = IllustrationType.BuyToLet)]
        public static void AddTenureQuestionsAndExistingMortgageRepaymentMethodBtlFaf(XDocument dataModel)
        {
            CreateExistingMortgageRepaymentMethod(dataModel);

            // In Faf the current address sits in address_from_dip, and its field names carry the
            // addressCurrent. prefix.
            var currentResidences = ((IEnumerable)dataModel.XPathEvaluate("/form/data/applicant_list/applicant/address_from_dip")).Cast<XElement>().ToList();
            foreach (var currentResidence in currentResidences)
            {
                MigrationHelpers.CreateFieldIfMissing(currentResidence, "addressCurrent.cmbExistingMortgageTenure", DataNodeType.Text, "Tenure");
                MigrationHelpers.CreateFieldIfMissing(currentResidence, "addressCurrent.tbExistingMortgageAnnualGroundRent", DataNodeType.Text, "Annual Ground Rent");
                MigrationHelpers.CreateFieldIfMissing(currentResidence, "addressCurrent.tbExistingMortgageAnnualServiceCharges", DataNodeType.Text, "Annual Service Charges");
            }

            // The optional address uses the addressCurrentOptional. prefix, which keeps its
            // answers separate from the main address.
            var currentResidenceOptional = ((IEnumerable)dataModel.XPathEvaluate("/form/data/applicant_list/applicant/current_address_optional")).Cast<XElement>().ToList();
            foreach (var currentResidence in currentResidenceOptional)
            {
                MigrationHelpers.CreateFieldIfMissing(currentResidence, "addressCurrentOptional.cmbExistingMortgageTenure", DataNodeType.Text, "Tenure");
                MigrationHelpers.CreateFieldIfMissing(currentResidence, "addressCurrentOptional.tbExistingMortgageAnnualGroundRent", DataNodeType.Text, "Annual Ground Rent");
                MigrationHelpers.CreateFieldIfMissing(currentResidence, "addressCurrentOptional.tbExistingMortgageAnnualServiceCharges", DataNodeType.Text, "Annual Service Charges");
            }

            // The same other-property fields as in the Dip tenure step.
            CreateOtherPropertyTenureFields(dataModel);
        }

        /// <summary>
        /// Dip step: gives each of seven outgoings fields a display text when the field exists as a
        /// direct child of data.
        /// </summary>
        [MigrationApplicableTo("8.6.0.0", FormType = FormType.Dip)]
        public static void AddOutgoingsDisplayTextToDataSectionDip(XDocument dataModel)
        {
            // All lookups below are relative to this element.
            XElement data = dataModel.Root.Element("data");

            // Each lookup returns null when the field is absent; the checks below skip those
            // fields.
            var outsTaxUtilities = data.XPathSelectElement("field[@name = 'outsTaxUtilities']");
            var outsHousekeeping = data.XPathSelectElement("field[@name = 'outsHousekeeping']");
            var outsInvestInsure = data.XPathSelectElement("field[@name = 'outsInvestInsure']");
            var outsChildcare = data.XPathSelectElement("field[@name = 'outsChildcare']");
            var outsTravel = data.XPathSelectElement("field[@name = 'outsTravel']");
            var outsChildMaint = data.XPathSelectElement("field[@name = 'outsChildMaint']");
            var outsSharedOwnershipRent = data.XPathSelectElement("field[@name = 'outsSharedOwnershipRent']");

            // Only fields that exist get a display text, so a form without an outgoings field is
            // not given one.
            if (outsTaxUtilities != null)
            {
                MigrationHelpers.CreateDisplayTextIfMissing(outsTaxUtilities, "Household & Communications");
            }

            if (outsHousekeeping != null)
            {
                MigrationHelpers.CreateDisplayTextIfMissing(outsHousekeeping, "Housekeeping");
            }

            if (outsInvestInsure != null)
            {
                MigrationHelpers.CreateDisplayTextIfMissing(outsInvestInsure, "Insurance & Investments");
            }

            if (outsChildcare != null)
            {
                MigrationHelpers.CreateDisplayTextIfMissing(outsChildcare, "Childcare & Education");
            }

            if (outsTravel != null)
            {
                MigrationHelpers.CreateDisplayTextIfMissing(outsTravel, "Car & Travel");
            }

            if (outsChildMaint != null)
            {
                MigrationHelpers.CreateDisplayTextIfMissing(outsChildMaint, "Maintenance / CSA");
            }

            if (outsSharedOwnershipRent != null)
            {
                MigrationHelpers.CreateDisplayTextIfMissing(outsSharedOwnershipRent, "Shared Ownership Rent");
            }
        }

        /// <summary>
        /// Dip step: adds the two questions about how many buy-to-let mortgaged properties the
        /// applicants have, directly under data.
        /// </summary>
        [MigrationApplicableTo("8.6.0.0", FormType = FormType.Dip)]
        public static void AddHowManyBtlsToDip(XDocument dataModel)
        {
            // Both fields use DataNodeType.Value and the grpbxHowManyBtls. prefix; the buy-to-let
            // Faf and KFI steps add the same two names.
            MigrationHelpers.CreateFieldIfMissing(dataModel.Root.Element("data"), "grpbxHowManyBtls.tbHowManyBtls", DataNodeType.Value, "How many buy-to-let mortgaged properties on completion of this loan?");
            MigrationHelpers.CreateFieldIfMissing(dataModel.Root.Element("data"), "grpbxHowManyBtls.yesNoHasMortgagedBtls", DataNodeType.Value, "Do any of the applicants have buy-to-let mortgaged properties?");
        }

        /// <summary>
        /// Buy-to-let Faf step: identical to the Dip version, adding the same two grpbxHowManyBtls
        /// fields under data.
        /// </summary>
        [MigrationApplicableTo("8.6.0.0", FormType = FormType.Faf, IllustrationType = IllustrationType.BuyToLet)]
        public static void AddHowManyBtlsToBtlFaf(XDocument dataModel)
        {
            MigrationHelpers.CreateFieldIfMissing(dataModel.Root.Element("data"), "grpbxHowManyBtls.tbHowManyBtls", DataNodeType.Value, "How many buy-to-let mortgaged properties on completion of this loan?");
            MigrationHelpers.CreateFieldIfMissing(dataModel.Root.Element("data"), "grpbxHowManyBtls.yesNoHasMortgagedBtls", DataNodeType.Value, "Do any of the applicants have buy-to-let mortgaged properties?");
        }

        /// <summary>
        /// Faf step: moves the occupiers question and the dependants list from the applicants up to
        /// data. Only the first applicant's copies are kept; later applicants' copies are removed
        /// and dropped. Each kept dependant then gets a cmbWhoseDependant field.
        /// </summary>
        [MigrationApplicableTo("8.6.0.0", FormType = FormType.Faf)]
        public static void MoveDependantsList(XDocument dataModel)
        {
            var data = dataModel.Root.Element("data");

            // ToList fixes the applicant list, so moving children out of applicants does not
            // affect the loop.
            var applicants = data.XPathSelectElements("applicant_list/applicant").ToList();
            // The index is needed because index 0 decides which copy survives. For two applicants
            // that both have a Dependants_list, applicant 1's list moves to data and applicant 2's
            // is discarded.
            for (int applicantIndex = 0; applicantIndex < applicants.Count; applicantIndex++)
            {
                // Only a direct child field of the applicant is moved.
                var dependentsQuestion = applicants[applicantIndex].XPathSelectElement("field[@name='yesNoAreThereAnyOccupiers']");
                if (dependentsQuestion != null)
                {
                    // Detaching first means the later Add reattaches this same element; adding an
                    // element that still has a parent would make LINQ to XML attach a copy.
                    dependentsQuestion.Remove();
                    // For later applicants the detached element is simply not reattached, so it
                    // leaves the document.
                    if (applicantIndex == 0)
                    {
                        data.Add(dependentsQuestion);
                    }
                }

                // Element returns null when the applicant has no Dependants_list, and then the
                // block is skipped.
                var dependantsList = applicants[applicantIndex].Element("Dependants_list");
                if (dependantsList != null)
                {
                    dependantsList.Remove();
                    if (applicantIndex == 0)
                    {
                        // The moved list becomes a direct child of data, which is where
                        // AddDisplayTypeToFields and AdjustDisplayTextForDependants later look for
                        // it.
                        data.Add(dependantsList);

                        // Every Dependants entry inside the moved list gets the new field;
                        // dependants from other applicants' lists are gone by now.
                        var dependants = dependantsList.XPathSelectElements("Dependants");
                        foreach (var dependant in dependants)
                        {
                            // The new field records whose dependant each entry is, since the list
                            // no longer sits under one applicant.
                            MigrationHelpers.CreateFieldIfMissing(dependant, "cmbWhoseDependant", DataNodeType.Value, "Whose dependant is this?");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dip and Faf step: moves cmbNumberOfOccupiers from the applicants to data, keeping only
        /// the first applicant's field and dropping the rest.
        /// </summary>
        [MigrationApplicableTo("8.6.0.0", FormTypes = new[] { FormType.Dip, FormType.Faf })]
        public static void MoveNumberOfOccupiersList(XDocument dataModel)
        {
            var data = dataModel.Root.Element("data");

            var applicants = data.XPathSelectElements("applicant_list/applicant").ToList();
            for (int applicantIndex = 0; applicantIndex < applicants.Count; applicantIndex++)
            {
                // A direct child field on each applicant is looked up.
                var otherOccupiersQuestion = applicants[applicantIndex].XPathSelectElement("field[@name='cmbNumberOfOccupiers']");
                if (otherOccupiersQuestion != null)
                {
                    // Detaching before the Add keeps the same element object, so no copy is made.
                    otherOccupiersQuestion.Remove();
                    // For example, with two applicants both holding the field, applicant 1's moves
                    // to data and applicant 2's is removed.
                    if (applicantIndex == 0)
                    {
                        data.Add(otherOccupiersQuestion);
                    }
                }
            }
        }

        /// <summary>
        /// Dip and Faf step: adds a displayType attribute to chosen fields that lack one: "Raw" for
        /// the occupier count and "YesNo" for the yes/no questions. The first four queries look
        /// under data, where the previous two steps moved the occupier fields and dependants.
        /// </summary>
        [MigrationApplicableTo("8.6.0.0", FormTypes = new[] { FormType.Dip, FormType.Faf })]
        public static void AddDisplayTypeToFields(XDocument dataModel)
        {
            var data = dataModel.Root.Element("data");
            // The not(@displayType) filter stops a second attribute with the same name from being
            // added; LINQ to XML throws InvalidOperationException for a duplicate attribute.
            foreach (var field in data.XPathSelectElements("field[@name='cmbNumberOfOccupiers' and not(@displayType)]"))
            {
                // Adding an attribute does not change which elements exist, so the enumeration
                // goes on unaffected.
                field.Add(new XAttribute("displayType", "Raw"));
            }

            foreach (var field in data.XPathSelectElements("field[@name='yesNoAreThereAnyOccupiers' and not(@displayType)]"))
            {
                field.Add(new XAttribute("displayType", "YesNo"));
            }

            // Only dependants in the list moved to data are matched.
            foreach (var field in data.XPathSelectElements("Dependants_list/Dependants/field[@name='yesNoDependantLiveInProperty' and not(@displayType)]"))
            {
                field.Add(new XAttribute("displayType", "YesNo"));
            }

            foreach (var field in data.XPathSelectElements("Dependants_list/Dependants/field[@name='isOccupierDependant' and not(@displayType)]"))
            {
                field.Add(new XAttribute("displayType", "YesNo"));
            }

            // The leading // searches the whole document for eight named yes/no fields at any
            // depth. MendMarketValueRentField later removes the displayType given here to
            // yesNoExistingMortgageMarketValueRent when it renames that field.
            foreach (var field in data.XPathSelectElements("//field[( @name='cbSelfBuild'  or @name='cbPrivateSale'  or @name='ynCashbackIncentive'  or @name='yesNoHaveExistingMortgage'  or @name='ynFreeLegalService'  or @name='yesNoExistingMortgageLoanRepaid'  or @name='yesNoExistingMortgageKeepAsSecondResidence'  or @name='yesNoExistingMortgageMarketValueRent') and not(@displayType)]"))
            {
                field.Add(new XAttribute("displayType", "YesNo"));
            }
        }

        /// <summary>
        /// Buy-to-let Faf step: adds the child maintenance outgoing field under data, with the
        /// display text used by the Dip outgoings step.
        /// </summary>
        [MigrationApplicableTo("8.6.0.0", FormType = FormType.Faf, IllustrationType = IllustrationType.BuyToLet)]
        public static void AddCsaOutgoingToBtlFaf(XDocument dataModel)
        {
            MigrationHelpers.CreateFieldIfMissing(dataModel.Root.Element("data"), "outsChildMaint", DataNodeType.Value, "Maintenance / CSA");
        }

        /// <summary>
        /// Dip step: adds a yes/no field to each current address recording whether applicant 2 also
        /// lives there.
        /// </summary>
        [MigrationApplicableTo("8.6.0.0", FormType = FormType.Dip)]
        public static void AddYesNoSharedWithApplicant2Dip(XDocument dataModel)
        {
            var currentResidences = ((IEnumerable)dataModel.XPathEvaluate("/form/data/applicant_list/applicant/current_address")).Cast<XElement>().ToList();
            foreach (var currentResidence in currentResidences)
            {
                // displayType is passed as the named argument "YesNo", so the field carries that
                // display type from the start.
                MigrationHelpers.CreateFieldIfMissing(currentResidence, "yesNoResidenceSharedWithApplicant2", DataNodeType.Value, "Is applicant 2 also resident in this address?", displayType: "YesNo");
            }
        }

        /// <summary>
        /// Faf step: adds the shared-residence question to both address blocks of every applicant,
        /// with the matching addressCurrent. or addressCurrentOptional. prefix.
        /// </summary>
        [MigrationApplicableTo("8.6.0.0", FormType = FormType.Faf)]
        public static void AddYesNoSharedWithApplicant2Faf(XDocument dataModel)
        {
            var appliants = ((IEnumerable)dataModel.XPathEvaluate("/form/data/applicant_list/applicant")).Cast<XElement>().ToList();
            foreach (var appliant in appliants)
            {
                // Element returns null for an applicant without the block, and that null is passed
                // on to MigrationHelpers.CreateFieldIfMissing.
                MigrationHelpers.CreateFieldIfMissing(appliant.Element("address_from_dip"), "addressCurrent.yesNoResidenceSharedWithApplicant2", DataNodeType.Value, "Is applicant 2 also resident in this address?", displayType: "YesNo");
                MigrationHelpers.CreateFieldIfMissing(appliant.Element("current_address_optional"), "addressCurrentOptional.yesNoResidenceSharedWithApplicant2", DataNodeType.Value, "Is applicant 2 also resident in this address?", displayType: "YesNo");
            }
        }

        /// <summary>
        /// Dip step: adds the employment details field and sets the display text of the industry
        /// and employer name fields in every employment entry.
        /// </summary>
        [MigrationApplicableTo("8.7.0.0", FormType = FormType.Dip)]
        public static void ChangesToEmploymentsForCddDip(XDocument dataModel)
        {
            // /form// reaches employment lists at any depth under the root form element.
            var employmentHistories = ((IEnumerable)dataModel.XPathEvaluate("/form//employment_list/employment")).Cast<XElement>().ToList();
            foreach (var employmentHistory in employmentHistories)
            {
                MigrationHelpers.CreateFieldIfMissing(employmentHistory, "tbDetailsOfEmployment", DataNodeType.Text, "Details of employment");
                // The Dip data uses the display_text attribute name, while the Faf step below uses
                // displayText. The field is found by XPath and may be null when absent.
                MigrationHelpers.UpdateAttributeIfExists(employmentHistory.XPathSelectElement("field[@name='cmbIndustryType2']"), "display_text", "Nature of Business");
                MigrationHelpers.UpdateAttributeIfExists(employmentHistory.XPathSelectElement("field[@name='tbEmployerName2']"), "display_text", "Employer Name");
            }
        }

        /// <summary>
        /// Faf step: adds UK-address flags, details and country fields to every employment entry,
        /// renames two display texts, and removes the VAT number and financial year end fields.
        /// </summary>
        [MigrationApplicableTo("8.7.0.0", FormType = FormType.Faf)]
        public static void ChangesToEmploymentsForCddFaf(XDocument dataModel)
        {
            var employmentHistories = ((IEnumerable)dataModel.XPathEvaluate("/form//employment_list/employment")).Cast<XElement>().ToList();
            foreach (var employmentHistory in employmentHistories)
            {
                // The two trailing arguments are "1" and "YesNo", so the new UK-address flag
                // starts from "1" with a yes/no display type.
                MigrationHelpers.CreateFieldIfMissing(
                    employmentHistory,
                    "grpEmployerAddress.employersAddress.yesNoIsUkAddress",
                    DataNodeType.Text,
                    "Is the address a UK address?",
                    "1",
                    "YesNo");

                // The contract address gets its own UK flag with the same starting arguments.
                MigrationHelpers.CreateFieldIfMissing(
                    employmentHistory,
                    "yesNoIsUkAddressContract",
                    DataNodeType.Text,
                    "Is the address a UK address?",
                    "1",
                    "YesNo");

                MigrationHelpers.CreateFieldIfMissing(employmentHistory, "tbDetailsOfEmployment", DataNodeType.Text, "Details of employment");
                MigrationHelpers.CreateFieldIfMissing(employmentHistory, "grpEmployerAddress.employersAddress.cmbCountry", DataNodeType.Value, "Employer Country");
                MigrationHelpers.CreateFieldIfMissing(employmentHistory, "cmbCountryContract", DataNodeType.Value, "Contract Country");
                // Only the displayText attribute is updated, on fields found by XPath.
                MigrationHelpers.UpdateAttributeIfExists(employmentHistory.XPathSelectElement("field[@name='cmbNatureOfSelfEmployment']"), "displayText", "Basis of Trading");
                MigrationHelpers.UpdateAttributeIfExists(employmentHistory.XPathSelectElement("field[@name='cmbIndustryType']"), "displayText", "Nature of Business");
                // These two removals only match direct children of each employment entry.
                employmentHistory.XPathSelectElements("field[@name='tbVATNumber']").Remove();
                employmentHistory.XPathSelectElements("field[@name='dfFinancialYearEnd']").Remove();
            }
        }

        /// <summary>
        /// Dip and Faf step: adds an occupation details text field to every employment entry.
        /// </summary>
        [MigrationApplicableTo("8.7.0.0", FormTypes = new[] { FormType.Dip, FormType.Faf })]
        public static void ChangesToEmploymentsForCdd(XDocument dataModel)
        {
            var employmentHistories = ((IEnumerable)dataModel.XPathEvaluate("/form//employment_list/employment")).Cast<XElement>().ToList();
            foreach (var employmentHistory in employmentHistories)
            {
                MigrationHelpers.CreateFieldIfMissing(employmentHistory, "tbOccupationTypeDetails", DataNodeType.Text, "Occupation Details");
            }
        }

        [MigrationApplicableTo("8.6.5.0", FormType = FormType.Faf)]
        public static void RemoveNumberOfOccupiers(XDocument dataModel)
        {
            // Only a direct child of data is removed; any copy still under an applicant stays.
            dataModel.Root.Element("data").XPathSelectElements("field[@name='cmbNumberOfOccupiers']").Remove();
        }

        /// <summary>
        /// Dip and Faf step: adds main income source fields and three pairs of tax residence
        /// country and tax ID fields to every applicant.
        /// </summary>
        [MigrationApplicableTo("8.7.0.0", FormTypes = new[] { FormType.Dip, FormType.Faf })]
        public static void AddTaxDetailsFields(XDocument dataModel)
        {
            var applicants = ((IEnumerable)dataModel.XPathEvaluate("/form/data/applicant_list/applicant")).Cast<XElement>().ToList();
            foreach (var applicant in applicants)
            {
                // The combo fields use DataNodeType.Value and the free-text fields use
                // DataNodeType.Text.
                MigrationHelpers.CreateFieldIfMissing(applicant, "cmbMainSourceOfIncome", DataNodeType.Value, "Main source of income");
                MigrationHelpers.CreateFieldIfMissing(applicant, "tbMainSourceOfIncomeDetails", DataNodeType.Text, "Main source of income details");
                MigrationHelpers.CreateFieldIfMissing(applicant, "cmbCountryOfTaxResidence1", DataNodeType.Value, "Country of tax residence");
                MigrationHelpers.CreateFieldIfMissing(applicant, "cmbCountryOfTaxResidence2", DataNodeType.Value, "Country of tax residence");
                MigrationHelpers.CreateFieldIfMissing(applicant, "cmbCountryOfTaxResidence3", DataNodeType.Value, "Country of tax residence");
                MigrationHelpers.CreateFieldIfMissing(applicant, "tbTaxIdForCountryOfTaxResidence1", DataNodeType.Text, "Tax ID");
                MigrationHelpers.CreateFieldIfMissing(applicant, "tbTaxIdForCountryOfTaxResidence2", DataNodeType.Text, "Tax ID");
                MigrationHelpers.CreateFieldIfMissing(applicant, "tbTaxIdForCountryOfTaxResidence3", DataNodeType.Text, "Tax ID");
            }
        }

        /// <summary>
        /// Dip and Faf step: renames the occupancy display text to "Residential Status" and adds a
        /// residential status detail field to each of the three address block types.
        /// </summary>
        [MigrationApplicableTo("8.7.0.0", FormTypes = new[] { FormType.Dip, FormType.Faf })]
        public static void CurrentAddressChanges(XDocument dataModel)
        {
            // The occupancy fields are matched at any depth, covering both the main and the
            // Optional variants in one query.
            MigrationHelpers.UpdateAttributeIfExists(dataModel.Root.XPathSelectElements("//field[@name='cmbNatureOfOccupancy' or @name='cmbNatureOfOccupancyOptional']"), "displayText", "Residential Status");
            // These overloads take a set of elements, so every matching address block gets the
            // field; with no matching blocks nothing is added.
            MigrationHelpers.CreateFieldIfMissing(dataModel.Root.XPathSelectElements("//applicant_list/applicant/current_address"), "tbResidentialStatusDetail", DataNodeType.Text, "Residential Status Detail");
            MigrationHelpers.CreateFieldIfMissing(dataModel.Root.XPathSelectElements("//applicant_list/applicant/address_from_dip"), "addressCurrent.tbResidentialStatusDetail", DataNodeType.Text, "Residential Status Detail");
            MigrationHelpers.CreateFieldIfMissing(dataModel.Root.XPathSelectElements("//applicant_list/applicant/current_address_optional"), "addressCurrentOptional.tbResidentialStatusDetail", DataNodeType.Text, "Residential Status Detail");
        }

        /// <summary>
        /// Dip and Faf step: adds three nationality, three citizenship, one residence and one birth
        /// country field to every applicant, all with DataNodeType.Value.
        /// </summary>
        [MigrationApplicableTo("8.7.0.0", FormTypes = new[] { FormType.Dip, FormType.Faf })]
        public static void AddCountryAssociations(XDocument dataModel)
        {
            var applicants = ((IEnumerable)dataModel.XPathEvaluate("/form/data/applicant_list/applicant")).Cast<XElement>().ToList();
            foreach (var applicant in applicants)
            {
                MigrationHelpers.CreateFieldIfMissing(applicant, "cmbCountryOfNationality1", DataNodeType.Value, "Country of Nationality");
                MigrationHelpers.CreateFieldIfMissing(applicant, "cmbCountryOfNationality2", DataNodeType.Value, "Country of Nationality");
                MigrationHelpers.CreateFieldIfMissing(applicant, "cmbCountryOfNationality3", DataNodeType.Value, "Country of Nationality");
                MigrationHelpers.CreateFieldIfMissing(applicant, "cmbCountryOfCitizenship1", DataNodeType.Value, "Country of Citizenship");
                MigrationHelpers.CreateFieldIfMissing(applicant, "cmbCountryOfCitizenship2", DataNodeType.Value, "Country of Citizenship");
                MigrationHelpers.CreateFieldIfMissing(applicant, "cmbCountryOfCitizenship3", DataNodeType.Value, "Country of Citizenship");
                MigrationHelpers.CreateFieldIfMissing(applicant, "cmbCountryOfResidence", DataNodeType.Value, "Country of Residence");
                MigrationHelpers.CreateFieldIfMissing(applicant, "cmbCountryOfBirth", DataNodeType.Value, "Country of Birth");
            }
        }

        /// <summary>
        /// Faf step: ensures each Property, or data when there are no Property entries, holds a
        /// SourceOfFunding_list with a SourceOfFunding entry and its fields.
        /// </summary>
        [MigrationApplicableTo("8.7.0.0", FormType = FormType.Faf)]
        public static void AddSourceOfFunding(XDocument dataModel)
        {
            // The query result is used lazily: Count evaluates it once, and the loop evaluates it
            // again.
            var properties = dataModel.XPathSelectElements("/form/data/Property_list/Property");
            if (properties.Count() == 0)
            {
                // Residential Faf keeps property fields at the top level, so data takes the place
                // of a Property.
                properties = dataModel.XPathSelectElements("/form/data");
            }

            foreach (var property in properties)
            {
                // The returned list element, existing or new, is the parent for the entry.
                var fundingList = MigrationHelpers.CreateElementIfMissing(property, "SourceOfFunding_list");
                var funding = MigrationHelpers.CreateElementIfMissing(fundingList, "SourceOfFunding");

                // The element returned for cboTypeOfFunding is the parent passed to the next call,
                // so tbFundingDetails is placed under that returned element and not directly under
                // SourceOfFunding.
                var fundingWithType = MigrationHelpers.CreateFieldIfMissing(funding, "cboTypeOfFunding", DataNodeType.Text, "Source of funding");
                MigrationHelpers.CreateFieldIfMissing(fundingWithType, "tbFundingDetails", DataNodeType.Text, "Source of funding details");
            }
        }

        /// <summary>
        /// Dip step: removes the applicant-level cmbNationality2 field, which the
        /// country-of-nationality fields added above replace.
        /// </summary>
        [MigrationApplicableTo("8.7.0.0", FormType = FormType.Dip)]
        public static void RemoveNationalityFromDip(XDocument dataModel)
        {
            (dataModel.XPathEvaluate("/form/data/applicant_list/applicant/field[@name='cmbNationality2']") as IEnumerable).Cast<XElement>().Remove();
        }

        /// <summary>
        /// Faf step: removes the applicant-level cmbNationalityApp2 field.
        /// </summary>
        [MigrationApplicableTo("8.7.0.0", FormType = FormType.Faf)]
        public static void RemoveNationalityFromFaf(XDocument dataModel)
        {
            (dataModel.XPathEvaluate("/form/data/applicant_list/applicant/field[@name='cmbNationalityApp2']") as IEnumerable).Cast<XElement>().Remove();
        }

        /// <summary>
        /// KFI step: removes the applicant-level pnlGender field.
        /// </summary>
        [MigrationApplicableTo("8.7.0.0", FormType = FormType.Kfi)]
        public static void RemoveLegacyGenderFromKfi(XDocument dataModel)
        {
            (dataModel.XPathEvaluate("/form/data/applicant_list/applicant/field[@name='pnlGender']") as IEnumerable).Cast<XElement>().Remove();
        }

        /// <summary>
        /// Dip and Faf step: adds a cmbGender field, displayed as "Sex", to every applicant.
        /// </summary>
        [MigrationApplicableTo("8.7.0.0", FormTypes = new[] { FormType.Dip, FormType.Faf })]
        public static void AddGender(XDocument dataModel)
        {
            var applicants = ((IEnumerable)dataModel.XPathEvaluate("/form/data/applicant_list/applicant")).Cast<XElement>().ToList();
            foreach (var applicant in applicants)
            {
                MigrationHelpers.CreateFieldIfMissing(applicant, "cmbGender", DataNodeType.Value, "Sex");
            }
        }

        /// <summary>
        /// Faf step: renames every cmbNatureOfSelfEmployment field to cmbBasisOfTrading, at any
        /// depth. The display text "Basis of Trading" was already applied to this field in
        /// ChangesToEmploymentsForCddFaf.
        /// </summary>
        [MigrationApplicableTo("8.8.0.0", FormType = FormType.Faf)]
        public static void RenameNatureOfSelfEmployment(XDocument dataModel)
        {
            foreach (var field in (dataModel.XPathEvaluate("//field[@name='cmbNatureOfSelfEmployment']") as IEnumerable).Cast<XElement>())
            {
                // Only the name attribute changes; the value and display attributes stay.
                field.Attribute("name").Value = "cmbBasisOfTrading";
            }
        }

        /// <summary>
        /// Dip step: sets the display_text of the top-level cmbNumberOfOccupiers field.
        /// </summary>
        [MigrationApplicableTo("8.8.0.0", FormType = FormType.Dip)]
        public static void AddMissingDisplayTextAttributes(XDocument dataModel)
        {
            MigrationHelpers.CreateOrUpdateAttributes(dataModel.XPathSelectElements("/form/data/field[@name='cmbNumberOfOccupiers']"), "display_text", "Other Occupiers Of Property");
        }

        /// <summary>
        /// Applies to every form type: renames yesNoExistingMortgageMarketValueRent to
        /// tbExistingMortgageMarketValueRent and drops its displayType, so it no longer carries the
        /// YesNo type given in AddDisplayTypeToFields.
        /// </summary>
        [MigrationApplicableTo("8.8.0.0")]
        public static void MendMarketValueRentField(XDocument dataModel)
        {
            // The // query finds the field under applicants or anywhere else in the document.
            var elementsToFix = dataModel.XPathSelectElements("//field[@name='yesNoExistingMortgageMarketValueRent']");
            foreach (var element in elementsToFix)
            {
                // SetValue changes the name attribute in place, keeping the field's content.
                element.Attribute("name").SetValue("tbExistingMortgageMarketValueRent");

                // Attribute returns null when there is no displayType, and then there is nothing
                // to remove.
                var displayType = element.Attribute("displayType");
                if (displayType != null)
                {
                    displayType.Remove();
                }
            }
        }

        /// <summary>
        /// Faf step: removes the top-level ckPrintForm field.
        /// </summary>
        [MigrationApplicableTo("8.8.0.0", FormType = FormType.Faf)]
        public static void RemovePrintDeclarationFromFaf(XDocument dataModel)
        {
            (dataModel.XPathEvaluate("/form/data/field[@name='ckPrintForm']") as IEnumerable).Cast<XElement>().Remove();
        }

        /// <summary>
        /// Dip step: creates or updates the display_text attribute on fifteen applicant-2 personal
        /// fields, wherever they occur in the document.
        /// </summary>
        [MigrationApplicableTo("8.8.0.0", FormType = FormType.Dip)]
        public static void AddMissingDisplayTextNowPersonalTabConfigHasBeenRemovedFromDip(XDocument dataModel)
        {
            // Each call receives every match of its XPath; a field that is absent gives an empty
            // set and no change.
            MigrationHelpers.CreateOrUpdateAttributes(dataModel.XPathSelectElements("//field[@name='cmbTitle2']"), "display_text", "Title");
            MigrationHelpers.CreateOrUpdateAttributes(dataModel.XPathSelectElements("//field[@name='tbSurname2']"), "display_text", "Surname");
            MigrationHelpers.CreateOrUpdateAttributes(dataModel.XPathSelectElements("//field[@name='tbForename12']"), "display_text", "Forename 1");
            MigrationHelpers.CreateOrUpdateAttributes(dataModel.XPathSelectElements("//field[@name='tbForename22']"), "display_text", "Forename 2");
            MigrationHelpers.CreateOrUpdateAttributes(dataModel.XPathSelectElements("//field[@name='tbForename32']"), "display_text", "Forename 3");
            MigrationHelpers.CreateOrUpdateAttributes(dataModel.XPathSelectElements("//field[@name='cmbOtherTitle2']"), "display_text", "Previous/Other Title");
            MigrationHelpers.CreateOrUpdateAttributes(dataModel.XPathSelectElements("//field[@name='tbOtherForename2']"), "display_text", "Previous/Other Forename");
            MigrationHelpers.CreateOrUpdateAttributes(dataModel.XPathSelectElements("//field[@name='tbOtherSurname2']"), "display_text", "Previous/Other Surname");
            MigrationHelpers.CreateOrUpdateAttributes(dataModel.XPathSelectElements("//field[@name='dfDOB2']"), "display_text", "Date Of Birth");
            MigrationHelpers.CreateOrUpdateAttributes(dataModel.XPathSelectElements("//field[@name='cmbMaritalStatus2']"), "display_text", "Marital Status");
            MigrationHelpers.CreateOrUpdateAttributes(dataModel.XPathSelectElements("//field[@name='tnWorkTelephone2']"), "display_text", "Work Telephone Number");
            MigrationHelpers.CreateOrUpdateAttributes(dataModel.XPathSelectElements("//field[@name='tnHomeTelephone2']"), "display_text", "Home Telephone Number");
            MigrationHelpers.CreateOrUpdateAttributes(dataModel.XPathSelectElements("//field[@name='tbMobileTelephone2']"), "display_text", "Mobile Telephone Number");
            MigrationHelpers.CreateOrUpdateAttributes(dataModel.XPathSelectElements("//field[@name='tbEmailAddress2']"), "display_text", "Email Address");
            MigrationHelpers.CreateOrUpdateAttributes(dataModel.XPathSelectElements("//field[@name='cbReceiveInfo2']"), "display_text", "Not to Receive Information?");
        }

        /// <summary>
        /// Buy-to-let Faf step: removes AreProductsAvailable fields at any depth.
        /// </summary>
        [MigrationApplicableTo("8.8.0.0", FormType = FormType.Faf, IllustrationType = IllustrationType.BuyToLet)]
        public static void RemoveRedundantProductField(XDocument dataModel)
        {
            (dataModel.XPathEvaluate("//field[@name='AreProductsAvailable']") as IEnumerable).Cast<XElement>().Remove();
        }

        /// <summary>
        /// Faf step: updates the display texts of the fields in each dependant entry and of the
        /// occupiers question. It relies on MoveDependantsList having placed both under data.
        /// </summary>
        [MigrationApplicableTo("8.9.0.0", FormType = FormType.Faf)]
        public static void AdjustDisplayTextForDependants(XDocument dataModel)
        {
            // Only dependants in the data-level list are visited.
            foreach (var dependent in dataModel.XPathSelectElements("/form/data/Dependants_list/Dependants"))
            {
                MigrationHelpers.CreateOrUpdateAttributes(dependent.XPathSelectElements("field[@name='tbDependantSurname']"), "displayText", "Surname");
                MigrationHelpers.CreateOrUpdateAttributes(dependent.XPathSelectElements("field[@name='tbDependantForename']"), "displayText", "Forename");
                MigrationHelpers.CreateOrUpdateAttributes(dependent.XPathSelectElements("field[@name='dfDependantDOB']"), "displayText", "Date of Birth");
                MigrationHelpers.CreateOrUpdateAttributes(dependent.XPathSelectElements("field[@name='cmbDependantRelationship']"), "displayText", "Relationship");
                MigrationHelpers.CreateOrUpdateAttributes(dependent.XPathSelectElements("field[@name='yesNoDependantLiveInProperty']"), "displayText", "Is this person going to live in the property to be mortgaged?");
            }

            // This display text is replaced again by AdjustDisplayTextForDependantsOccupiers,
            // which comes later in the file and matches the field at any depth.
            MigrationHelpers.CreateOrUpdateAttributes(dataModel.XPathSelectElements("/form/data/field[@name='yesNoAreThereAnyOccupiers']"), "displayText", "Will anyone else reside at the property with the applicant(s)?");
        }

        /// <summary>
        /// Buy-to-let Faf step: sets the display text of the two service-charge fields, but only
        /// where they are direct children of data.
        /// </summary>
        [MigrationApplicableTo("8.9.0.0", FormType = FormType.Faf, IllustrationType = IllustrationType.BuyToLet)]
        public static void AdjustDisplayTextForAnnualServiceCharge(XDocument dataModel)
        {
            MigrationHelpers.CreateOrUpdateAttributes(dataModel.XPathSelectElements("/form/data/field[@name='addressCurrent.tbExistingMortgageAnnualServiceCharges' or @name='addressCurrentOptional.tbExistingMortgageAnnualServiceCharges']"), "displayText", "Annual Service Charges");
        }

        /// <summary>
        /// Dip step: removes the mgr_name attribute from the employment, loan and repayment-vehicle
        /// list elements.
        /// </summary>
        [MigrationApplicableTo("8.9.0.0", FormType = FormType.Dip)]
        public static void RemoveRedundantReferencesToXmlManagersFromDipConfig(XDocument dataModel)
        {
            // RemoveAttribute is given every matching element; absent lists give an empty set.
            MigrationHelpers.RemoveAttribute(dataModel.XPathSelectElements("/form/data/applicant_list/applicant/employment_list"), "mgr_name");
            MigrationHelpers.RemoveAttribute(dataModel.XPathSelectElements("/form/data/Loan_list"), "mgr_name");
            MigrationHelpers.RemoveAttribute(dataModel.XPathSelectElements("/form/data/Property_list/Property/RepaymentVehicle_List"), "mgr_name");
        }

        /// <summary>
        /// Faf step: removes mgr_name from five list elements under data or under each applicant.
        /// </summary>
        [MigrationApplicableTo("8.9.0.0", FormType = FormType.Faf)]
        public static void RemoveRedundantReferencesToXmlManagersFromFafConfig(XDocument dataModel)
        {
            MigrationHelpers.RemoveAttribute(dataModel.XPathSelectElements("/form/data/applicant_list/applicant/employment_list"), "mgr_name");
            MigrationHelpers.RemoveAttribute(dataModel.XPathSelectElements("/form/data/Dependants_list"), "mgr_name");
            MigrationHelpers.RemoveAttribute(dataModel.XPathSelectElements("/form/data/Bankruptcy_list"), "mgr_name");
            MigrationHelpers.RemoveAttribute(dataModel.XPathSelectElements("/form/data/CCJ_History_list"), "mgr_name");
            MigrationHelpers.RemoveAttribute(dataModel.XPathSelectElements("/form/data/Loan_Details_list"), "mgr_name");
        }

        /// <summary>
        /// Buy-to-let Faf step: removes mgr_name from the repayment-vehicle list inside each
        /// Property.
        /// </summary>
        [MigrationApplicableTo("8.9.0.0", FormType = FormType.Faf, IllustrationType = IllustrationType.BuyToLet)]
        public static void RemoveRedundantReferencesToXmlManagersFromBtlFafConfig(XDocument dataModel)
        {
            MigrationHelpers.RemoveAttribute(dataModel.XPathSelectElements("/form/data/Property_list/Property/RepaymentVehicle_List"), "mgr_name");
        }

        /// <summary>
        /// Residential Faf step: the repayment-vehicle list sits directly under data here, unlike
        /// the buy-to-let form.
        /// </summary>
        [MigrationApplicableTo("8.9.0.0", FormType = FormType.Faf, IllustrationType = IllustrationType.Residential)]
        public static void RemoveRedundantReferencesToXmlManagersFromResiFafConfig(XDocument dataModel)
        {
            MigrationHelpers.RemoveAttribute(dataModel.XPathSelectElements("/form/data/RepaymentVehicle_List"), "mgr_name");
        }

        /// <summary>
        /// Faf step: removes the ten identity-confirmation fields for both applicants, wherever
        /// they occur.
        /// </summary>
        [MigrationApplicableTo("8.9.0.0", FormType = FormType.Faf)]
        public static void RemoveApplicantIdentityConfirmationFromFafConfig(XDocument dataModel)
        {
            // Remove on the selected set detaches every match, so repeated fields with the same
            // name all go.
            dataModel.XPathSelectElements("//field[@name='pnlConfirmID.cmbNameVerification']").Remove();
            dataModel.XPathSelectElements("//field[@name='pnlConfirmID.tbSpecifyNameVerification']").Remove();
            dataModel.XPathSelectElements("//field[@name='pnlConfirmID.cmbAddressVerification']").Remove();
            dataModel.XPathSelectElements("//field[@name='pnlConfirmID.tbSpecifyAddressVerification']").Remove();
            dataModel.XPathSelectElements("//field[@name='yesNoConfirmation']").Remove();
            dataModel.XPathSelectElements("//field[@name='pnlConfirmIDApp2.cmbNameVerificationApp2']").Remove();
            dataModel.XPathSelectElements("//field[@name='pnlConfirmIDApp2.tbSpecifyNameVerificationApp2']").Remove();
            dataModel.XPathSelectElements("//field[@name='pnlConfirmIDApp2.cmbAddressVerificationApp2']").Remove();
            dataModel.XPathSelectElements("//field[@name='pnlConfirmIDApp2.tbSpecifyAddressVerificationApp2']").Remove();
            dataModel.XPathSelectElements("//field[@name='yesNoConfirmationApp2']").Remove();
        }

        /// <summary>
        /// Dip step: adds the portfolio landlord field under data; the buy-to-let Faf and KFI steps
        /// add the same field.
        /// </summary>
        [MigrationApplicableTo("8.9.0.0", FormType = FormType.Dip)]
        public static void AddYesNoPortfolioLandlordToDipConfig(XDocument dataModel)
        {
            MigrationHelpers.CreateFieldIfMissing(dataModel.XPathSelectElement("/form/data"), "yesNoPortfolioLandlord", DataNodeType.Value, "Portfolio Landlord");
        }

        /// <summary>
        /// Buy-to-let Faf step: same field and arguments as the Dip version.
        /// </summary>
        [MigrationApplicableTo("8.9.0.0", IllustrationType = IllustrationType.BuyToLet, FormType = FormType.Faf)]
        public static void AddYesNoPortfolioLandlordToBtlFafConfig(XDocument dataModel)
        {
            MigrationHelpers.CreateFieldIfMissing(dataModel.XPathSelectElement("/form/data"), "yesNoPortfolioLandlord", DataNodeType.Value, "Portfolio Landlord");
        }

        /// <summary>
        /// Dip step: adds a first-let date and a property value field to every OtherProperty entry.
        /// </summary>
        [MigrationApplicableTo("8.9.0.0", FormType = FormType.Dip)]
        public static void CreateNewPortfolioLandlordFieldsDip(XDocument dataModel)
        {
            // With no OtherProperty entries the set is empty and nothing is created.
            var otherProperties = dataModel.XPathSelectElements("/form/data/OtherProperty_list/OtherProperty");
            MigrationHelpers.CreateFieldIfMissing(otherProperties, "dfFirstLetDate", DataNodeType.Text, "When was this property first let by the applicant?");
            MigrationHelpers.CreateFieldIfMissing(otherProperties, "tbOtherPropertyPropertyValue", DataNodeType.Text, "Property value");
        }

        /// <summary>
        /// Buy-to-let Faf step: same two fields as the Dip version, added to every OtherProperty
        /// entry.
        /// </summary>
        [MigrationApplicableTo("8.9.0.0", FormType = FormType.Faf, IllustrationType = IllustrationType.BuyToLet)]
        public static void CreateNewPortfolioLandlordFieldsBtlFaf(XDocument dataModel)
        {
            var otherProperties = dataModel.XPathSelectElements("/form/data/OtherProperty_list/OtherProperty");
            MigrationHelpers.CreateFieldIfMissing(otherProperties, "dfFirstLetDate", DataNodeType.Text, "When was this property first let by the applicant?");
            MigrationHelpers.CreateFieldIfMissing(otherProperties, "tbOtherPropertyPropertyValue", DataNodeType.Text, "Property value");
        }

        /// <summary>
        /// Buy-to-let Faf step: adds the monthly rent fields to both Faf address blocks. It mirrors
        /// the residential step CreateResidenceMonthlyRentForFaf, including the Optional suffix.
        /// </summary>
        [MigrationApplicableTo("8.9.0.0", FormType = FormType.Faf, IllustrationType = IllustrationType.BuyToLet)]
        public static void AddExistingMortgageMonthlyRentToBtlFafConfig(XDocument dataModel)
        {
            var currentResidences = ((IEnumerable)dataModel.XPathEvaluate("/form/data/applicant_list/applicant/address_from_dip")).Cast<XElement>().ToList();
            foreach (var currentResidence in currentResidences)
            {
                MigrationHelpers.CreateFieldIfMissing(currentResidence, "tbExistingMortgageMonthlyRent", DataNodeType.Value, "Monthly Rent");
            }

            var currentResidenceOptional = ((IEnumerable)dataModel.XPathEvaluate("/form/data/applicant_list/applicant/current_address_optional")).Cast<XElement>().ToList();
            foreach (var currentResidence in currentResidenceOptional)
            {
                MigrationHelpers.CreateFieldIfMissing(currentResidence, "tbExistingMortgageMonthlyRentOptional", DataNodeType.Value, "Monthly Rent");
            }
        }

        /// <summary>
        /// Dip and Faf step: removes mgr_name from the arrears list and sets the displayText of the
        /// arrears question and of each arrears entry's fields.
        /// </summary>
        [MigrationApplicableTo("8.9.0.0", FormTypes = new[] { FormType.Dip, FormType.Faf })]
        public static void ChangesAfterChangingArrearsToWpf(XDocument dataModel)
        {
            // The [@mgr_name] filter passes on only lists that still carry the attribute.
            MigrationHelpers.RemoveAttribute(dataModel.XPathSelectElements("/form/data/Arrears_list[@mgr_name]"), "mgr_name");
            MigrationHelpers.CreateOrUpdateAttributes(dataModel.XPathSelectElements("/form/data/field[@name='yesNoBeenInArrears']"), "displayText", "Been in Arrears");
            MigrationHelpers.CreateOrUpdateAttributes(dataModel.XPathSelectElements("/form/data/Arrears_list/Arrears/field[@name='app1OrApp2CheckboxesWhoseArrears']"), "displayText", "Whose Arrears");
            MigrationHelpers.CreateOrUpdateAttributes(dataModel.XPathSelectElements("/form/data/Arrears_list/Arrears/field[@name='tbMonthlyPaymentArrears']"), "displayText", "Monthly Arrears Payment");
            MigrationHelpers.CreateOrUpdateAttributes(dataModel.XPathSelectElements("/form/data/Arrears_list/Arrears/field[@name='tbMaximumArrearsBalance']"), "displayText", "Maximum Arrears Balance");
            MigrationHelpers.CreateOrUpdateAttributes(dataModel.XPathSelectElements("/form/data/Arrears_list/Arrears/field[@name='dfDateArrearsCleared']"), "displayText", "Date Arrears Cleared");
            MigrationHelpers.CreateOrUpdateAttributes(dataModel.XPathSelectElements("/form/data/Arrears_list/Arrears/field[@name='tbArrearsDetails']"), "displayText", "Arrears Details");
        }

        /// <summary>
        /// Faf step: swaps the free-text lender name for a cmbLoanLender field, on loan entries
        /// with the pnlLoanDetails. prefix and on OtherProperty entries without it.
        /// </summary>
        [MigrationApplicableTo("8.9.0.0", FormType = FormType.Faf)]
        public static void RenameLoanLenderNameFafConfig(XDocument dataModel)
        {
            // The new field is created before the old one is removed, and no value is carried from
            // the old field into the new one.
            MigrationHelpers.CreateFieldIfMissing(dataModel.XPathSelectElements("/form/data/Loan_Details_list/Loan_Details"), "pnlLoanDetails.cmbLoanLender", DataNodeType.Text, "Loan Lender");
            // This removes the lender name field that the Faf loan migration filled from the loan.
            dataModel.XPathSelectElements("/form/data/Loan_Details_list/Loan_Details/field[@name='pnlLoanDetails.tbLoanLenderName']").Remove();
            MigrationHelpers.CreateFieldIfMissing(dataModel.XPathSelectElements("/form/data/OtherProperty_list/OtherProperty"), "cmbLoanLender", DataNodeType.Text, "Loan Lender");
            // This removes the tbLoanLenderName field that CreateEmptyOtherPropertyElement put in
            // every OtherProperty.
            dataModel.XPathSelectElements("/form/data/OtherProperty_list/OtherProperty/field[@name='tbLoanLenderName']").Remove();
        }

        /// <summary>
        /// KFI step: drops the dipProductType field and adds the two grpbxHowManyBtls questions
        /// under data.
        /// </summary>
        [MigrationApplicableTo("8.9.0.0", FormType = FormType.Kfi)]
        public static void UpdateKfiConfigAndAddPortfolioLandlordFields(XDocument dataModel)
        {
            var data = dataModel.XPathSelectElement("/form/data");
            // Only a direct child of data is looked up; XPathSelectElement returns null when it is
            // absent.
            var dipProductType = data.XPathSelectElement("field[@name='dipProductType']");
            if (dipProductType != null)
            {
                // Removing happens only when the field was found, so a document without it passes
                // through.
                dipProductType.Remove();
            }
            // The same two field names and display texts as the Dip and buy-to-let Faf steps.
            MigrationHelpers.CreateFieldIfMissing(data, "grpbxHowManyBtls.yesNoHasMortgagedBtls", DataNodeType.Value, "Do any of the applicants have buy-to-let mortgaged properties?");
            MigrationHelpers.CreateFieldIfMissing(data, "grpbxHowManyBtls.tbHowManyBtls", DataNodeType.Value, "How many buy-to-let mortgaged properties on completion of this loan?");
        }

        /// <summary>
        /// KFI step: adds the portfolio landlord field under data, matching the Dip and buy-to-let
        /// Faf steps.
        /// </summary>
        [MigrationApplicableTo("8.9.0.0", FormType = FormType.Kfi)]
        public static void AddYesNoPortfolioLandlordToKfiConfig(XDocument dataModel)
        {
            MigrationHelpers.CreateFieldIfMissing(dataModel.XPathSelectElement("/form/data"), "yesNoPortfolioLandlord", DataNodeType.Value, "Portfolio Landlord");
        }

        /// <summary>
        /// Dip step: adds a postcode field to every OtherProperty entry.
        /// </summary>
        [MigrationApplicableTo("8.9.0.0", FormType = FormType.Dip)]
        public static void CreateOtherPropertiesPostcodeDipConfig(XDocument dataModel)
        {
            MigrationHelpers.CreateFieldIfMissing(dataModel.XPathSelectElements("/form/data/OtherProperty_list/OtherProperty"), "tbOtherPropertyPostcode", DataNodeType.Text, "Postcode");
        }

        /// <summary>
        /// Buy-to-let Faf step: adds the same postcode field to every OtherProperty entry.
        /// </summary>
        [MigrationApplicableTo("8.9.0.0", FormType = FormType.Faf, IllustrationType = IllustrationType.BuyToLet)]
        public static void CreateOtherPropertiesPostcodeBtlFafConfig(XDocument dataModel)
        {
            MigrationHelpers.CreateFieldIfMissing(dataModel.XPathSelectElements("/form/data/OtherProperty_list/OtherProperty"), "tbOtherPropertyPostcode", DataNodeType.Text, "Postcode");
        }

        /// <summary>
        /// Buy-to-let Faf step: relabels the two reference fields from KFI wording to illustration
        /// wording.
        /// </summary>
        [MigrationApplicableTo("8.10.0.0", FormType = FormType.Faf, IllustrationType = IllustrationType.BuyToLet)]
        public static void KfiToIllustrationNameChangeBtlFaf(XDocument dataModel)
        {
            MigrationHelpers.CreateOrUpdateAttributes(dataModel.XPathSelectElements("/form/data/field[@name='kfiRef']"), "displayText", "Illustration Reference Number");
            MigrationHelpers.CreateOrUpdateAttributes(dataModel.XPathSelectElements("/form/data/field[@name='kfiRefUsed']"), "displayText", "Illustration Reference");
        }

        /// <summary>
        /// Residential Faf step: only kfiRef is relabelled here; this method does not touch
        /// kfiRefUsed.
        /// </summary>
        [MigrationApplicableTo("8.10.0.0", FormType = FormType.Faf, IllustrationType = IllustrationType.Residential)]
        public static void KfiToIllustrationNameChangeResiFaf(XDocument dataModel)
        {
            MigrationHelpers.CreateOrUpdateAttributes(dataModel.XPathSelectElements("/form/data/field[@name='kfiRef']"), "displayText", "Illustration Reference Number");
        }

        /// <summary>
        /// Dip and Faf step: ensures a CCJ_History_list with a CCJ_History entry and five detail
        /// fields under data, and writes xmlData.NullValue to the yesNoEverCCJ value.
        /// </summary>
        [MigrationApplicableTo("8.11.0.0", FormTypes = new[] { FormType.Dip, FormType.Faf })]
        public static void AddCcjElementsToDip(XDocument dataModel)
        {
            // The returned element, existing or new, becomes the parent of the history entry.
            var ccjHistories = MigrationHelpers.CreateElementIfMissing(dataModel.XPathSelectElement("/form/data"), "CCJ_History_list");
            // The returned CCJ_History element is where the five fields below are placed.
            var ccjHistory = MigrationHelpers.CreateElementIfMissing(ccjHistories, "CCJ_History");

            MigrationHelpers.CreateFieldIfMissing(ccjHistory, "pnlCCJDetails.app1OrApp2CheckboxesWhoseCCJ", DataNodeType.Text, "Whose CCJ");
            MigrationHelpers.CreateFieldIfMissing(ccjHistory, "pnlCCJDetails.tbCCJDetails", DataNodeType.Text, "CCJ Details");
            MigrationHelpers.CreateFieldIfMissing(ccjHistory, "pnlCCJDetails.dfDateOfClearance", DataNodeType.Text, "Date of Clearance");
            MigrationHelpers.CreateFieldIfMissing(ccjHistory, "pnlCCJDetails.tbAmountOfJudgement", DataNodeType.Text, "Amount of Judgement");
            MigrationHelpers.CreateFieldIfMissing(ccjHistory, "pnlCCJDetails.dfDateOfCCJ", DataNodeType.Text, "Date of CCJ");

            // The value attribute of yesNoEverCCJ is created or set to xmlData.NullValue through
            // CreateOrUpdateAttribute; the field is looked up as a direct child of data.
            MigrationHelpers.CreateOrUpdateAttribute(dataModel.XPathSelectElement("/form/data/field[@name = 'yesNoEverCCJ']"), "value", xmlData.NullValue);
        }

        /// <summary>
        /// Faf step: passes the CCJ question and every field in each CCJ_History entry to
        /// MigrationHelpers.NormaliseDisplayTextAttribute.
        /// </summary>
        [MigrationApplicableTo("8.11.0.0", FormType = FormType.Faf)]
        public static void RenameCcjDisplayTextAttributesToMatchDip(XDocument dataModel)
        {
            // The single-element overload receives the question field; XPathSelectElement returns
            // null when it is absent.
            MigrationHelpers.NormaliseDisplayTextAttribute(dataModel.XPathSelectElement("/form/data/field[@name = 'yesNoEverCCJ']"));
            MigrationHelpers.NormaliseDisplayTextAttribute(dataModel.XPathSelectElements("/form/data/CCJ_History_list/CCJ_History/field"));
        }

        /// <summary>
        /// Faf step: sets the displayText of the occupiers question wherever it occurs, replacing
        /// the text set in AdjustDisplayTextForDependants.
        /// </summary>
        [MigrationApplicableTo("8.11.0.0", FormType = FormType.Faf)]
        public static void AdjustDisplayTextForDependantsOccupiers(XDocument dataModel)
        {
            MigrationHelpers.CreateOrUpdateAttributes(dataModel.XPathSelectElements("//field[@name='yesNoAreThereAnyOccupiers']"), "displayText", "Does the applicant(s) have any dependants or occupiers?");
        }

        /// <summary>
        /// KFI and Faf step: adds a ValuerFee field to each Property, or once under data when there
        /// are no Property entries.
        /// </summary>
        [MigrationApplicableTo("8.12.0.0", FormTypes = new[] { FormType.Kfi, FormType.Faf })]
        public static void CreateNewValuerFee(XDocument dataModel)
        {
            // ToList fixes the set so the Any test and the helper see the same elements.
            var properties = dataModel.XPathSelectElements("/form/data/Property_list/Property").ToList();

            if (properties.Any())
            {
                MigrationHelpers.CreateFieldIfMissing(properties, "ValuerFee", DataNodeType.Text);
                // The early return keeps the data-level fallback from also running when properties
                // exist.
                return;
            }
       
            // Only reached with no Property entries, for example a form that keeps property fields
            // at the top level.
            var data = dataModel.XPathSelectElement("/form/data");
            MigrationHelpers.CreateFieldIfMissing(data, "ValuerFee", DataNodeType.Text);
        }

        /// <summary>
        /// Faf step: removes ynHomebuyerOrStructuralReport fields wherever they occur in the
        /// document.
        /// </summary>
        [MigrationApplicableTo("8.12.0.0", FormType = FormType.Faf)]
        public static void RemoveRedundantynHomebuyerOrStructuralReport(XDocument dataModel)
        {
            dataModel.XPathSelectElements("//field[@name='ynHomebuyerOrStructuralReport']").Remove();
        }
    }
}
