/*
 * Exposes four affordability figures that are stored as text in named field children of one form
 * data node. It reads them as numbers and writes them back as invariant-culture text. Getters
 * return 0 when the field or its text is absent. Setters go through UpdateFieldInnerText, which
 * changes only a field that already exists.
 */
using System.Globalization;
using System.Xml;
using DorraBex.Utilities.XmlUtils;

namespace DorraBex.Offline.Forms.Shared.Model.FAF;
public class FafAffordability : IAffordability
{
    private readonly XmlNode _formData;

    public FafAffordability(XmlNode formData)
    {
        _formData = formData;
    }
    
    public int MonthlyRepayment
    {
        get { return _formData.SelectSingleNodeAsInt("field[@name='tbMonthlyMortgagePayment']/text()", 0); }
        set { UpdateFieldInnerText("tbMonthlyMortgagePayment", value.ToString(CultureInfo.InvariantCulture)); }
    }

    public int MonthlyRepaymentAtSvr
    {
        get { return _formData.SelectSingleNodeAsInt("field[@name='tbMonthlyMortgagePaymentAtSVR']/text()", 0); }
        set { UpdateFieldInnerText("tbMonthlyMortgagePaymentAtSVR", value.ToString(CultureInfo.InvariantCulture)); }
    }

    public int MonthlyRepaymentAtIncreasedSvr
    {
        get { return _formData.SelectSingleNodeAsInt("field[@name='tbMonthlyMortgagePaymentWith1PcIncreaseAtSVR']/text()", 0); }
        set { UpdateFieldInnerText("tbMonthlyMortgagePaymentWith1PcIncreaseAtSVR", value.ToString(CultureInfo.InvariantCulture)); }
    }

    public byte PercentIncreasedSvr
    {        
        // Read as a byte, so this percentage is held in the range 0 to 255.
        get { return _formData.SelectSingleNodeAsByte("field[@name='percentIncreaseSVR']/text()", 0); }
        set { UpdateFieldInnerText("percentIncreaseSVR", value.ToString(CultureInfo.InvariantCulture)); }
    }
    private void UpdateFieldInnerText(string fieldName, string innerText)
    {
        // A missing field is not created, so a set on a form without that field is dropped and its
        // getter keeps returning 0.
        var fieldNode = _formData.SelectSingleNode($"field[@name='{fieldName}']");
        if (fieldNode != null)
        {
            fieldNode.InnerText = innerText;
        }
    }
}
