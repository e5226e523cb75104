using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace DorraBex.Offline.Forms.Shared.Model.KFI;

/// <summary>
/// Property list collection for KFI illustrations
/// </summary>
public class KfiPropertyList : IPropertyList<IProperty>
{
    private readonly XmlNode _formData;
        
    /// <summary>
    /// Creates a new instance of the <see cref="KfiPropertyList"/> class.
    /// </summary>
    /// <param name="formData">The overall form data.</param>
    public KfiPropertyList(XmlNode formData)
    {
        _formData = formData;
    }

    public IProperty this[int index] 
    {
        get 
        { 
            // Indexes above Count - 1 are rejected before the node list is queried.
            if (index > Count - 1)
			{
				throw new System.IndexOutOfRangeException();
			}

            // The node list is selected again on every access, not cached.
            var properties = GetInScopeProperties();
			var node = new KfiProperty(
				properties[index]);
			return node;
		}
    }

    public int Count => GetInScopeProperties().Count;

    /// <summary>
    /// Calculates which properties are in-scope for the application
    /// </summary>
    /// <returns>An XmlList containing the in-scope properties</returns>
    protected XmlNodeList GetInScopeProperties()
    {
        // "." selects the form node itself. That makes Count 1 and treats the whole form as the
        // only property.
        return _formData.SelectNodes(".");
    }
    
    /// <summary>
    /// Get an enumerator for the list of properties.
    /// </summary>
    public IEnumerator<IProperty> GetEnumerator()
    {
        foreach (XmlNode node in GetInScopeProperties().Cast<XmlNode>())
        {
            yield return new KfiProperty(node);
        }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
