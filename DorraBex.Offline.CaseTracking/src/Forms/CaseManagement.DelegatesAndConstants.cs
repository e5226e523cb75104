/*
 * Holds helpers, keyboard filtering, result codes and delegate signatures for the case management
 * form. GetResponseElement normalises a response to its root element. BeforeFafPrepopulation runs
 * a dip decision check before prepopulation and reports the outcome through its event args. The
 * KeyDown and KeyPress handlers cooperate through the shared numberEnteredInRef flag: WinForms
 * raises KeyDown first, which decides whether the key is allowed, and KeyPress then swallows the
 * character if it is not.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.Security;
using System.Security.Cryptography;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Storage;
using DorraBex.Offline.CaseTracking;
using DorraBex.Offline.CaseTracking.CaseTracking;
using DorraBex.Offline.CaseTracking.FormServices;
using DorraBex.Offline.XmlManager;
using DorraBex.Offline.CaseTracking.DataGrids;
using DorraBex.Offline.UserData;
using DorraBex.Offline.Validation;
using DorraBex.Utilities;
using Microsoft.Win32;
using DorraBex.Offline.Auditing;
using DorraBex.Offline.CaseTracking.Decisions;

namespace DorraBex.Offline.CaseTracking.Forms
{
  public partial class CaseManagement : System.Windows.Forms.Form, ICaseTracker
  {
    /// <summary>
    /// A document yields its DocumentElement and a null argument yields null, since the cast of
    /// null succeeds. Any other non-element node, such as an attribute, makes the cast throw
    /// InvalidCastException.
    /// </summary>
    private XmlElement GetResponseElement(XmlNode responseData)
    {
        if (responseData is XmlDocument)
        {
            return ((XmlDocument)responseData).DocumentElement;
        }

        return (XmlElement)responseData;
    }

    /// <summary>
    /// Invalid maps to Error and Cancelled maps to Cancelled, and both return with args.Case
    /// unchanged. Any result not listed leaves the args untouched, so prepopulation proceeds with
    /// the original case.
    /// </summary>
    private void BeforeFafPrepopulation(object sender, BeforeFafPrepopulateEventArgs args)
    {
        var decisionChecker = new DecisionChecker(this);
        var formInfo = FormInfoManager.GetFormInfo(args.Case.FormID.ToString());
        var dipCheckResult = decisionChecker.CheckDipDecision(formInfo);
        switch (dipCheckResult)
        {
            case DecisionCheckResult.Invalid:
                args.Status = BeforeFafPrepopulateEventArgs.EventStatus.Error;
                return;
            case DecisionCheckResult.Cancelled:
                args.Status = BeforeFafPrepopulateEventArgs.EventStatus.Cancelled;
                return;
            case DecisionCheckResult.OkUpdatesApplied:
                {
                    // The selection has to be refreshed before GetFirstSelectedCase reads it, so
                    // args.Case is replaced with the case reloaded after the decision updates were
                    // applied.
                    SelectCaseByFormID(args.Case.FormID, true);
                    args.Case = GetFirstSelectedCase();
                    return;
                }
        }
    }

    // method to enforce the numeric entry in the case reference
    
    private void tbApplicationID_KeyDown(object sender, KeyEventArgs e)
    {
      // Any modifier blocks the key, so Shift+D8, which would type '*', is rejected even though D8
      // is a digit key. Without modifiers, top-row and numpad digits, Back, Delete, Subtract and
      // OemMinus are allowed, so a minus sign can be typed along with digits.
      if (e.Alt || e.Control || e.Shift)
      {
        numberEnteredInRef = false;
      }
      else if (((e.KeyCode >= Keys.D0) && (e.KeyCode <= Keys.D9)) || ((e.KeyCode >= Keys.NumPad0) && (e.KeyCode <= Keys.NumPad9))
        || e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete || e.KeyCode == Keys.Subtract || e.KeyCode == Keys.OemMinus)
      {
        // numeric key pressed, allow.
        numberEnteredInRef = true;
      }
      else
      {
        // dis-allow this non-numeric key
        numberEnteredInRef = false;
      }
    }

    // method to work out whether a key pressed was a number (only allow certain fields to be updated with numbers,
    // as they are dipstats numbers and hence only consist of numbers
    private void tbApplicationID_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Setting Handled stops the character from reaching the text box, so a key rejected in
      // KeyDown produces no text.
      if (!numberEnteredInRef)
      {
        e.Handled = true;
      }
    }

    // used as private class for maintaing selected listitems in listview
    private class SelectedListItem
    {
      /// <summary>
      /// Pairs a list item's type with its form ID. Both values are set only here because the
      /// setters are private.
      /// </summary>
      public SelectedListItem(string type, string formId)
      {
        Type = type;
        FormID = formId;
      }
      
      public string Type { get; private set; }
      public string FormID { get; private set; }
      
    }
    private static int HEADER_SPACER = 2;

    // Outcomes of CaseTrackByApplicationID, which CaseTrackSelector turns into messages.
    public const int CASETRACK_NOSELECTION_GIVESOLUTION = 0;
    /// <summary>
    /// These codes run from 0 down to -10, which keeps them apart from CaseTrackWorked (1), so a
    /// single int can carry either a success or the reason for failure.
    /// </summary>
    public const int CASETRACK_INVALIDSELECTION = -1;
    public const int CASETRACK_NOSELECTION = -2;
    public const int CASETRACK_FAILED = -3;
    public const int CASETRACK_NOTSUBMITTED = -4;
    public const int CASETRACK_HASFULLAPP_MULTIPLE = -5;
    public const int CASETRACK_HASNODECISION_MULTIPLE = -6;
    public const int CASETRACK_CONTAINSILLUSTRATION = -7;
    public const int CASETRACK_CANTCASETRACK_SINGLE = -8;
    public const int CASETRACK_CANTCASETRACK_MULTIPLE = -9;
    public const int CASETRACK_TOOMANYROWSSELECTED = -10;

    /// <summary>
    /// This is the success value that sits alongside the zero and negative constants above.
    /// </summary>
    public enum CaseTrackSelectorResult
    {
      CaseTrackWorked = 1
    }

    /// <summary>
    /// The display and UI-update callbacks both take the target grid and the ArrayList bound to it.
    /// </summary>
    internal delegate void DisplayResultsCallback(ScrolledDataGrid grid, ArrayList gridsDataSource);
    public delegate void EnableExportEvent(bool enabled);
    private delegate void NotifyUserEvent(string message);
    public delegate void OpenCaseTrackDetails(int rowNumber, ArrayList gridsDataSource);
    private delegate void ReinstateSelectionCallback(ArrayList selectedItems);
    /// <summary>
    /// Start, Update and Stop progress are keyed by the same type string, with a total given at
    /// start and a running submitted count on each update.
    /// </summary>
    private delegate void StartCaseTrackProgress(string type, int totalNumber);
    private delegate void StopCaseTrackProgress(string type);
    private delegate void UpdateCaseTrackProgress(string type, int numSubmitted);
    private delegate void UpdateSearchIndexWithDecisionResultCallback(string decisionType, DipDecision decision);
    internal delegate void UpdateUICallback(bool performOnlineKFISearchIfApplicable, ScrolledDataGrid grid, ArrayList gridsDataSource, bool createGrid);

  }
}
