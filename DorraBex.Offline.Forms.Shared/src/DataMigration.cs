namespace DorraBex.Offline.Forms.Shared
{
    using System;
    using System.Xml;

    using DorraBex.Client.Utilities;
    using DorraBex.Shared.Utilities;

    /// <summary>
    /// Upgrades a saved form's XML in place. Paths starting "data/" are relative to dataNode, and
    /// the few starting "/data" or "//" are resolved from the document root, so dataNode is
    /// expected to be the document (or its root context) whose top element is "data". Each step
    /// checks for its old shape first, so running a migration on data that is already upgraded
    /// leaves it as it is.
    /// </summary>
    [Obsolete("Use DataModelMigrations instead")]
    public static class DataMigration
    {
        private static void RemoveDepositSourceNodes(XmlNode dataNode)
        {
            // Only top-level fields are removed. BTL data holds this field per property and uses
            // RemoveBtlDepositSourceNodes instead.
            var depositSources = dataNode.SelectNodes("data/field[@name='yesNoDepositSource']");
            foreach (XmlNode depositSource in depositSources)
            {
                depositSource.SelectSingleNode("parent::*").RemoveChild(depositSource);
            }
        }

        private static void RemoveBtlDepositSourceNodes(XmlNode dataNode)
        {
            var depositSources = dataNode.SelectNodes("data/Property_list/Property/field[@name='yesNoDepositSource']");
            foreach (XmlNode depositSource in depositSources)
            {
                depositSource.SelectSingleNode("parent::*").RemoveChild(depositSource);
            }
        }

        private static void RemoveBtlExtraProperties(XmlNode dataNode, int maxProperties)
        {
            // Data without a Property_list is left unchanged.
            XmlNode propertyList = dataNode.SelectSingleNode("data/Property_list");
            if (propertyList is null)
            {
                // No property
                return;
            }

            // Removes from the end so the indexes still to be visited do not shift. With
            // maxProperties 3 and five children, index 4 and then index 3 are removed, keeping the
            // first three. The count is of all child nodes of Property_list, not only Property
            // elements.
            for (int currentPropertyId = propertyList.ChildNodes.Count - 1; currentPropertyId >= maxProperties; currentPropertyId--)
            {
                propertyList.RemoveChild(propertyList.ChildNodes[currentPropertyId]);
            }
        }

        private static void MigrateJobTitleFields(XmlNode dataNode)
        {
            var jobTitleFields = dataNode.SelectNodes("data/applicant_list/applicant/field[@name='txtJobTitle' or @name='txtJobTitle2']");
            // Nothing is done unless at least one old job title field exists on some applicant.
            if (jobTitleFields.Count == 0)
            {
                return;
            }

            const int MaxApplicants = 2;
            for (int currentApplicantIndex = 0; currentApplicantIndex < MaxApplicants; currentApplicantIndex++)
            {
                // XPath positions are 1-based, so loop index 0 selects applicant[1]. Only the
                // first two applicants are migrated; fields on any later applicant stay in place.
                XmlNode currentApplicantNode = dataNode.SelectSingleNode(string.Format("data/applicant_list/applicant[{0}]", currentApplicantIndex + 1));
                if (currentApplicantNode is null)
                {
                    continue;
                }

                // Migrate 'txtJobTitle' and 'txtJobTitle2' fields
                for (int currentJobTitleIndex = 0; currentJobTitleIndex < MaxApplicants; currentJobTitleIndex++)
                {
                    // Index 0 looks for "txtJobTitle" and index 1 for "txtJobTitle2".
                    XmlNode oldJobTitleNode = currentApplicantNode.SelectSingleNode(string.Format("field[@name='txtJobTitle{0}']", currentJobTitleIndex == 0 ? string.Empty : "2"));
                    if (oldJobTitleNode is null)
                    {
                        continue;
                    }

                    // Remove the old node
                    oldJobTitleNode.ParentNode.RemoveChild(oldJobTitleNode);

                    // Add new node
                    XmlNode employmentNode = currentApplicantNode.SelectSingleNode(string.Format("employment_list/employment[{0}]", currentJobTitleIndex + 1));
                    if (employmentNode is not null)
                    {
                        // The removed node still holds its text, so its value can be read after it
                        // has been detached. txtJobTitle goes to employment[1] and txtJobTitle2 to
                        // employment[2] of the same applicant. If that employment entry does not
                        // exist, the old value is dropped.
                        FormUtils.CreateOrUpdateField("txtJobTitle", oldJobTitleNode.InnerText, employmentNode, false);
                    }
                }
            }
        }

        private static void MigrateGroundRentField(XmlNode dataNode)
        {
            var groundRentNode = dataNode.SelectSingleNode("data/field[@name='tbPropertyGroundRentPerAnnum']");
            if (groundRentNode is not null)
            {
                // The new field is written before the old one is removed, so the value is read
                // from a node that is still attached.
                FormUtils.CreateOrUpdateField("txtAnnualGroundRent", groundRentNode.InnerText, dataNode.SelectSingleNode("data"), false);
                groundRentNode.ParentNode.RemoveChild(groundRentNode);
            }
        }

        private static void MigrateBtlGroundRentField(XmlNode dataNode)
        {
            var propertyNodes = dataNode.SelectNodes("data/Property_list/Property");
            foreach (XmlNode propertyNode in propertyNodes)
            {
                var groundRentNode = propertyNode.SelectSingleNode("field[@name='tbPropertyGroundRentPerAnnum']");
                if (groundRentNode is not null)
                {
                    // The new field is written into the same property that held the old one.
                    FormUtils.CreateOrUpdateField("txtAnnualGroundRent", groundRentNode.InnerText, propertyNode, false);
                    groundRentNode.ParentNode.RemoveChild(groundRentNode);
                }
            }
        }

        private static void MigrateBtlOutstandingMortgageBalance(XmlNode dataNode)
        {
            var propertyNodes = dataNode.SelectNodes("data/Property_list/Property");
            foreach (XmlNode propertyNode in propertyNodes)
            {
                var mortgageBalanceNode = propertyNode.SelectSingleNode("field[@name='pnlPropRemortgageDetails.tbOutstandingMortgageBalance']");
                if (mortgageBalanceNode is not null)
                {
                    // The prefixed panel name is flattened into a plain field on the same
                    // property.
                    FormUtils.CreateOrUpdateField("tbOutstandingMortgageBalance", mortgageBalanceNode.InnerText, propertyNode, false);
                    mortgageBalanceNode.ParentNode.RemoveChild(mortgageBalanceNode);
                }
            }
        }

        private static void RemoveLegacyDependantsNodes(XmlNode dataNode)
        {
            // The whole pass is skipped unless at least one applicant has the old dependants
            // field.
            if (dataNode.SelectSingleNode("data/applicant_list/applicant/field[@name='tbNumDependantsApp2']") != null)
            {

                var app = dataNode.SelectNodes("data/applicant_list/applicant");

                foreach (XmlNode node in app)
                {
                    XmlNode item = node.SelectSingleNode("field[@name='tbNumDependantsApp2']");

                    if (item != null)
                    {
                        // The dependants count is copied only when this applicant already has a
                        // value attribute on cmbNumberOfOccupiers.
                        XmlNode occupiersValue = node.SelectSingleNode("field[@name='cmbNumberOfOccupiers']/@value");

                        if (occupiersValue != null)
                        {
                            occupiersValue.InnerText = item.InnerText;
                        }
                    }
                }

                // Queried again after copying, so every old field is removed, including those
                // whose applicant had no occupier field to copy into.
                var oldDependents = dataNode.SelectNodes("data/applicant_list/applicant/field[@name='tbNumDependantsApp2']");

                foreach (XmlNode node in oldDependents)
                {
                    node.SelectSingleNode("parent::*").RemoveChild(node);
                }
            }
        }

        private static void RemoveLegacyInvestmentElements(XmlNode dataNode)
        {
            // Migrate sale_of_property value to "5" (Other)
            var cmbOtherSaleOfProperty = dataNode.SelectSingleNode("/data/field[@name='cmbOtherSaleOfProperty' and @in_scope='1']/@value");
            if (cmbOtherSaleOfProperty is not null
                && cmbOtherSaleOfProperty.InnerText == "2")
            {
                var repaymentVehicleType = dataNode.SelectSingleNode("data/RepaymentVehicle_List/RepaymentVehicle[1]/field[@name='cboRepaymentVehicleType']/@value");
                if (repaymentVehicleType != null)
                {
                    repaymentVehicleType.InnerText = "5";
                }
            }

            // Removed nodes - choose control.
            var repaymentVehicle1 = dataNode.SelectSingleNode("/data/field[@name='tbRepaymentVehicle1']");
            // tbRepaymentVehicle1 is the marker for the old layout. If it is absent, none of the
            // fields below are deleted, even if some of them exist.
            if (repaymentVehicle1 is null)
            {
                return;
            }

            DeleteLegacyNode("tbRepaymentVehicle1", dataNode);
            DeleteLegacyNode("tbInvestmentProvider1", dataNode);
            DeleteLegacyNode("tbInvestmentNames1", dataNode);
            DeleteLegacyNode("tbInvestmentPremium1", dataNode);
            DeleteLegacyNode("tbInvestmentSum1", dataNode);
            DeleteLegacyNode("dfInvestmentDateStarted1", dataNode);
            DeleteLegacyNode("dfInvestmentMaturityDate1", dataNode);
            DeleteLegacyNode("tbRepaymentVehicle2", dataNode);
            DeleteLegacyNode("tbInvestmentProvider2", dataNode);
            DeleteLegacyNode("tbInvestmentNames2", dataNode);
            DeleteLegacyNode("tbInvestmentPremium2", dataNode);
            DeleteLegacyNode("tbInvestmentSum2", dataNode);
            DeleteLegacyNode("dfInvestmentDateStarted2", dataNode);
            DeleteLegacyNode("dfInvestmentMaturityDate2", dataNode);
            DeleteLegacyNode("tbRepaymentVehicle3", dataNode);
            DeleteLegacyNode("tbInvestmentProvider3", dataNode);
            DeleteLegacyNode("tbInvestmentNames3", dataNode);
            DeleteLegacyNode("tbInvestmentPremium3", dataNode);
            DeleteLegacyNode("tbInvestmentSum3", dataNode);
            DeleteLegacyNode("dfInvestmentDateStarted3", dataNode);
            DeleteLegacyNode("dfInvestmentMaturityDate3", dataNode);
            DeleteLegacyNode("cmbOtherSaleOfProperty", dataNode);

            // Removed nodes - text control.
            DeleteLegacyNode("tbInvestmentExtra", dataNode);
        }

        private static void RemoveBtlLegacyInvestmentElements(XmlNode dataNode)
        {
            // Migrate cmbOtherSaleOfProperty in all properties
            var otherSaleOfProperty = dataNode.SelectSingleNode("//field[@name='cmbOtherSaleOfProperty' and @in_scope='1' and @value='2']");
            if (otherSaleOfProperty != null)
            {
                var propertyNodes = dataNode.SelectNodes("/data/Property_list/Property");
                if (propertyNodes is not null)
                {
                    foreach (XmlNode propNode in propertyNodes)
                    {
                        // Each property is checked on its own, and only properties with their own
                        // in-scope "2" get vehicle type "5".
                        otherSaleOfProperty = propNode.SelectSingleNode("field[@name='cmbOtherSaleOfProperty' and @in_scope='1' and @value='2']");
                        if (otherSaleOfProperty != null)
                        {
                            var repaymentVehicleType = propNode.SelectSingleNode("RepaymentVehicle_List/RepaymentVehicle[1]/field[@name='cboRepaymentVehicleType']/@value");
                            if (repaymentVehicleType != null)
                            {
                                repaymentVehicleType.InnerText = "5";
                            }
                        }
                    }
                }
            }

            // Removed nodes - choose control.
            var repaymentVehicle1 = dataNode.SelectSingleNode("//field[@name='tbRepaymentVehicle1']");
            // Searched anywhere in the document as the old-layout marker. The deletions below then
            // remove each field at every depth, at top level and inside each property.
            if (repaymentVehicle1 is null)
            {
                return;
            }

            DeleteAllLegacyNodes("tbRepaymentVehicle1", dataNode);
            DeleteAllLegacyNodes("tbInvestmentProvider1", dataNode);
            DeleteAllLegacyNodes("tbInvestmentNames1", dataNode);
            DeleteAllLegacyNodes("tbInvestmentPremium1", dataNode);
            DeleteAllLegacyNodes("tbInvestmentSum1", dataNode);
            DeleteAllLegacyNodes("dfInvestmentDateStarted1", dataNode);
            DeleteAllLegacyNodes("dfInvestmentMaturityDate1", dataNode);
            DeleteAllLegacyNodes("tbRepaymentVehicle2", dataNode);
            DeleteAllLegacyNodes("tbInvestmentProvider2", dataNode);
            DeleteAllLegacyNodes("tbInvestmentNames2", dataNode);
            DeleteAllLegacyNodes("tbInvestmentPremium2", dataNode);
            DeleteAllLegacyNodes("tbInvestmentSum2", dataNode);
            DeleteAllLegacyNodes("dfInvestmentDateStarted2", dataNode);
            DeleteAllLegacyNodes("dfInvestmentMaturityDate2", dataNode);
            DeleteAllLegacyNodes("tbRepaymentVehicle3", dataNode);
            DeleteAllLegacyNodes("tbInvestmentProvider3", dataNode);
            DeleteAllLegacyNodes("tbInvestmentNames3", dataNode);
            DeleteAllLegacyNodes("tbInvestmentPremium3", dataNode);
            DeleteAllLegacyNodes("tbInvestmentSum3", dataNode);
            DeleteAllLegacyNodes("dfInvestmentDateStarted3", dataNode);
            DeleteAllLegacyNodes("dfInvestmentMaturityDate3", dataNode);
            DeleteAllLegacyNodes("cmbOtherSaleOfProperty", dataNode);

            // Removed nodes - text control.
            DeleteAllLegacyNodes("tbInvestmentExtra", dataNode);
        }

        private static void DeleteLegacyNode(string fieldName, XmlNode dataNode)
        {
            // The field name is placed inside single quotes in the XPath, so a name containing an
            // apostrophe would not form a valid expression. Only a top-level field is removed, and
            // only the first match.
            var node = dataNode.SelectSingleNode(string.Format("data/field[@name='{0}']", fieldName));
            if (node is not null)
            {
                node.SelectSingleNode("parent::*").RemoveChild(node);
            }
        }

        private static void DeleteAllLegacyNodes(string fieldName, XmlNode dataNode)
        {
            // Matches at any depth, so a field under every property is removed, not just at top
            // level.
            var nodes = dataNode.SelectNodes(string.Format("//field[@name='{0}']", fieldName));
            foreach (XmlNode node in nodes)
            {
                node.SelectSingleNode("parent::*").RemoveChild(node);
            }
        }

        private static void UpdateNodeValueAttribute(string fieldName, string value, XmlNode dataNode)
        {
            var node = dataNode.SelectSingleNode(string.Format("data/field[@name='{0}']", fieldName));
            // Only an existing value attribute is changed; one is never created.
            if (node != null && node.Attributes["value"] != null)
            {
                node.Attributes["value"].Value = value;
            }
        }

        private static void SetDataNodeScope(string fieldName, bool inScope, XmlNode dataNode)
        {
            var node = dataNode.SelectSingleNode(string.Format("data/field[@name='{0}']", fieldName));
            if (node != null)
            {
                XmlUtils.SetNodeScope(node, inScope);
            }
        }

        private static void RemoveErrorNodes(string fieldName, XmlNode dataNode)
        {
            var node = dataNode.SelectSingleNode(string.Format("data/field[@name='{0}']", fieldName));
            if (node != null)
            {
                var errorsNode = node.SelectSingleNode("errors");
                if (errorsNode != null)
                {
                    node.RemoveChild(errorsNode);
                }
            }
        }

        private static void RemoveLegacyOutgoingsNodes(XmlNode dataNode)
        {
            // Legacy loan fields
            RemoveLegacyLoanFields(dataNode);

            // tbOutgoingsMaintenanceApp1
            var legacyDataNode = dataNode.SelectSingleNode("data/field[@name='tbOutgoingsMaintenanceApp1']");
            if (legacyDataNode is not null)
            {
                legacyDataNode.SelectSingleNode("parent::*").RemoveChild(legacyDataNode);
            }

            // tbOutgoingsBillsApp1
            legacyDataNode = dataNode.SelectSingleNode("data/field[@name='tbOutgoingsBillsApp1']");
            if (legacyDataNode is not null)
            {
                legacyDataNode.SelectSingleNode("parent::*").RemoveChild(legacyDataNode);
            }

            // tbOutgoingsEssentialsApp1
            legacyDataNode = dataNode.SelectSingleNode("data/field[@name='tbOutgoingsEssentialsApp1']");
            if (legacyDataNode is not null)
            {
                legacyDataNode.SelectSingleNode("parent::*").RemoveChild(legacyDataNode);
            }

            // Applicant 2
            // tbOutgoingsMaintenanceApp2
            legacyDataNode = dataNode.SelectSingleNode("data/field[@name='tbOutgoingsMaintenanceApp2']");
            if (legacyDataNode is not null)
            {
                legacyDataNode.SelectSingleNode("parent::*").RemoveChild(legacyDataNode);
            }

            // tbOutgoingsBillsApp2
            legacyDataNode = dataNode.SelectSingleNode("data/field[@name='tbOutgoingsBillsApp2']");
            if (legacyDataNode is not null)
            {
                legacyDataNode.SelectSingleNode("parent::*").RemoveChild(legacyDataNode);
            }

            // tbOutgoingsEssentialsApp2
            legacyDataNode = dataNode.SelectSingleNode("data/field[@name='tbOutgoingsEssentialsApp2']");
            if (legacyDataNode is not null)
            {
                legacyDataNode.SelectSingleNode("parent::*").RemoveChild(legacyDataNode);
            }
        }

        private static void RemoveLegacyLoanFields(XmlNode dataNode)
        {
            // Both loan fields are removed from every Loan_Details entry.
            var loanRef = dataNode.SelectNodes("data/Loan_Details_list/Loan_Details/field[@name='pnlLoanDetails.tbLoanRefNumber']");
            foreach (XmlNode nodeItem in loanRef)
            {
                nodeItem.SelectSingleNode("parent::*").RemoveChild(nodeItem);
            }

            // Remove yesNoLoanSecuredHome
            var yesNoLoanSecuredHome = dataNode.SelectNodes("data/Loan_Details_list/Loan_Details/field[@name='pnlLoanDetails.ynLoanSecuredAgainstHome']");
            foreach (XmlNode item in yesNoLoanSecuredHome)
            {
                // Destroy object.
                item.SelectSingleNode("parent::*").RemoveChild(item);
            }
        }

        private static void InsertResiAffordabilitySvrIncrease(XmlNode dataNode)
        {
            // An existing value is kept. Only data lacking the field gets "0", so older data keeps
            // its affordability result unchanged.
            if (dataNode.SelectSingleNode("data/field[@name='percentIncreaseSVR']") == null)
            {
                // Default it to 0 - only way to keep this on affordability version for backwards compatibility.
                FormUtils.CreateOrUpdateField("percentIncreaseSVR", "0", dataNode.SelectSingleNode("data"), false);
            }
        }

        private static void RemoveLegacyFees(XmlNode dataNode)
        {
            // Removes only top-level fee fields, and only the first match of each name.
            DeleteLegacyNode("grpPaymentMethod.txtSupplementaryValFee", dataNode);
            DeleteLegacyNode("grpPaymentMethod.paymentMethod_supplementaryValFee", dataNode);
        }

        private static void RemoveNonAdvisedNatureOfAdvice(XmlNode dataNode)
        {
            // Set the nature of advice to null if a) it is populated with the value "Non advised" (2)
            var cboNatureOfAdvice = dataNode.SelectSingleNode("data/field[@name='cboNatureOfAdvice']/@value");
            if (cboNatureOfAdvice != null
                && cboNatureOfAdvice.Value == "2")
            {
                // Only the value "2" is cleared to the null marker, so the adviser must choose the
                // nature of advice again; other answers are kept.
                cboNatureOfAdvice.Value = xmlData.NullValue;
            }
        }

        private static void RemoveLegacyLoanSourceOfDeposit(XmlNode dataNode)
        {
            // Remove legacy cmbSourceOfDeposit value 10. cmbSourceOfDeposit caused problems with save and continue with the Loan Details Amendment journey.
            var sourceOfDepositValueLegacy = dataNode.SelectNodes("data//field[@name='cmbSourceOfDeposit'][@value='10']");
            foreach (XmlNode item in sourceOfDepositValueLegacy)
            {
                // Destroy object.
                item.SelectSingleNode("parent::*").RemoveChild(item);
            }
        }

        private static void MigrateLegacyDirectDebitQuestions(XmlNode dataNode)
        {
            // yesNoPayByDirectDebit in scope
            SetDataNodeScope("yesNoPayByDirectDebit", true, dataNode);
            // Both direct debit answers are forced to "1" and their errors removed, so stale
            // validation messages from the old answer are not shown.
            UpdateNodeValueAttribute("yesNoPayByDirectDebit", "1", dataNode);
            RemoveErrorNodes("yesNoPayByDirectDebit", dataNode);

            // yesNoOnlineDirectDebit in scope
            SetDataNodeScope("yesNoOnlineDirectDebit", true, dataNode);
            UpdateNodeValueAttribute("yesNoOnlineDirectDebit", "1", dataNode);
            RemoveErrorNodes("yesNoOnlineDirectDebit", dataNode);

            // Account details pnlAccountDetails
            SetDataNodeScope("pnlAccountDetails.tbDDAccountHolder", true, dataNode);
            SetDataNodeScope("pnlAccountDetails.tbDDAccountNumber", true, dataNode);
            SetDataNodeScope("pnlAccountDetails.scDDSortCode", true, dataNode);

            // DD Confirmed Details Fields
            SetDataNodeScope("tbDDConfirmedDetails", true, dataNode);
            SetDataNodeScope("tbDDCAccCode", true, dataNode);
            SetDataNodeScope("tbDDCInstitution", true, dataNode);
            SetDataNodeScope("tbDDCBranch", true, dataNode);
            SetDataNodeScope("tbDDCBankAddress1", true, dataNode);
            SetDataNodeScope("tbDDCBankAddress2", true, dataNode);
            SetDataNodeScope("tbDDCBankAddress3", true, dataNode);
            SetDataNodeScope("tbDDCBankAddress4", true, dataNode);
            SetDataNodeScope("tbDDCBankAddress5", true, dataNode);
            SetDataNodeScope("tbDDCBankAddress6", true, dataNode);
            SetDataNodeScope("tbDDCBankAddress7", true, dataNode);
        }

        private static void RemoveDeclarationAgreement(XmlNode dataNode)
        {
            var modifiedInNode = dataNode.SelectSingleNode("data/form_properties/field[@name = 'modifiedInVersion']/@value");
            // A non-empty modifiedInVersion marks data saved by a build that stamps its version,
            // so only unstamped data has its yesNoAgree answer cleared and must be agreed again.
            if (!xmlData.IsNullOrEmpty(modifiedInNode.Value))
            {
                return;
            }

            var agreeNode = dataNode.SelectSingleNode("data/field[@name='yesNoAgree']/@value");
            if (agreeNode != null)
            {
                agreeNode.Value = xmlData.NullValue;
            }
        }

        private static void RemoveAdditionalBorrowingForPipelineCase(XmlNode dataNode)
        {
            // Same gate as RemoveDeclarationAgreement: only data with an empty modifiedInVersion
            // is changed.
            if (!xmlData.IsNullOrEmpty(dataNode.SelectSingleNode("data/form_properties/field[@name = 'modifiedInVersion']/@value").Value))
            {
                return;
            }

            var additionalBorrowingList = dataNode.SelectNodes("//AdditionalBorrowing");
            if (additionalBorrowingList is null)
            {
                return;
            }

            foreach (XmlNode additionalBorrowing in additionalBorrowingList)
            {
                var list = additionalBorrowing.SelectNodes("Purpose");
                // Walks backwards so removals do not shift the indexes still to be visited. Every
                // Purpose after the first is removed, and the first is kept with its purpose and
                // amount reset. For example, three Purposes become one empty Purpose.
                for (int index = list.Count - 1; index >= 0; index--)
                {
                    var purpose = list[index];
                    if (index > 0)
                    {
                        additionalBorrowing.RemoveChild(purpose);
                    }
                    else
                    {
                        purpose.SelectSingleNode("field[@name='cmbPurposeOfBorrowing']/@value").Value = xmlData.NullValue;
                        purpose.SelectSingleNode("field[@name='txtAdditionalPortionAmount']/@value").Value = xmlData.NullValue;
                    }
                }
            }
        }

        private static void AddMissingModifiedInVersionField(XmlNode dataNode)
        {
            var modifiedInNode = dataNode.SelectSingleNode("data/form_properties/field[@name = 'modifiedInVersion']/@value");
            // Only missing data is changed. An existing modifiedInVersion value, empty or not, is
            // left as it is, so the gates above still see it.
            if (modifiedInNode != null)
            {
                return;
            }

            // Create a form_properites node and field
            var formPropertiesNode = XmlUtils.CreateOrUpdateNode(dataNode.SelectSingleNode("data"), "form_properties", string.Empty);
            FormUtils.CreateOrUpdateField("modifiedInVersion", xmlData.NullValue, formPropertiesNode, true);
        }

        private static void AddMissingPlatformField(XmlNode dataNode)
        {
            var platformNode = dataNode.SelectSingleNode("data/form_properties/field[@name='platform']/@value");
            // Existing platform values are kept. Only a missing field is added, with the null
            // marker.
            if (platformNode != null)
            {
                return;
            }

            // Insert the platform field
            var formPropertiesNode = XmlUtils.CreateOrUpdateNode(dataNode.SelectSingleNode("data"), "form_properties", string.Empty);
            FormUtils.CreateOrUpdateField("platform", xmlData.NullValue, formPropertiesNode, true);
        }

        private static void DescopeBankruptcies(XmlNode dataNode)
        {
            // Flag off bankruptcies being in scope. Based on the assumption
            // that onward journeys never wanted to allow this information
            // to be updated.
            var bankruptcyQuestion = dataNode.SelectSingleNode("data/field[@name='yesNoBeenBankrupt']/@value");
            if (bankruptcyQuestion != null)
            {
                // Forces the answer to "2" so that DescopeBankruptciesList, called next, always
                // finds "2" and takes the Bankruptcy_list out of scope whenever the question
                // exists.
                bankruptcyQuestion.InnerText = "2";
                RemoveErrorNodes("yesNoBeenBankrupt", dataNode);
            }

            DescopeBankruptciesList(dataNode);
        }

        private static void DescopeBankruptciesList(XmlNode dataNode)
        {
            var bankruptcyQuestion = dataNode.SelectSingleNode("data/field[@name='yesNoBeenBankrupt']/@value");
            if (bankruptcyQuestion != null
                && bankruptcyQuestion.InnerText == "2")
            {
                var bankruptciesList = dataNode.SelectSingleNode("data/Bankruptcy_list");
                if (bankruptciesList != null)
                {
                    XmlUtils.SetNodeScope(bankruptciesList, false);
                }
            }
        }

        /// <summary>
        /// Migration for quotes. It does not need a version check because it clears no answers
        /// based on modifiedInVersion.
        /// </summary>
        public static class Kfi
        {
            [Obsolete("Use DataModelMigrations instead")]
            public static void Migrate(XmlNode dataNode)
            {
                DataMigration.RemoveLegacyFees(dataNode);
                DataMigration.RemoveNonAdvisedNatureOfAdvice(dataNode);
                DataMigration.AddMissingModifiedInVersionField(dataNode);
            }
        }

        public static class ResiDip
        {
            [Obsolete("Use DataModelMigrations instead")]
            public static void Migrate(XmlNode dataNode)
            {
                DataMigration.RemoveLegacyLoanSourceOfDeposit(dataNode);
                DataMigration.AddMissingModifiedInVersionField(dataNode);
                DataMigration.AddMissingPlatformField(dataNode);
                // Must run after AddMissingModifiedInVersionField. That call guarantees the
                // modifiedInVersion node exists, and RemoveDeclarationAgreement reads its Value
                // without a null check.
                DataMigration.RemoveDeclarationAgreement(dataNode);
                DataMigration.RemoveAdditionalBorrowingForPipelineCase(dataNode);
                DataMigration.DescopeBankruptcies(dataNode);
            }
        }

        public static class BtlDip
        {
            [Obsolete("Use DataModelMigrations instead")]
            public static void Migrate(XmlNode dataNode, int maxProperties)
            {
                // Properties beyond the cap are removed first, so the later steps never touch
                // them.
                DataMigration.RemoveBtlExtraProperties(dataNode, maxProperties);
                DataMigration.AddMissingModifiedInVersionField(dataNode);
                DataMigration.AddMissingPlatformField(dataNode);
                DataMigration.RemoveDeclarationAgreement(dataNode);
                DataMigration.RemoveAdditionalBorrowingForPipelineCase(dataNode);
                DataMigration.DescopeBankruptcies(dataNode);
            }
        }

        public static class ResiFaf
        {
            [Obsolete("Use DataModelMigrations instead")]
            public static void Migrate(XmlNode dataNode)
            {
                // The order matters where steps share fields: modifiedInVersion is added at line
                // 598, before RemoveAdditionalBorrowingForPipelineCase reads it.
                DataMigration.RemoveLegacyOutgoingsNodes(dataNode);
                DataMigration.RemoveLegacyInvestmentElements(dataNode);
                DataMigration.RemoveLegacyDependantsNodes(dataNode);
                DataMigration.RemoveDepositSourceNodes(dataNode);
                DataMigration.MigrateJobTitleFields(dataNode);
                DataMigration.MigrateGroundRentField(dataNode);
                DataMigration.InsertResiAffordabilitySvrIncrease(dataNode);
                DataMigration.RemoveNonAdvisedNatureOfAdvice(dataNode);
                DataMigration.RemoveLegacyLoanSourceOfDeposit(dataNode);
                DataMigration.MigrateLegacyDirectDebitQuestions(dataNode);
                DataMigration.AddMissingModifiedInVersionField(dataNode);
                DataMigration.AddMissingPlatformField(dataNode);
                // Runs after AddMissingModifiedInVersionField for the same reason: the
                // modifiedInVersion value is read without a null check.
                DataMigration.RemoveAdditionalBorrowingForPipelineCase(dataNode);
                // Unlike the decision in principle journeys, this does not change the bankruptcy
                // answer. It only descopes the list when the answer is already "2".
                DataMigration.DescopeBankruptciesList(dataNode);
            }
        }

        public static class BtlFaf
        {
            [Obsolete("Use DataModelMigrations instead")]
            public static void Migrate(XmlNode dataNode, int maxProperties)
            {
                DataMigration.RemoveLegacyLoanFields(dataNode);
                DataMigration.RemoveBtlLegacyInvestmentElements(dataNode);
                DataMigration.RemoveLegacyDependantsNodes(dataNode);
                DataMigration.RemoveBtlDepositSourceNodes(dataNode);
                // Runs after the per-property deletions but before the per-property ground rent
                // and mortgage balance moves, so those moves only visit the properties that are
                // kept.
                DataMigration.RemoveBtlExtraProperties(dataNode, maxProperties);
                DataMigration.MigrateJobTitleFields(dataNode);
                DataMigration.MigrateBtlGroundRentField(dataNode);
                DataMigration.MigrateBtlOutstandingMortgageBalance(dataNode);
                DataMigration.AddMissingModifiedInVersionField(dataNode);
                DataMigration.AddMissingPlatformField(dataNode);
                // Runs after AddMissingModifiedInVersionField for the same reason: the
                // modifiedInVersion value is read without a null check.
                DataMigration.RemoveAdditionalBorrowingForPipelineCase(dataNode);
                // Unlike the decision in principle journeys, this does not change the bankruptcy
                // answer. It only descopes the list when the answer is already "2".
                DataMigration.DescopeBankruptciesList(dataNode);
            }
        }
    }
}
