/*
 * Treats one KFI form node as a property. Its country is read from and written to the value
 * attribute of the cboCountryOfProperty field under data, and its mortgage details are built over
 * that data child.
 */
using System;
using System.Xml;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.XmlUtils;

namespace DorraBex.Offline.Forms.Shared.Model.KFI;

public class KfiProperty : IProperty
{
    private readonly XmlNode _propertyNode;
    
    public KfiProperty(XmlNode propertyNode)
    {
        _propertyNode = propertyNode;
    }
    
    /// <summary>
    /// Fixed at 1 for every instance.
    /// </summary>
    public int Position => 1;

    public bool IsPrimaryResidence => throw new NotImplementedException();

    public bool RelativeToOccupy { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

    public string Location 
    { 
        get => _propertyNode.SelectSingleNodeAsString("data/field[@name='cboCountryOfProperty']/@value"); 
        set => XmlUtils.SetInnerText(_propertyNode, "data/field[@name='cboCountryOfProperty']/@value", value);
    }

    /// <summary>
    /// The null-forgiving operator only silences the compiler; a missing data child still reaches
    /// KfiMortgageDetails as null.
    /// </summary>
    public IMortgageDetails MortgageDetails => new KfiMortgageDetails(_propertyNode.SelectSingleNode("data")!);
    
    public IPropertyDescription PropertyDescription => throw new NotImplementedException();
}
