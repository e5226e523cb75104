/*
 * Static lookups that turn ids and codes into display text from a reference data XML tree, which
 * is either passed in by the caller or fetched through ReferenceDataManager. Several lookups
 * return an empty string when nothing matches, while GetListItemFromText works the other way, from
 * text to a numeric id. Lookups written with a leading /referencedata path are evaluated from the
 * document root, so any node of that document can be passed. Information message lookups are
 * relative and need the node that holds information_messages.
 */
using System.Runtime.CompilerServices;
using System.Xml;
using DorraBex.Offline.Storage;
using DorraBex.Registration.Core;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Forms.Shared.Model
{
/// <summary>
/// Summary description for RefDataModel.
/// </summary>
public sealed class RefDataModel
{
#region Private constructor

    /// <summary>
    /// Private so the class is never instantiated; every member is static.
    /// </summary>
    private RefDataModel()
    {
    }

    private static XmlNode GetRefData()
    {
        // Used by the overloads that take no refData argument, so each of their calls asks the
        // manager again.
        var refDataMgr = ReferenceDataManager.GetReferenceDataManager();
        return refDataMgr.GetData(".");
    }

    /// <summary>
    /// Quotes a value as an XPath string literal, since XPath 1.0 has no escape inside literals.
    /// With no single quote it uses single quotes. With single but no double quotes it uses double
    /// quotes, so a'b becomes "a'b". With both it splits at each single quote, so a'b"c becomes
    /// concat('a', "'", 'b"c').
    /// </summary>
    private static string ToXPathLiteral(string value)
    {
        if (value == null || value.IndexOf('\'') < 0)
        {
            return "'" + value + "'";
        }
        if (value.IndexOf('"') < 0)
        {
            return "\"" + value + "\"";
        }
        return "concat('" + value.Replace("'", "', \"'\", '") + "')";
    }

#endregion

#region Public methods

    #region Valuation Type

    /// <summary>
    /// More succint info about the Valuation Type
    /// </summary>
/// <param name="valuationType">Valuation Type is decimal. so far 1 and 5 are used</param> 
/// <param name="refData">reference data</param>
/// <returns></returns>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public static string GetValuationTypeDetail(int valuationType, XmlNode refData)
    {
        // The Synchronized attribute on these static methods locks on the RefDataModel type, so
        // calls to them run one at a time across threads.
        string detail = string.Empty;
        // Only the two listed valuation types map to a message; any other value returns the empty
        // detail. A listed type requires its message node to be present in refData.
        switch (valuationType)
        {
            case (int)ValuationType.MORTRPT:
                detail = refData.SelectSingleNode("information_messages/messages[@ixvelor_id='IM0001']").InnerText;
                break;
            case (int)ValuationType.CUSTOMBUILD:
                detail = refData.SelectSingleNode("information_messages/messages[@ixvelor_id='IM0005']").InnerText;
                break;
        }             
    
        return detail;
    }

    /// <summary>
    /// Valuation Details
    /// </summary>
    /// <param name="valuationDetail"><see cref="ValuationDetailState"/></param>
    /// <param name="refData">reference data</param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public static string GetValuationTypeDetail(ValuationDetailState valuationDetail, XmlNode refData)
    {
        string detail = string.Empty;
        // Each of the four states maps to the message code in its name; other states return the
        // empty detail.
        switch (valuationDetail)
        {
            case ValuationDetailState.TranscriptRequired_IM0006:
                detail = refData.SelectSingleNode("information_messages/messages[@ixvelor_id='IM0006']").InnerText;
                break;
            case ValuationDetailState.EstateAgentDetailsToArrangeValuation_IM0007:
                detail = refData.SelectSingleNode("information_messages/messages[@ixvelor_id='IM0007']").InnerText;
                break;
            case ValuationDetailState.PersonDetailsToConductValuation_IM0023:
                detail = refData.SelectSingleNode("information_messages/messages[@ixvelor_id='IM0023']").InnerText;
                break;
            case ValuationDetailState.EstateAgentDetailsToConductValuation_IM0024:
                detail = refData.SelectSingleNode("information_messages/messages[@ixvelor_id='IM0024']").InnerText;
                break;
        }             

        return detail;
    }      

    /// <summary>
    /// Max allowed loan for direct valuation
    /// </summary>
    /// <remarks>
    /// If the configured value cannot be read as a number then return a default value of 500K
    /// </remarks>
    /// <param name="refData">reference data</param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public static int GetDirectValuationMaxLoan(XmlNode refData)
    {
        // This is only the fallback passed to ConvertToInt for unreadable text; a missing node
        // does not fall back but throws.
        var maxLoan = 500000;
        var directValuationNode = refData.SelectSingleNode("/referencedata/DirectValuation/MaxSecuredLoan");
        if(directValuationNode == null)
        {
           throw new XmlException("DirectValuation/MaxSecuredLoan not found in refData");
        }
        maxLoan = Utils.ConvertToInt(directValuationNode.InnerText, maxLoan);
        return maxLoan;
    }

    #endregion

    #region Title methods

    public static string GetTitle(string titleIxvelorId)
    {
       return GetTitle(titleIxvelorId, GetRefData());
    }

    /// <summary>
    /// Return the title by the IxveLor_Id
    /// </summary>
    /// <param name="titleIxvelorId">IxveLor_Id for title</param>
    /// <param name="refData">reference data</param>
    /// <returns>title description</returns>
    public static string GetTitle(string titleIxvelorId, XmlNode refData)
    {
        string title = string.Empty;

        // The id is inserted as given between single quotes, so it must itself contain no single
        // quote.
        XmlNode node = refData.SelectSingleNode(string.Format("/referencedata/lists/title/value[@ixvelor_id = '{0}']", titleIxvelorId));
        
        if (null != node)
        {
            title = node.InnerText;
        }

        return title;
    }

    #endregion

    #region Valuation type

    public static string GetValuationType(string valuationTypeId, XmlNode refData)
    {
        string detail = string.Empty;
        XmlNode node = refData.SelectSingleNode(string.Format("/referencedata/lists/property/valuation_type/value[@ixvelor_id='{0}']", valuationTypeId));
        if (node != null)
        {
            detail = node.InnerText;
        }
        return detail;
    }

    #endregion

    public static string GetRepaymentMethod(string repaymentId, XmlNode refData)
    {
        string detail = string.Empty;
        XmlNode node = refData.SelectSingleNode(string.Format("/referencedata/lists/repayment_method/value[@ixvelor_id='{0}']", repaymentId));
        if (node != null)
        {
            detail = node.InnerText;
        }
        return detail;
    }

    public static string GetInformationMessage(string ixvelorId, XmlNode refData)
    {
        // Unlike GetValuationTypeDetail, this reads the value child of the message element rather
        // than the whole text of the message element.
        return XmlUtils.GetInnerText(refData, string.Format("information_messages/messages[@ixvelor_id = '{0}']/value", ixvelorId));
    }

    public static int GetListItemFromText(string listXpath, string lookupValue)
    {
        XmlNode refData = GetRefData();
        // listXpath is placed under /referencedata as given, and each list entry is matched on its
        // whole text, so lookupValue must equal an entry exactly, including case and spacing.
        XmlNode valueNode = refData.SelectSingleNode(string.Format("/referencedata/{0}/value[.={1}]", listXpath, ToXPathLiteral(lookupValue)));
        // -1 stays only when no value matches or it has no ixvelor_id. A non-numeric ixvelor_id makes
        // TryParse set lookupId to 0.
        int lookupId = -1;
        if (valueNode != null)
        {
            XmlAttribute ixvelorIdAttr = valueNode.Attributes["ixvelor_id"];
            if (ixvelorIdAttr != null)
            {
                int.TryParse(ixvelorIdAttr.Value, out lookupId);
            }
        }
        return lookupId;
    }
    #endregion
}
}
