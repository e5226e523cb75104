/*
 * Verifies postal addresses against a remote address service and writes the accepted result back
 * to form controls, ref strings or a QASAddress. The public entry points check connectivity, copy
 * the current values into locals and call CheckAddress. CheckAddress joins house name, flat and
 * house number into one line and calls SearchAddress. SearchAddress queries the service, reads its
 * status string, optionally asks the user to confirm or pick a candidate, and returns a
 * QASSearchResult plus an update flag. When an update is accepted, CheckAddress maps the
 * 11-element field array back into the fields, and callers copy those values out according to the
 * result. The XmlNode variants also record the outcome in a qas_search attribute.
 */
using System;
using System.Xml;
using System.Windows.Forms;

using com.ixveLor.ServiceModel;
using DorraBex.Utilities.Logging;
using DorraBex.Shared.Utilities;
using System.Text.RegularExpressions;

namespace DorraBex.Offline.Forms.Shared
{
  public class QuickAddressWrapper
  {
    #region Public Methods

    /// <summary>
    /// The private constructor means the class is used only through its static methods. There is no
    /// instance state, so each call works only on its arguments.
    /// </summary>
    private QuickAddressWrapper()
    {
    }

    /// <summary>
    ///  Verifies the address using QAS whenever address details different to the current address are entered
    ///  when the user navigates away from the page to the next screen
    ///  The specified address is updated with the verified result
    ///  If the entered address cannot be found or there is a problem with the QAS service it will be updated with the
    ///  values provided in the entered address
    /// </summary>
    /// <param name="address"></param>
    /// <returns></returns>
    public static QASSearchResult VerifyAddress(AddressWithoutFlatNo address)
    {
      // Passes null for the flat control because this form has none. Later steps treat the missing
      // control as empty input and skip writing a flat value back.
      return VerifyAddress(address.tbHouseName, null, address.tbHouseNumber, address.tbStreet, address.tbDistrict, address.tbTown, address.tbCounty,
                           address.postcode1);
    }

    public static QASSearchResult VerifyAddress(Address address)
    {
      return VerifyAddress(address.tbHouseName, address.tbFlatFloorNumber, address.tbHouseNumber, address.tbStreet, address.tbDistrict,
                           address.tbTown, address.tbCounty, address.postcode1);
    }

    public static QASSearchResult VerifyAddress(TextBox houseName, TextBox flatOrFloorNumber, TextBox houseNumber, TextBox street, TextBox district,
                                            TextBox town, TextBox county, Postcode postCode)
    {
      // Forwards with no XML node to tag and with dialogs enabled.
      return VerifyAddress(null, houseName, flatOrFloorNumber, houseNumber, street, district, town, county, postCode, true);
    }

    /// <summary>
    ///  Verifies the address using QAS whenever address details different to the current address are entered
    ///  when the user navigates away from the page to the next screen
    ///  The specified xml address node is updated with the verified result
    ///  The specified address is updated with the verified result
    ///  If the entered address cannot be found or there is a problem with the QAS service it will be updated with the
    ///  values provided in the entered address
    /// </summary>
    /// <param name="address"></param>
    /// <returns></returns>
    public static QASSearchResult VerifyAddressSaveResult(XmlNode addressNode, AddressWithoutFlatNo address)
    {
      // Follows the text-box path, but the outcome is also recorded on addressNode.
      return VerifyAddress(addressNode, address.tbHouseName, null, address.tbHouseNumber, address.tbStreet, address.tbDistrict, address.tbTown, address.tbCounty, address.postcode1, true);
    }

    public static QASSearchResult VerifyAddressSaveResult(XmlNode addressNode, TextBox houseName, TextBox flatOrFloorNumber, TextBox houseNumber, TextBox street,
                                                        TextBox district, TextBox town, TextBox county, Postcode postCode)
    {
      return VerifyAddress(addressNode, houseName, flatOrFloorNumber, houseNumber, street, district, town, county, postCode, true);
    }

    public static QASSearchResult VerifyAddressDontInformUser(Address address)
    {
      // Runs the same check silently, with no offline notice and no confirmation or not-found
      // dialogs. Any address the service verifies is accepted and written back without asking.
      return VerifyAddress(null, address.tbHouseName, address.tbFlatFloorNumber, address.tbHouseNumber, address.tbStreet, address.tbDistrict, address.tbTown, address.tbCounty, address.postcode1, false);
    }

    /// <summary>
    /// Works on plain strings instead of controls. Locals are passed to CheckAddress so the
    /// caller's variables change only when the result is Updated; any other outcome leaves them as
    /// entered.
    /// </summary>
    public static QASSearchResult VerifyAddress(ref string houseName, ref string flatOrFloorNumber, ref string houseNumber, ref string street,
                                            ref string district, ref string town, ref string county, ref string postCode, bool informUser = true)
    {
      string oldHouseName = houseName;
      string oldFlatOrFloorNumber = flatOrFloorNumber;
      string oldHouseNumber = houseNumber;
      string oldStreet = street;
      string oldDistrict = district;
      string oldTown = town;
      string oldCounty = county;
      string oldPostCode = postCode;

      // When offline the service is never called and Error is returned. The RTF notice is shown
      // only if informUser is true.
      if (!NetworkApplicationManager.IsConnected)
      {
        if (informUser)
        {
          string message = @"{\rtf\ansi{\pard\qc\fs16\sb240 There is currently no internet connection, you will need to go online to verify the address.\par}" +
                           @"{\pard\qc\fs14\sb160 If you use the Quick Address System (QAS), terms and conditions apply. Please see Legal Notice in Useful Downloads \line section for further details.\par}}";
          BriterioMessageBox.Show(message, "DorraBex Online", MessageBoxButtons.OK, MessageBoxIcon.None, false, true, true);
        }
        return QASSearchResult.Error;
      }

      QASSearchResult result = CheckAddress(informUser, ref oldHouseName, ref oldFlatOrFloorNumber, ref oldHouseNumber, ref oldStreet, ref oldDistrict, ref oldTown, ref oldCounty, ref oldPostCode);

      if (result == QASSearchResult.Updated)
      {
        //Update the address as data may not be copied back from the main thread
        houseName = oldHouseName;
        flatOrFloorNumber = oldFlatOrFloorNumber;
        houseNumber = oldHouseNumber;
        street = oldStreet;
        district = oldDistrict;
        town = oldTown;
        county = oldCounty;
        postCode = oldPostCode;
      }
      return result;
    }
    public static QASSearchResult VerifyAddress(XmlNode addressNode, TextBox houseName, TextBox flatOrFloorNumber, TextBox houseNumber, TextBox street,
                                              TextBox district, TextBox town, TextBox county, Postcode postCode,
                                              bool informUser)
    {
      if (!NetworkApplicationManager.IsConnected)
      {
        if (informUser)
        {
          string message = @"{\rtf\ansi{\pard\qc\fs16\sb240 There is currently no internet connection, you will need to go online to verify the address.\par}" +
                           @"{\pard\qc\fs14\sb160 If you use the Quick Address System (QAS), terms and conditions apply. Please see Legal Notice in Useful Downloads \line section for further details.\par}}";
          BriterioMessageBox.Show(message, "DorraBex Online", MessageBoxButtons.OK, MessageBoxIcon.None, false, true, true);
        }
        return QASSearchResult.Error;
      }

      // The houseName, street, district, town, county and postCode controls must be non-null. The
      // flat and house-number controls may be null and then contribute empty text.
      string address1      = houseName.Text;
      string addressLine2  = null == flatOrFloorNumber ? string.Empty : flatOrFloorNumber.Text;
      string address3      = null == houseNumber ? string.Empty : houseNumber.Text;
      string address4      = street.Text;
      string address5      = district.Text;
      string address6      = town.Text;
      string address7      = county.Text;
      string address8      = postCode.ControlText;

      QASSearchResult result = CheckAddress(informUser, ref address1, ref addressLine2, ref address3, ref address4, ref address5, ref address6, ref address7, ref address8);

      if (result == QASSearchResult.Updated)
      {
        // Update the address as data may not be copied back from the main thread
        SetText(houseName, address1);
        SetText(flatOrFloorNumber, addressLine2);
        // With no flat control the sub-building value would be lost, so it goes into the
        // house-number box when the service returned no building number. For example, flat "2A"
        // with an empty number puts "2A" there.
        if (null == flatOrFloorNumber && "" == address3)
        {
           SetText(houseNumber, addressLine2);
        }
        else
        {
           SetText(houseNumber, address3);
        }
        SetText(street, address4);
        SetText(district, address5);
        SetText(town, address6);
        SetText(county, address7);
        SetText(postCode, address8);

        if (addressNode != null)
        {
          // An accepted address is recorded as Match, not Updated.
          SetQASAttribtue(addressNode, QASSearchResult.Match.ToString());
        }
      }
      else
      {
        // Every other result from CheckAddress is written as NotFound, including a cancelled
        // dialog (Match), a failed service call (Error) and NotSet. The offline case returned
        // earlier and leaves the node untouched.
        if (addressNode != null)
        {
          SetQASAttribtue(addressNode, QASSearchResult.NotFound.ToString());
        }
      }

      return result;
    }

    /// <summary>
    /// Overwrites an existing qas_search attribute or creates one through the node's OwnerDocument,
    /// so the node must belong to a document.
    /// </summary>
    private static void SetQASAttribtue(XmlNode node, string result)
    {
      if (node.Attributes["qas_search"] != null)
      {
        node.Attributes["qas_search"].Value = result;
      }
    else
      {
        XmlAttribute attribute = node.OwnerDocument.CreateAttribute("qas_search");
        attribute.Value = result;
        node.Attributes.Append(attribute);
      }
    }

    /// <summary>
    /// Checks a QASAddress silently. It returns true when the address can stay as it is: the bypass
    /// option is set (no service call, SearchResult untouched), or the result is Error, NotSet,
    /// Match, or an Updated result equal to the current fields. It returns false after writing the
    /// service values into the properties.
    /// </summary>
    public static bool VerifyAddress(QASAddress qasAddress)
    {
      if ( SystemOptions.BypassQuickAddress )
      {
        return true;
      }

      string oldHouseName = qasAddress.HouseName;
      string oldFlatOrFloorNumber = qasAddress.FlatOrFloorNumber;
      string oldHouseNumber = qasAddress.HouseNumber;
      string oldStreet = qasAddress.Street;
      string oldDistrict = qasAddress.District;
      string oldTown = qasAddress.Town;
      string oldCounty = qasAddress.County;
      string oldPostCode = qasAddress.PostCode;

      string address1 = oldHouseName;
      string address2 = oldFlatOrFloorNumber;
      string address3 = oldHouseNumber;
      string address4 = oldStreet;
      string address5 = oldDistrict;
      string address6 = oldTown;
      string address7 = oldCounty;
      string address8 = oldPostCode;

      QASSearchResult result = CheckAddress(false, ref address1, ref address2, ref address3, ref address4, ref address5, ref address6, ref address7, ref address8);

      qasAddress.SearchResult = result;
      // On NotFound the locals still hold the entered values, because CheckAddress maps fields
      // only when an update is accepted. The write-back therefore leaves the properties as they
      // were while still returning false.
      if ((result == QASSearchResult.Updated && AddressChanged(qasAddress, address1, address2, address3, address4, address5, address6, address7, address8)) 
         ||
         result == QASSearchResult.NotFound)
      {
        qasAddress.HouseName = address1;
        qasAddress.FlatOrFloorNumber = address2;
        qasAddress.HouseNumber = address3;
        qasAddress.Street = address4;
        qasAddress.District = address5;
        qasAddress.Town = address6;
        qasAddress.County = address7;
        qasAddress.PostCode = address8;

        return false;
      }

      return true;
    }

    /// <summary>
    /// Compares all eight fields with ordinal string equality. A difference in any one field,
    /// including null versus empty, counts as a change.
    /// </summary>
    private static bool AddressChanged(QASAddress originalAddress, string houseName, string flatOrFloorNumber, string houseNumber, string street,
                                       string district, string town, string county, string postCode)
    {
      if (originalAddress.HouseName != houseName || 
         originalAddress.FlatOrFloorNumber != flatOrFloorNumber || 
         originalAddress.HouseNumber != houseNumber || 
         originalAddress.Street != street || 
         originalAddress.District != district || 
         originalAddress.Town != town || 
         originalAddress.County != county || 
         originalAddress.PostCode != postCode)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Joins the premises parts into one first line and runs the search. On an accepted result it
    /// overwrites the ref fields from the 11-element array; otherwise the ref values are left as
    /// entered.
    /// </summary>
    private static QASSearchResult CheckAddress(bool informUser, ref string houseName, ref string flatOrFloorNumber, ref string houseNumber, ref string street,
                                                ref string district, ref string town, ref string county, ref string postCode)
    {
      QASSearchResult result = QASSearchResult.NotSet;
      string address1        = string.Empty;

      // Empty parts are skipped and the rest joined with single spaces, e.g. "Rose Cottage", ""
      // and "14" give "Rose Cottage 14". flatOrFloorNumber may be null; houseName and houseNumber
      // may not.
      if (houseName.Length > 0)
      {
        address1 += houseName;
      }
      if (flatOrFloorNumber != null && flatOrFloorNumber.Length > 0)
      {
        address1 += address1.Length == 0 ? flatOrFloorNumber : " " + flatOrFloorNumber;
      }
      if (houseNumber.Length > 0)
      {
        address1 += address1.Length == 0 ? houseNumber : " " + houseNumber;
      }

      // Use the QAS Address validator to validate address.
      // If several possible matches are found then another dialog will be displayed asking the user to 
      // select an address
      string[] addressMatches  = new string[0];
      bool bUpdateRequired = false;
      try
      {
        result = SearchAddress(informUser, address1, street, district, town, county, postCode, ref addressMatches, ref bUpdateRequired);
      }
      catch (Exception ex)
      {
        // Any exception from the service client or the dialogs is logged and turned into Error,
        // leaving the ref values unchanged.
        Logging.Log.Error(ex.Message, ex);
        if (informUser)
        {
          string message = "Sorry, there was a problem verifying the address. Please try again later";
          BriterioMessageBox.Show(message, "DorraBex Online", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        return QASSearchResult.Error;
      }

      // The array must have exactly one entry per index constant. A result of any other length
      // leaves the fields as entered even when an update was accepted.
      if (bUpdateRequired && addressMatches.Length == 11)
      {
        houseName = addressMatches[BUILDING_NAME];
        if (houseName.Length == 0)
        {
          // Falls back to the organisation name when the building has no name.
          houseName = addressMatches[ORGANISATION];
        }
        
        // Strips the "Flat " prefix and then appends the sub-building number with no separator,
        // e.g. "Flat B" and "2" give "B2".
        if (addressMatches[SUB_BUILDING_NAME].StartsWith("Flat "))
        {
          flatOrFloorNumber = addressMatches[SUB_BUILDING_NAME].Substring(5);
        }
        else
        {
          flatOrFloorNumber = addressMatches[SUB_BUILDING_NAME];
        }
        flatOrFloorNumber = flatOrFloorNumber + addressMatches[SUB_BUILDING_NUMBER];

        houseNumber = addressMatches[BUILDING_NUMBER];
        // The PO box text is appended directly to the thoroughfare with no separator.
        street = addressMatches[THOROUGHFARE] + addressMatches[PO_BOX];
        district = addressMatches[DEPENDANT_LOCALITY];
        town = addressMatches[TOWN];
        county = addressMatches[COUNTY];
        // Spaces become hyphens, e.g. "AB1 2CD" becomes "AB1-2CD". QASAddress.GetDisplayAddress
        // turns hyphens back into spaces.
        postCode = addressMatches[POSTCODE].Replace(" ", "-");
      }
      return result;
    }

    /// <summary>
    /// Null controls are ignored, which is how optional fields such as a missing flat box are
    /// skipped. Text boxes get text cut to MaxLength (35 characters into a MaxLength of 30 keeps
    /// the first 30), and ITextControl gets ControlText. Any other control type throws
    /// InvalidOperationException.
    /// </summary>
    private static void SetText(Control control, string text)
    {
      if (control == null)
      {
        return;
      }

      control.Focus();
      if (control is TextBox)
      {
        TextBox tb = control as TextBox;
        if (text.Length > tb.MaxLength)
        {
          tb.Text = text.Substring(0, tb.MaxLength);
        }
        else
        {
          tb.Text = text;
        }
      }
      else if (control is ITextControl)
      {
        ITextControl textControl = control as ITextControl;
        textControl.ControlText = text;
      }
      else
      {
        throw new InvalidOperationException("Control type must be TextBox or ITextControl");
      }
    }
    /// <summary>
    /// Calls the address service and decides, from its status string and the user's choice, whether
    /// the caller should replace the entered address. addressResult receives the field array, and
    /// bUpdateRequired becomes true only when a replacement is accepted. If no client can be
    /// created, the result stays NotSet.
    /// </summary>
    private static QASSearchResult SearchAddress(bool informUser, string addressLine1, string street, string district, string town, string county,
                                                 string postCode, ref string[] addressResult, ref bool bUpdateRequired)
    {
      QASSearchResult result = QASSearchResult.NotSet;
      AddressService.IAddressService service =
               (AddressService.IAddressService)ServiceClientFactory.Factory.CreateServiceClient(string.Empty, typeof(AddressService.IAddressService));

      string messageTitle = "BRITERIO Application address validation result";

      if (null != service)
      {
        // Cleared before the call so an array from an earlier search is not read.
        addressResult = new string[0];
        string[] addressMatches = new string[0];

        string validationResult = service.VerifyAddressAndReturnMatches(addressLine1, street, district, town, county, postCode, ref addressResult, ref addressMatches);

      if (validationResult == "Verified" || //Address valid and found
          validationResult == "InteractionRequired") //Address valid but address details supplied may differ from actual address
      {
        // The completeness checks run only on an 11-element result. Any other length skips them
        // and goes straight to confirmation.
        if (addressResult.Length == 11)
        {
          bool foundData = true;
          // A result counts as not found if it has no premises part, has neither a thoroughfare
          // nor a PO box, or has no postcode.
          if (addressResult[ORGANISATION].Trim().Length <= 0 &&
             addressResult[BUILDING_NAME].Trim().Length <= 0 &&
             addressResult[SUB_BUILDING_NAME].Trim().Length <= 0 &&
             addressResult[SUB_BUILDING_NUMBER].Trim().Length <= 0 &&
             addressResult[BUILDING_NUMBER].Trim().Length <= 0)
          {
            foundData = false;
          }
          if (addressResult[THOROUGHFARE].Trim().Length <= 0 &&
            addressResult[PO_BOX].Trim().Length <= 0)
          {
            foundData = false;
          }
          if (addressResult[POSTCODE].Trim().Length == 0)
          {
            foundData = false;
          }

          if (!foundData)
          {
            if (informUser)
            {
              BriterioMessageBox.Show(ADDRESS_NOT_FOUND, messageTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false, true, true);
            }
            return QASSearchResult.NotFound;
          }
        }
        if (informUser)
        {
          string message = @"{\rtf\ansi{\pard\qc\fs16 ";
          if (validationResult == "InteractionRequired")
          {
            message += @"The Following address was found: \line ";
          }
          else
          {
            message += @"Address was successfully validated \line ";
          }

          // Lists every non-blank element in array order, then trims the trailing ", ".
          foreach (string address in addressResult)
          {
            if (address.Trim().Length > 0)
            {
              message += address + ", ";
            }
          }
          if (message.EndsWith(", "))
          {
            message = message.TrimEnd(' ', ',');
          }
          message += @"\line Click OK to use this address OR Cancel to use the address entered \par}" +
                     @"{\pard\qc\fs14\sb20 If you use the Quick Address System (QAS), terms and conditions apply. Please see Legal Notice in Useful Downloads \line section for further details. \par}}";
          DialogResult dr = BriterioMessageBox.Show(message, "Address Found", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, false, true, true);
          // OK accepts the service address (Updated, flag set). Cancel returns Match, so the
          // entered address is kept.
          if (dr == DialogResult.OK)
          {
            bUpdateRequired = true;
            result = QASSearchResult.Updated;
          }
          else
          {
            return QASSearchResult.Match;
          }
        }
        else
        {
          // Without a dialog the service address is accepted automatically.
          bUpdateRequired = true;
          return QASSearchResult.Updated;
        }
      }
      else if (validationResult == "StreetPartial" ||
              validationResult == "PremisesPartial" ||
              validationResult == "Multiple") //Address potentially valid but more details are required to select a valid address
      {
        if (addressMatches.Length > 0)
        {
          // Goes on only when at least one candidate has the minimum fields checked by
          // IsAddressValid.
          if (ValidateAddresses(addressMatches))
          {
            AddressMatches results = new AddressMatches(addressMatches);
            if (informUser)
            {
              DialogResult dr = results.ShowDialog();
              string address  = results.SelectedAddress;
              // Yes means a candidate was chosen. Its comma-separated text is split into up to six
              // parts and sent back to the service to get the full field array.
              if (results.ReturnValue == DialogResult.Yes)
              {
                bUpdateRequired = true;
                addressResult   = address.Split(',');

                addressLine1   = addressResult.Length > 0 ? addressResult[0] : "";
                street         = addressResult.Length > 1 ? addressResult[1] : "";
                district       = addressResult.Length > 2 ? addressResult[2] : "";
                town           = addressResult.Length > 3 ? addressResult[3] : "";
                county         = addressResult.Length > 4 ? addressResult[4] : "";
                postCode       = addressResult.Length > 5 ? addressResult[5] : "";

                validationResult = service.VerifyAddressAndReturnMatches(addressLine1, street, district, town, county, postCode, ref addressResult, ref addressMatches);
                // If this second call returns another status, result stays NotSet while the flag
                // remains set. CheckAddress then still copies fields whenever the new array has 11
                // entries.
                if (validationResult == "Verified" || validationResult == "InteractionRequired")
                {
                  result = QASSearchResult.Updated;
                }
              }
              else
              {
                return QASSearchResult.Match;
              }
            }
            else
            {
              // No choice can be made in silent mode, so candidate lists are reported as NotFound.
              return QASSearchResult.NotFound;
            }
          }
          else
          {
            if (informUser)
            {
              BriterioMessageBox.Show(ADDRESS_NOT_FOUND, messageTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false, true, true);
            }
            return QASSearchResult.NotFound;
          }
        }
        else
        {
          if (informUser)
          {
            BriterioMessageBox.Show(ADDRESS_NOT_FOUND, messageTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false, true, true);
          }
          result = QASSearchResult.NotFound;
        }
      }
      else
      {
        if (informUser)
        {
          BriterioMessageBox.Show(ADDRESS_NOT_FOUND, messageTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false, true, true);
        }
        result = QASSearchResult.NotFound;
      }
    }
      else
      {
        if (informUser)
        {
          // result is still NotSet here. The QASAddress check treats that as acceptable, and the
          // XML path records it as NotFound.
          BriterioMessageBox.Show("Sorry, the address verification system is not available. Please try again later", messageTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
      }

      return result;
    }

    /// <summary>
    /// True when any one candidate passes IsAddressValid; an empty array gives false.
    /// </summary>
    private static bool ValidateAddresses(string[] addresses)
    {
      bool isValid = false;
      foreach(string address in addresses)
      {
        if (IsAddressValid(address))
        {
          isValid = true;
        }
      }
      return isValid;
    }

    private static bool IsAddressValid(string address)
    {
      string[] addressLines = address.Split(',');

      string addressLine1 = addressLines.Length > 0 ? addressLines[0] : "";
      string street       = addressLines.Length > 1 ? addressLines[1] : "";
      string district     = addressLines.Length > 2 ? addressLines[2] : "";
      string town         = addressLines.Length > 3 ? addressLines[3] : "";
      string county       = addressLines.Length > 4 ? addressLines[4] : "";
      string postCode     = addressLines.Length > 5 ? addressLines[5] : "";

      if (addressLine1.Length > 0 && street.Length > 0 && town.Length > 0 && postCode.Length > 0)
      {
        return true;
      }
      return false;
    }

    #endregion

    #region Private Fields
    /// <summary>
    /// Positions of each field in the 11-element array returned by the service, used by
    /// CheckAddress and by the completeness checks in SearchAddress.
    /// </summary>
    private const int ORGANISATION          = 0;
    private const int BUILDING_NAME         = 1;
    private const int SUB_BUILDING_NAME     = 2;
    private const int SUB_BUILDING_NUMBER   = 3;
    private const int BUILDING_NUMBER       = 4;
    private const int THOROUGHFARE          = 5;
    private const int PO_BOX                = 6;
    private const int DEPENDANT_LOCALITY    = 7;
    private const int TOWN                      = 8;
    private const int COUNTY                  = 9;
    private const int POSTCODE                = 10;
    private static Regex m_removeNonNumeric = new Regex("[^][0-9]");
    /// <summary>
    /// RTF text shown for every not-found outcome when the user is to be informed.
    /// </summary>
    private const string ADDRESS_NOT_FOUND = @"{\rtf\ansi" + @"{\pard\qc\fs16 Sorry the details you have entered have not been found on our " +
                                              @"address verification system, please check and retry. If you are sure the details you have " +
                                              @"entered are correct then please proceed with the rest of the application. " +
                                              @"\par}" + @"{\pard\qc\fs14\sb20 If you use the Quick Address System (QAS), terms and conditions apply. " +
                                              @"Please see Legal Notice in Useful Downloads \line section for further details.\par}" + @"}";

  }

  # endregion
}
