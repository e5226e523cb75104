/*
 * Keeps the mortgage application form's validation scope, tab visibility and tab labels in step
 * with the answers held in the XML data and view models. Most methods read answers such as joint
 * or sole, buy-to-let, move-in dates and mortgage type, then mark the matching XML nodes or
 * controls in or out of scope through the validation manager, so only relevant fields are
 * validated. Event handlers for tab clicks, copy buttons and the joint/sole toggle call these
 * helpers and then refresh validation results. Several handlers do nothing until the form is
 * loaded (m_loaded), so start-up population does not trigger prompts or rescoping. FixXmlDefects
 * ends by calling formDataChange on the root node, so it should run after any scope changes it
 * depends on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DorraBex.Client.Utilities;
using DorraBex.DataModel;
using DorraBex.Forms.Controls;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Offline.Storage;
using DorraBex.Offline.XmlManager;
using DorraBex.Shared.Utilities;
using DorraBex.ViewModels.Extensions;
using DorraBex.ViewModels;
using DorraBex.Offline.Forms.TabControlLib;
namespace DorraBex.Offline.Forms.AIP
{
  public partial class AIPForm : Form, INROForm, INextButton, IPreviousButton, IDisplayCloseMessage, IFormSavable
  {
    #region Private Methods
    /// <summary>
    /// Rebuilds in-scope attributes that the XML may hold wrongly, such as the second applicant,
    /// previous addresses, the RTB discount and primary residence flags, then asks the validation
    /// manager to recalculate the whole form.
    /// </summary>
    private void FixXmlDefects()
    {
      XmlNode secondApp = aipMgr.getNode("applicant_list/applicant[2]");
      // The second applicant node is in scope only for a joint application, so a sole application
      // shows no errors for applicant 2.
      validationManager.ObsoleteSetInScopeAttribute(secondApp, _dataModel.Applicants.IsJoint);
      // Work out whether the previous addresses are in scope and fix the scope attribute accordingly: if the scope attribute is wrong, you don't see
      // any validation errors.
      DateTime currentAddrMoveDate1 = aipMgr.getNodeDateTime("applicant_list/applicant[{0}]/current_address/field[@name='dfDateMoved2']", 1);
      // Both applicants use the same field path; the {0} placeholder is filled with the
      // applicant's 1-based position.
      DateTime currentAddrMoveDate2 = aipMgr.getNodeDateTime("applicant_list/applicant[{0}]/current_address/field[@name='dfDateMoved2']", 2);

      // The occupancy period in years comes from a system parameter, with separate values for
      // buy-to-let and residential applications.
      int occupancyPeriod = ReferenceDataManager.ObsoleteGetSystemParameterAsInt(IsBuyToLet?"BTL_OCCUPANCY_PERIOD":"RESI_OCCUPANCY_PERIOD");

      // Example: with an occupancy period of 3, the threshold is today minus 3 years; an applicant
      // who moved in more recently than that must give previous addresses.
      DateTime movedInMinimumP1 = DateTime.Now.AddYears(0 - occupancyPeriod);
      // A missing move date reads as DateTime.MinValue and never requires previous addresses.
      bool PreviousAddressesNeededPrimary = currentAddrMoveDate1 != DateTime.MinValue && currentAddrMoveDate1 > movedInMinimumP1;
      // The second applicant's previous addresses can only be needed on a joint application,
      // whatever date is stored.
      bool PreviousAddressesNeededSecondy = _dataModel.Applicants.IsJoint && (currentAddrMoveDate2 != DateTime.MinValue && currentAddrMoveDate2 > movedInMinimumP1);

      SetPreviousAddressListScope(aipMgr.getNode(String.Format("applicant_list/applicant[{0}]/PrevAdd2_list", 1)), PreviousAddressesNeededPrimary);
      SetPreviousAddressListScope(aipMgr.getNode(String.Format("applicant_list/applicant[{0}]/PrevAdd2_list", 2)), PreviousAddressesNeededSecondy);

      // Property and existing buy-to-let counts are refreshed before the recalculation at the end,
      // so scope changes they cause are included.
      UpdatePropertyCount();
      UpdateExistingBtlCount();

      // Reads the purpose of loan from the item shown in the combo box, not from the XML.
      displayData purposeOfLoanSelected = tabMortgageUserControl.mortgageRequired.cmbPurposeOfLoanControl.Items[tabMortgageUserControl.mortgageRequired.cmbPurposeOfLoanControl.SelectedIndex] as displayData;
      // The RTB discount field and its label are in scope only when the purpose value text is "3"
      // and the application is not buy-to-let.
      validationManager.ObsoleteSetFieldScope(tabMortgageUserControl.txtRTBDiscount, purposeOfLoanSelected.ValueText == "3" && !IsBuyToLet);
      tabMortgageUserControl.lblRTBDiscount.Visible = purposeOfLoanSelected.ValueText == "3" && !IsBuyToLet;

      // Buy-to-let properties never ask about primary residence, so that field is taken out of
      // scope on every property node.
      if (IsBuyToLet)
      {
        XmlNode foundNodes = aipMgr.getNode("Property_list");
        if (foundNodes != null)
        {
          XmlNodeList nodeList = foundNodes.SelectNodes("Property/field[@name='ynPrimaryResidence']");
          foreach (XmlNode node in nodeList)
          {
            validationManager.ObsoleteSetInScopeAttribute(node, false);
          }

        }

      }
      //Causes calculations to be redone etc.
      validationManager.formDataChange(aipMgr.getNode("."));

    }

    /// <summary>
    /// Sets the scope of the previous-address list node and of each address field in every PrevAdd
    /// entry, so list-level and field-level validation agree.
    /// </summary>
    private void SetPreviousAddressListScope(XmlNode prevAddList, bool inScope)
    {
        validationManager.ObsoleteSetInScopeAttribute(prevAddList, inScope);
        foreach (XmlNode current in prevAddList.SelectNodes("PrevAdd"))
        {
            validationManager.ObsoleteSetInScopeAttribute(current.SelectSingleNode("field[@name='tbHouseNamePrev2']"), inScope);
            validationManager.ObsoleteSetInScopeAttribute(current.SelectSingleNode("field[@name='tbFlatFloorNumberPrev2']"), inScope);
            validationManager.ObsoleteSetInScopeAttribute(current.SelectSingleNode("field[@name='tbHouseNumberPrev2']"), inScope);
            validationManager.ObsoleteSetInScopeAttribute(current.SelectSingleNode("field[@name='tbStreetPrev2']"), inScope);
            validationManager.ObsoleteSetInScopeAttribute(current.SelectSingleNode("field[@name='tbDistrictPrev2']"), inScope);
            validationManager.ObsoleteSetInScopeAttribute(current.SelectSingleNode("field[@name='tbTownPrev2']"), inScope);
            validationManager.ObsoleteSetInScopeAttribute(current.SelectSingleNode("field[@name='tbCountyPrev2']"), inScope);
            validationManager.ObsoleteSetInScopeAttribute(current.SelectSingleNode("field[@name='postcodePrev2']"), inScope);
            validationManager.ObsoleteSetInScopeAttribute(current.SelectSingleNode("field[@name='dfDateMovedPrev2']"), inScope);
        }
    }

    /// <summary>
    /// Applies buy-to-let scoping: the existing buy-to-let question and tab are shown only for
    /// buy-to-let, and the joint and loan-type questions only for residential.
    /// </summary>
    private void FixBtlScope()
    {
      // Do scoping and validation rules for Buy-to-let.

      validationManager.ObsoleteSetFieldScope(tabExistingBtlUserControl.yesNoExistingBtls, IsBuyToLet);
      tabExistingBtlUserControl.lblExistingBtls.Visible = IsBuyToLet;
      // The existing buy-to-let details are in scope only when the question is shown and answered
      // yes.
      SetExistingBtlTabScope(IsBuyToLet && tabExistingBtlUserControl.yesNoExistingBtls.YesChecked);

      validationManager.ObsoleteSetFieldScope(tabIntIntroUserControl.newLoanOrRemortgage1, !IsBuyToLet);
      tabIntIntroUserControl.grpbxJoint.Visible = !IsBuyToLet;
      tabIntIntroUserControl.grpbxLoanType.Visible = !IsBuyToLet;

      // Property tabs are refreshed before m_PreviousPropertyCount is read for the tab caption
      // below.
      RefreshPropertyTabs();

      //update the location properites tab
      tabProperty1.TabText = (m_PreviousPropertyCount > 1) ? "property 1" : "mortgage required";

      if (IsBuyToLet)
      {
        // With a single property, the incentive scope is set directly from the property manager's
        // current node.
        if (m_PreviousPropertyCount == 1)
        {
          XmlNode propertyTab = m_propMgr.getNode(".");
          SetPropertyIncentiveScope(propertyTab);
        }

        // Buy-to-let hides the joint question, so if it was never answered it defaults to No,
        // which lets CheckConditions pass.
        if (!tabIntIntroUserControl.yesNoJoint.YesChecked && !tabIntIntroUserControl.yesNoJoint.NoChecked)
        {
          tabIntIntroUserControl.yesNoJoint.NoChecked = true;
        }
      }
    }

    /// <summary>
    /// Returns whether the mandatory opening answers are given and enables or disables the main
    /// tabs and the parent window's save commands to match. For residential applications both the
    /// joint question and the new loan or remortgage question must be answered; buy-to-let needs
    /// neither.
    /// </summary>
    public bool CheckConditions()
    {
      bool ok = true;

      if (!IsBuyToLet)
      {
        ok = ok && (tabIntIntroUserControl.yesNoJoint.YesChecked || tabIntIntroUserControl.yesNoJoint.NoChecked)
                && (tabIntIntroUserControl.newLoanOrRemortgage1.NewLoanChecked || tabIntIntroUserControl.newLoanOrRemortgage1.RemortgageChecked);
      }

      foreach (Control control in Controls)
      {
        var tab = control as TabLabel;
        if (tab != null)
        {
          // When the conditions fail, every TabLabel except tabIntermediary is disabled and that
          // tab keeps its current state, so the user can still reach the questions that unlock the
          // rest.
          if (ok || tab.Name != "tabIntermediary")
          {
            tab.Enabled = ok;
          }
        }
      }

      if (IsBuyToLet)
      {
        // For buy-to-let the existing buy-to-let details follow the same result, and
        // SetExistingBtlTabScope also requires the existing buy-to-let question to be answered
        // yes.
        SetExistingBtlTabScope(ok);
      }

      ((IShowForm)MdiParent).EnableSave(ok);
      ((IShowForm)MdiParent).EnableSaveAndClose(ok);
      return ok;
    }

    private void tabIntermediary_Clicked(object sender, EventArgs e)
    {
      if (tabManager != null)
      {
        tabManager.TabClicked(tabIntermediary);
      }
    }

    /// <summary>
    /// Sets the section headings on the applicant tabs. If either name is empty or shorter than two
    /// characters, a generic label is used instead; for example, forename "J" on the first
    /// applicant gives "1ST APPLICANT - CURRENT ADDRESS".
    /// </summary>
    private void SetApplicantHeaders(string forename, string surname)
    {
      string label = (CurrentApplicantIndex == 0) ? "1ST APPLICANT" : "2ND APPLICANT";
      if (xmlData.IsNullOrEmpty(forename) || forename.Length < 2 || xmlData.IsNullOrEmpty(surname) || surname.Length < 2)
      {
        //CURRENT ADDRESS
        currentAddress.lblHeading.Text = label + " - CURRENT ADDRESS";

        //PREVIOUS ADDRESSES
        tabPreviousAddressesApp2UserControl.lblHeadingPrevAdd2.Text = label + " - PREVIOUS ADDRESS(ES)";

        //AFFORDABILITY
        tabAffordabilityUserControl.lblHeadingAffordability.Text = label + " - AFFORDABILITY DETAILS";

        //RETIREMENT
        retirement.Title = label + " - ANTICIPATED RETIREMENT AGE";
      }
      else
      {
        //CURRENT ADDRESS
        currentAddress.lblHeading.Text = forename + " " + surname + " - CURRENT ADDRESS";

        //PREVIOUS ADDRESSES
        tabPreviousAddressesApp2UserControl.lblHeadingPrevAdd2.Text = forename + " " + surname + " - PREVIOUS ADDRESS(ES)";

        //AFFORDABILITY
        tabAffordabilityUserControl.lblHeadingAffordability.Text = forename + " " + surname + " - AFFORDABILITY DETAILS";

        //RETIREMENT
        retirement.Title = forename + " " + surname + " - ANTICIPATED RETIREMENT AGE";
      }
    }

    /// <summary>
    /// Switches the applicant tabs to the applicant at the 0-based index: sets the copy buttons and
    /// affordability note, the headings, previous-address scope, and then refreshes validation for
    /// that applicant.
    /// </summary>
    private void DoAppClicked(int index)
    {
      XmlNode applicantList = aipManager.getDataNode(string.Format("applicant_list/applicant[{0}]", index + 1));
      bool isJoint = _dataModel.Applicants.IsJoint;

      switch (index)
      {
        // The copy buttons copy from the preceding applicant, so they are shown only for the
        // second applicant.
        case 0:
          currentAddress.btnCopy.Visible = false;
          tabPreviousAddressesApp2UserControl.btnCopyPrevious.Visible = false;
          tabPreviousAddressesApp2UserControl.btnCopyPreviousAll.Visible = false;
          tabAffordabilityUserControl.lblAffordabilityDecimalNote.Text = referenceData.SelectSingleNode("information_messages/messages[@ixvelor_id='IM0031']").InnerText;
          break;
        case 1:
          currentAddress.btnCopy.Visible = true;
          tabPreviousAddressesApp2UserControl.btnCopyPrevious.Visible = true;
          tabPreviousAddressesApp2UserControl.btnCopyPreviousAll.Visible = true;
          tabAffordabilityUserControl.lblAffordabilityDecimalNote.Text = referenceData.SelectSingleNode("information_messages/messages[@ixvelor_id='IM0032']").InnerText;
          break;
      }

      // The headings are built from CurrentApplicantIndex, while the data node and button states
      // above use the index argument.
      string forename = aipMgr.getNodeString("applicant_list/applicant[{0}]/field[@name = 'tbForename12']", CurrentApplicantIndex + 1);
      string surname = aipMgr.getNodeString("applicant_list/applicant[{0}]/field[@name = 'tbSurname2']", CurrentApplicantIndex + 1);
      SetApplicantHeaders(forename, surname);

      // Determine whether previous addresses apply.
      bool PreviousAddressesRequired = false;
      XmlNode currentAddrMoveDate = applicantList.SelectSingleNode("current_address/field[@name='dfDateMoved2']");
      string currentAddrMoveDateText = currentAddrMoveDate.InnerText;
      DateTime currentAddrDate = Utils.GetDateFromString(currentAddrMoveDateText);
      if (currentAddrDate != DateTime.MinValue)
      {
        // The time of day is removed so that the threshold is a date at midnight and the
        // comparison is by date.
        DateTime dateNow = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0, 0);


        int occupancyPeriod = ReferenceDataManager.ObsoleteGetSystemParameterAsInt(IsBuyToLet?"BTL_OCCUPANCY_PERIOD":"RESI_OCCUPANCY_PERIOD");

        DateTime dateP1MovedInMinimum = dateNow.AddYears(0 - occupancyPeriod);

        // Example: with an occupancy period of 3, a move-in date less than 3 years before today is
        // later than the threshold, so previous addresses are required.
        if (dateP1MovedInMinimum < currentAddrDate)
        {
          PreviousAddressesRequired = true;
        }
      }

      // Scope is changed only while one of the applicant tabs is current.
      if (tab1stApp.TabIsCurrent || tab2ndApp.TabIsCurrent)
      {
        if (PreviousAddressesRequired == true)
        {
          validationManager.setTabScope(tabControl.AllTabPages["tabPreviousAddressesApp2"], true);
          validationManager.setContextSelectorOptionScope(tabPreviousAddressesApp2UserControl.oneOfXItemsPrevAdd2, true);  //one of x controls
          validationManager.ObsoleteSetFieldScope(tabPreviousAddressesApp2UserControl.dfDateMovedPrev2, true);       //date field
          validationManager.ObsoleteSetFieldScope(tabPreviousAddressesApp2UserControl.postcodePrev2, true);           //Postcode control
          validationManager.ObsoleteSetFieldScope(tabPreviousAddressesApp2UserControl.tbCountyPrev2, true);          //multiline text field
          validationManager.ObsoleteSetFieldScope(tabPreviousAddressesApp2UserControl.tbTownPrev2, true);
          validationManager.ObsoleteSetFieldScope(tabPreviousAddressesApp2UserControl.tbDistrictPrev2, true);
          validationManager.ObsoleteSetFieldScope(tabPreviousAddressesApp2UserControl.tbStreetPrev2, true);
          validationManager.ObsoleteSetFieldScope(tabPreviousAddressesApp2UserControl.tbHouseNumberPrev2, true);
          validationManager.ObsoleteSetFieldScope(tabPreviousAddressesApp2UserControl.tbFlatFloorNumberPrev2, true);
          validationManager.ObsoleteSetFieldScope(tabPreviousAddressesApp2UserControl.tbHouseNamePrev2, true);
        }
        else
        {
          // When previous addresses are not needed, the tab and its selector go out of scope and
          // so does the applicant's PrevAdd2_list node, so hidden entries raise no errors.
          validationManager.setTabScope(tabControl.AllTabPages["tabPreviousAddressesApp2"], false, true);  //scope tab
          validationManager.setContextSelectorOptionScope(tabPreviousAddressesApp2UserControl.oneOfXItemsPrevAdd2, false);  //one of x controls
          validationManager.ObsoleteSetInScopeAttribute(aipMgr.getNode(String.Format("applicant_list/applicant[{0}]/PrevAdd2_list", CurrentApplicantIndex + 1)), false);
        }

        // The selector for whose existing buy-to-let it is applies only to a joint buy-to-let
        // application that has existing buy-to-lets.
        validationManager.ObsoleteSetFieldScopeAllContexts(tabExistingBtlUserControl.app1OrApp2WhoseExistingBtl,
                                                               IsBuyToLet & isJoint && tabExistingBtlUserControl.yesNoExistingBtls.YesChecked);
      }

      SetAddNewPreviousAddress();

      // FixXmlDefects runs after the scope changes above so that its recalculation includes them.
      FixXmlDefects();

      // Opens the personal tab and shows validation results using the tab2ndApp configuration for
      // both applicants, with the index as the context.
      tabControl.AllTabPages["tabPersonalApp2"].Selected = true;
      XmlNode tabConfig = m_config.SelectSingleNode("//*[@name='tab2ndApp']");
      tabManager.displayValidationResults(tabConfig, applicantList, index, mgrDictionary.GetManagerDictionary());
    }

    private void tabFinancialDetails_Clicked(object sender, EventArgs e)
    {
      // Before loading finishes, the tab manager is not told about the click, but the previous
      // addresses tab is still hidden.
      if (m_loaded)
      {
        tabManager.TabClicked(tabFinancialDetails);
      }

      //Ensure Previous addresses are hidden
      tabControl.AllTabPages["tabPreviousAddressesApp2"].Visible = false;

      if (!IsBuyToLet)
      {
        // Hide BtlFinLists that are only appropriate for BTLs
        validationManager.setTabScope(tabControl.AllTabPages["tabExistingBtl"], false);
      }
    }

    /// <summary>
    /// Looks up a property tab by number; for example, 2 gives the key "tabProperty2".
    /// </summary>
    private TabLabel GetPropertyTab(int recordNumber)
    {
      return (TabLabel)m_mainTabLabels["tabProperty" + recordNumber.ToString()];
    }

    private void tabProperty_Clicked(object sender, EventArgs e)
    {
      if (!m_loaded)
      {
        return;
      }

      // Fires LostFocus and Validated on the control being edited and moves focus to the Next
      // button, so a pending edit is written before the tab changes.
      if (ActiveControl != null && ActiveControl != btnPreviousStep && ActiveControl != btnNextStep)
      {
        FormUtils.InvokeLostFocus(ActiveControl);
        FormUtils.InvokeValidated(ActiveControl);
        btnNextStep.Focus();
      }

      tabManager.TabClicked((TabLabel)sender);
      // The letting tab and the buy-to-let new loan or remortgage question, together with the add
      // and delete property buttons, apply only to buy-to-let.
      validationManager.setTabScope(tabControl.AllTabPages["tabLetting"], IsBuyToLet, true);
      validationManager.ObsoleteSetFieldScopeAllContexts(tabMortgageUserControl.mortgageRequired.newLoanOrRemortgageBtlControl, IsBuyToLet);
      tabMortgageUserControl.mortgageRequired.pnlNewLoanOrRemortgageBtlControl.Visible = IsBuyToLet;

      tabMortgageUserControl.btnAddProp.Visible = IsBuyToLet;
      tabMortgageUserControl.btnDeleteProp.Visible = IsBuyToLet;

      if (IsBuyToLet)
      {
        SetPropertyIncentiveScope(null);
      }
      else
      {
        validationManager.setTabScope(tabControl.AllTabPages["tabIncentives"], false);
        // For a residential remortgage whose property address is still blank, the first
        // applicant's current address is copied in as the property address, on the assumption that
        // it is the home being remortgaged.
        if (tabIntIntroUserControl.newLoanOrRemortgage1.RemortgageChecked && PropertyAddressIsBlank())
        {
          XmlNode address = aipMgr.getNode("applicant_list/applicant[1]/current_address");
          UpdatePropertyAddressField(address, "tbHouseNameProp", "tbHouseName2", tabPropertyUserControl.tbHouseNameProp);
          UpdatePropertyAddressField(address, "tbFlatFloorNumberProp", "tbFlatFloorNumber2", tabPropertyUserControl.tbFlatFloorNumberProp);
          UpdatePropertyAddressField(address, "tbHouseNumberProp", "tbHouseNumber2", tabPropertyUserControl.tbHouseNumberProp);
          UpdatePropertyAddressField(address, "tbStreetProp", "tbStreet2", tabPropertyUserControl.tbStreetProp);
          UpdatePropertyAddressField(address, "tbDistrictProp", "tbDistrict2", tabPropertyUserControl.tbDistrictProp);
          UpdatePropertyAddressField(address, "tbTownProp", "tbTown2", tabPropertyUserControl.tbTownProp);
          UpdatePropertyAddressField(address, "tbCountyProp", "tbCounty2", tabPropertyUserControl.tbCountyProp);
          UpdatePropertyAddressField(address, "postcodeProp", "postcode2", tabPropertyUserControl.postcodeProp);
          // A single change notification on the address's first child makes the validation manager
          // pick up the copied values.
          validationManager.formDataChange(address.ChildNodes[0]);
        }
      }

      // The clicked tab's selected index also selects the matching mortgage in the view model.
      int currentPropertyTabIndex = ((TabLabel) sender).selectedIndex;
      _formViewModel.Mortgages.SelectItem.Execute(currentPropertyTabIndex);
    }
    
    /// <summary>
    /// Copies one current-address field into the property XML and into its control; the XML value
    /// "{null}" is written as an empty string. Controls that are neither a TextBox nor a Postcode
    /// get only the XML update.
    /// </summary>
    private void UpdatePropertyAddressField(XmlNode currentAddress, string propertyValueToSet, string currentAddressValue, Control dataControl)
    {
      XmlNode propertyAddress = m_propMgr.getNode(string.Format("field[@name = '{0}']", propertyValueToSet));
      string newValue = XmlUtils.GetInnerText(currentAddress, string.Format("field[@name = '{0}']", currentAddressValue));
      if (newValue == "{null}")
      {
        newValue = "";
      }
      propertyAddress.InnerText = newValue;

      if (dataControl is TextBox)
      {
        dataControl.Text = newValue;
      }
      else if (dataControl is DorraBex.Offline.Forms.Shared.Postcode)
      {
        ((DorraBex.Offline.Forms.Shared.Postcode)dataControl).ControlText = newValue;
      }
    }

    /// <summary>
    /// True only when all seven text fields and the postcode are empty strings.
    /// </summary>
    private bool PropertyAddressIsBlank()
    {
      if (tabPropertyUserControl.tbHouseNameProp.Text == "" &&
          tabPropertyUserControl.tbFlatFloorNumberProp.Text == "" &&
          tabPropertyUserControl.tbHouseNumberProp.Text == "" &&
          tabPropertyUserControl.tbStreetProp.Text == "" &&
          tabPropertyUserControl.tbDistrictProp.Text == "" &&
          tabPropertyUserControl.tbTownProp.Text == "" &&
          tabPropertyUserControl.tbCountyProp.Text == "" &&
          tabPropertyUserControl.postcodeProp.ControlText == "")
      {
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Copies applicant 1's residence to applicant 2 in the view model, then refreshes the
    /// applicant XML manager so the controls show the copied values.
    /// </summary>
    private void btnCopy_Click(object sender, EventArgs e)
    {
      _dipViewModel.LegacyMainTabs.Applicants[Applicant1Index].Residence.CopyTo(_dipViewModel.LegacyMainTabs.Applicants[Applicant2Index].Residence);
      mgrDictionary.getXmlManager("applicant").Refresh();
    }

    /// <summary>
    /// Returns the result of displaying validation results for the data at the given XPath, using
    /// the given tab configuration and context.
    /// </summary>
    private bool IsTabValid(string xpathToData, XmlNode config, int context)
    {
      XmlNode data = aipMgr.getNode(xpathToData);

      return tabManager.displayValidationResults(config, data, context, mgrDictionary.GetManagerDictionary());
    }

    private void btnCopyPrevious_Click(object sender, EventArgs e)
    {
      xmlDataManager XmlMgr = mgrDictionary.getXmlManager("applicant");
      // The selector index is 0-based and XPath positions are 1-based, so the first previous
      // address is PrevAdd[1].
      int selectedContext = tabPreviousAddressesApp2UserControl.oneOfXItemsPrevAdd2.selectedIndex + 1;
      string uplinkXPath = "preceding-sibling::applicant/PrevAdd2_list/PrevAdd[" + selectedContext.ToString() + "]";
      string downlinkXPath = "PrevAdd2_list/PrevAdd[" + selectedContext.ToString() + "]";
      // Copies the same-numbered previous address from the preceding applicant; a null result
      // means applicant one has no address at that position.
      XmlNode copyNode = XmlMgr.copyData(uplinkXPath, downlinkXPath, true);
      if (copyNode == null)
      {
        BriterioMessageBox.Show(string.Format("Applicant one does not have a previous address number {0}", selectedContext));
      }
    }

    private void btnCopyPreviousAll_Click(object sender, EventArgs e)
    {
      xmlDataManager XmlMgr = mgrDictionary.getXmlManager("applicant");
      string uplinkXPath = "preceding-sibling::applicant/PrevAdd2_list";
      string downlinkXPath = "PrevAdd2_list";
      // Copies the whole previous-address list from the preceding applicant, then refreshes the
      // add-new tab label because the entry count may have changed.
      XmlMgr.copyData(uplinkXPath, downlinkXPath, true);
      SetAddNewPreviousAddress();    //refresh new tab label
    }

    /// <summary>
    /// Runs before the joint/sole answer changes. Going from joint to sole must be confirmed, and
    /// cancelling leaves the answer unchanged and skips the add, remove and recheck steps.
    /// </summary>
    private void YesNoJointOnChanging(object sender, YesNoEventArgs handledEventArgs)
    {
      // may be asking for a transfer back to a sole application:
      if (_dataModel.Applicants.IsJoint && tabIntIntroUserControl.yesNoJoint.NoChecked && !ConfirmSecondApplicantRemoval())
      {
        handledEventArgs.Cancel = true;
        return;
      }

      if (tabIntIntroUserControl.yesNoJoint.YesChecked)
      {
        AddJointApplicant();
      }
      else
      {
        RemoveJointApplicant();
      }

      CheckConditions();
    }

    private void AddJointApplicant()
    {
      // Before the second applicant is added, the whose-buy-to-let checkboxes are set from the
      // selected existing buy-to-let item.
      FinanceDetailsCheck("existingBtl", "ExistingBtl_list", "ExistingBtl", tabExistingBtlUserControl.app1OrApp2WhoseExistingBtl);
      // The count check adds a model applicant only when there is exactly one, so a repeated Yes
      // does not add a third.
      if (_frameworkModel.Applicants.Count == 1)
      {
        _frameworkModel.Applicants.Add();
      }
      XmlNode secondApp = aipMgr.getNode("applicant_list/applicant[2]");
      validationManager.ObsoleteSetInScopeAttribute(secondApp, true);

      tab1stApp.TabText = "1st applicant";

      // The second applicant tab is shown right after the first applicant tab.
      tabManager.ShowMainTab(tab2ndApp, (tab1stApp.Index + 1), true);
      TabManager.setMainTabOptionScope(tab2ndApp, true);
    }

    private void RemoveJointApplicant()
    {
      // Removes applicant 2 only when there are two applicants; the XML node is then put out of
      // scope rather than deleted.
      if (_frameworkModel.Applicants.Count == 2)
      {
        _frameworkModel.Applicants.Remove(_frameworkModel.Applicants[Applicant2Index]);
      }
      XmlNode secondApp = aipMgr.getNode("applicant_list/applicant[2]");
      validationManager.ObsoleteSetInScopeAttribute(secondApp, false);

      tabManager.HideMainTab(tab2ndApp);

      tab1stApp.TabText = "applicant details";
      TabManager.setMainTabOptionScope(tab2ndApp, false);
    }

    /// <summary>
    /// Asks the user to confirm the switch from joint to sole and, on OK, removes existing
    /// buy-to-let items that belong only to applicant 2. Before loading finishes it returns true
    /// without asking or changing data.
    /// </summary>
    private bool ConfirmSecondApplicantRemoval()
    {
      // called when changing the applicants from joint to sole. Check with the user
      // first, then remove the existing btl details that belong only to the 2nd applicant.

      if (!m_loaded)
      {
        return true;
      }

      if (BriterioMessageBox.Show("By changing this DIP from a joint to a sole application, you will permanently delete any arrears and loan details recorded for applicant 2. " +
                             "Do you wish to continue?", Text, MessageBoxButtons.OKCancel) != DialogResult.OK)
      {
        return false;
      }

      FinanceDetailsSanitise("existingBtl", "ExistingBtl_list", "ExistingBtl", "app1OrApp2WhoseExistingBtl", tabExistingBtlUserControl.oneOfXItemsExistingbtl);

      return true;
    }

    /// <summary>
    /// Sets the applicant 1 and 2 checkboxes from the selected list item's ownership field, which
    /// is read from the field named after the checkbox control: "1" checks applicant 1, "2" checks
    /// applicant 2, "3" checks both, and any other value checks neither. Nothing changes when the
    /// list is empty, the item is not found or no control is given.
    /// </summary>
    private void FinanceDetailsCheck(string managerName, string nodeListName, string nodesToSelect, App1OrApp2Checkboxes app1OrApp2Checkboxes)
    {
      // Finds checkboxes corresponding to the current finance list item, and copies this to the checkboxes.
      // This function is used when going from a sole to a joint application.

      xmlDataManager xmlMan_financeDetails = mgrDictionary.getXmlManager(managerName);
      if (xmlMan_financeDetails.length > 0)
      {
        // The manager's selected index is 0-based, so it is increased by one for the XPath
        // position.
        string query = string.Format("{0}/{1}[{2}]", nodeListName, nodesToSelect, xmlMan_financeDetails.selectedIndex + 1);
        XmlNode financeList = aipMgr.getNode(query);
        if (financeList != null && app1OrApp2Checkboxes != null)
        {
          string app1OrApp2Whose = financeList.SelectSingleNode("field[@name='" + app1OrApp2Checkboxes.Name + "']").InnerText;
          if (app1OrApp2Whose == "3")
          {
            app1OrApp2Checkboxes.Applicant1Checked = true;
            app1OrApp2Checkboxes.Applicant2Checked = true;
          }
          else if (app1OrApp2Whose == "2")
          {
            app1OrApp2Checkboxes.Applicant1Checked = false;
            app1OrApp2Checkboxes.Applicant2Checked = true;
          }
          else if (app1OrApp2Whose == "1")
          {
            app1OrApp2Checkboxes.Applicant1Checked = true;
            app1OrApp2Checkboxes.Applicant2Checked = false;
          }
          else
          {
            app1OrApp2Checkboxes.Applicant1Checked = false;
            app1OrApp2Checkboxes.Applicant2Checked = false;
          }

        }
      }
    }

    /// <summary>
    /// Walks the list items in order. Items owned by both applicants, or with an empty or null
    /// owner, are reassigned to applicant 1, and items owned only by applicant 2 are deleted
    /// through the selector control.
    /// </summary>
    private void FinanceDetailsSanitise(string managerName, string nodeListName, string nodesToSelect, string singleNodeName, OneOfXItems control)
    {

      // Removes any items from an indexed list that only Applicant 2 has. This is useful when a joint applicant is changed to a sole, as any data
      // about applicant2 should be deleted.

      xmlDataManager xmlMan_financeDetails = mgrDictionary.getXmlManager(managerName);
      // processedIndex counts items visited and deletedIndex counts deletions, so their difference
      // is an item's current position after earlier deletions.
      int processedIndex = 0;
      int deletedIndex = 0;

      if (xmlMan_financeDetails.length > 0)
      {
        int initialCount = xmlMan_financeDetails.length;
        XmlNode financeList = aipMgr.getNode(nodeListName);

        foreach (XmlNode node in financeList.SelectNodes(nodesToSelect))
        {
          string app1OrApp2Whose = node.SelectSingleNode("field[@name='" + singleNodeName + "']").InnerText;

          if ((app1OrApp2Whose == "3") || (app1OrApp2Whose.Length == 0) || xmlData.isNull(app1OrApp2Whose))
          {
            node.SelectSingleNode("field[@name='" + singleNodeName + "']").InnerText = "1";
          }
          else if (app1OrApp2Whose == "2")
          {
            // Example with two items both owned by applicant 2: the first is deleted at position 0
            // and deletedIndex becomes 1; the second then has processedIndex 1, equal to
            // initialCount - 1 and to deletedIndex, so addNew runs before it is deleted at
            // position 0.
            if ((processedIndex == (initialCount - 1)) && (deletedIndex == processedIndex))
            {
              //if this is the last remaining list option, the addNew is triggered for it to move to a selected and new state.
              xmlMan_financeDetails.selectedIndex = (processedIndex - deletedIndex);
              xmlMan_financeDetails.addNew();
            }
            //.Select(-1) cannot be used here because the current value is what causes the control to be disabled!
            control.current = (processedIndex - deletedIndex);
            control.Delete((processedIndex - deletedIndex));
            deletedIndex = deletedIndex + 1;
          }
          processedIndex = processedIndex + 1;
        }
      }
      //needed to move back to base index (as delete command calculatres new index and moving the item on the view back to current or 0)
      control.current = 0;
    }

    /// <summary>
    /// Applies the new loan or remortgage handling for the current property's mortgage type, then
    /// always rescopes the source of deposit tab and refreshes validation. If neither type is set,
    /// only those last two steps run.
    /// </summary>
    private void NewLoanOrRemortgageChanged(XmlNode data)
    {
      if (!m_loaded)
      {
        return;
      }

        if (_dataModel.Properties[CurrentPropertyIndex].MortgageDetails.TypeOfMortgage.Equals(MortgageType.NewLoan))
        {
            newLoanOrRemortgage_NewLoanSelected();
        }
        else if (_dataModel.Properties[CurrentPropertyIndex].MortgageDetails.TypeOfMortgage.Equals(MortgageType.Remortgage))
        {
            newLoanOrRemortgage_RemortgageSelected();
        }

      SourceOfDepositScope();
      tabManager.displayValidationResults(appMgr.getNode("."));
    }

    private void newLoanOrRemortgage_NewLoanSelected()
    {
      if (!m_loaded)
      {
        return;
      }

      if (IsBuyToLet)
      {
        SetPropertyIncentiveScope(null);
      }
      else
      {
        // For residential applications, the choice is also written to the property's
        // newLoanOrRemortgageBtl value as "1" for a new loan, before the loan purpose list is
        // filtered.
        m_propMgr.getNode("field[@name='newLoanOrRemortgageBtl']/@value").InnerText = "1";
        FilterLoanPurposeListBox();
        CheckConditions();
      }
    }

    private void newLoanOrRemortgage_RemortgageSelected()
    {
      if (!m_loaded)
      {
        return;
      }

      if (IsBuyToLet)
      {
        SetPropertyIncentiveScope(null);
      }
      else
      {
        // Writes "2" for a remortgage; this mirrors the new loan handler.
        m_propMgr.getNode("field[@name='newLoanOrRemortgageBtl']/@value").InnerText = "2";
        FilterLoanPurposeListBox();
        CheckConditions();
      }
    }

    private void SourceOfDepositScope()
    {
      if (!m_loaded)
      {
        return;
      }

      SetSourceOfDepositScope(ShouldShowSourceOfDepositTab());
    }

    /// <summary>
    /// The source of deposit tab applies only to a new loan; a property with no mortgage type set
    /// returns false.
    /// </summary>
    public bool ShouldShowSourceOfDepositTab()
    {
        if (_dataModel.Properties[CurrentPropertyIndex].MortgageDetails.TypeOfMortgage != null)
        {
            return MortgageType.NewLoan.Equals(_dataModel.Properties[CurrentPropertyIndex].MortgageDetails.TypeOfMortgage.Value);
        }

        return false;
    }

    private void SetSourceOfDepositScope(bool inScope)
    {
      // Visibility is changed only for the current property's context, so other properties keep
      // their own setting.
      tabManager.SetSubTabVisibilityForSpecificContext("tabSourceOfDeposit", inScope, CurrentPropertyIndex);
    }

    private void SetExistingBtlTabScope(bool inScope)
    {
      if (!m_loaded)
      {
        return;
      }
      // Requiring the yes answer here means callers cannot bring the details into scope when the
      // user has said there are no existing buy-to-lets.
      inScope = inScope & tabExistingBtlUserControl.yesNoExistingBtls.YesChecked;
      validationManager.setContextSelectorOptionScope(tabExistingBtlUserControl.oneOfXItemsExistingbtl, inScope);

      Boolean isJoint = _dataModel.Applicants.IsJoint;

      // The whose-buy-to-let question applies only to joint applications; the account, application
      // number and repayment fields follow inScope alone.
      tabExistingBtlUserControl.lblWhoseExistingBtl.Visible = ((inScope) && (isJoint));
      validationManager.ObsoleteSetFieldScope(tabExistingBtlUserControl.app1OrApp2WhoseExistingBtl, (inScope && isJoint));
      tabExistingBtlUserControl.lblNRAccountNumber.Visible = (inScope);
      validationManager.ObsoleteSetFieldScope(tabExistingBtlUserControl.tbNRAccountNumber, inScope);
      tabExistingBtlUserControl.lblExistingBtlAppNumber.Visible = (inScope);
      validationManager.ObsoleteSetFieldScope(tabExistingBtlUserControl.tbNRApplicationNumber, inScope);
      tabExistingBtlUserControl.lblRepayExistingBtl.Visible = (inScope);
      validationManager.ObsoleteSetFieldScope(tabExistingBtlUserControl.yesNoExistingBtlRepaid, inScope);
    }

    /// <summary>
    /// A changed previous-address move date may change whether another previous address is needed,
    /// so the add-new tab label is refreshed.
    /// </summary>
    private void dfDateMovedPrev2_DateChanged()
    {
      SetAddNewPreviousAddress();
    }
    #endregion
  }
}
