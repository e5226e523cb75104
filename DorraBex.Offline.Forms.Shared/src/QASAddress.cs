/*
 * Holds one postal address as eight strings, optionally tied to the XML nodes they were read from.
 * The node constructor caches each node's inner text, treating a missing node or the text "{null}"
 * as empty. Callers change the string properties, and QuickAddressWrapper.VerifyAddress may
 * replace them with a verified address and set SearchResult. Update then writes the strings back
 * into the same nodes. GetDisplayAddress builds a single comma-separated line for display.
 */
using System;
using System.Xml;

namespace DorraBex.Offline.Forms.Shared
{
  public class QASAddress
  {
    #region Public Methods

    /// <summary>
    /// With this constructor all strings and nodes start null, so the string properties must be set
    /// before GetDisplayAddress reads their lengths.
    /// </summary>
    public QASAddress()
    {
    }

    /// <summary>
    /// Keeps the node references for a later Update and caches their text; any node may be null and
    /// then yields an empty string.
    /// </summary>
    public QASAddress(XmlNode houseName, XmlNode flatOrFloorNumber, XmlNode houseNumber, XmlNode street, XmlNode district,
                      XmlNode town, XmlNode county, XmlNode postCode)
    {
      m_houseNameNode        = houseName;
      m_flatOrFloorNumberNode = flatOrFloorNumber;
      m_houseNumberNode       = houseNumber;
      m_streetNode           = street;
      m_districtNode         = district;
      m_townNode             = town;
      m_countyNode           = county;
      m_postCodeNode         = postCode;

      m_houseName        = GetInnerText(m_houseNameNode);
      m_flatOrFloorNumber = GetInnerText(m_flatOrFloorNumberNode);
      m_houseNumber       = GetInnerText(m_houseNumberNode);
      m_street           = GetInnerText(m_streetNode);
      m_district         = GetInnerText(m_districtNode);
      m_town             = GetInnerText(m_townNode);
      m_county           = GetInnerText(m_countyNode);
      m_postCode         = GetInnerText(m_postCodeNode);
    }

    #endregion

    #region Private Methods

    private string GetInnerText(XmlNode node)
    {
      // The literal text "{null}" is treated the same as a missing node, so such a field becomes
      // empty rather than showing that marker.
      if (node != null && node.InnerText != "{null}")
      {
        return node.InnerText;
      }
      return string.Empty;
    }

    /// <summary>
    /// Writes the cached strings back into the nodes given to the constructor. The flat node is
    /// optional; every other node must be non-null.
    /// </summary>
    public void Update()
    {
      m_houseNameNode.InnerText = m_houseName;
      if (m_flatOrFloorNumberNode != null)
      {
        m_flatOrFloorNumberNode.InnerText = m_flatOrFloorNumber;
      }
      // House number is cut to at most six characters, e.g. "1234567A" is written as "123456".
      m_houseNumberNode.InnerText = m_houseNumber.Substring(0, m_houseNumber.Length > 6 ? 6 : m_houseNumber.Length);
      m_streetNode.InnerText     = m_street;
      m_districtNode.InnerText  = m_district;
      m_townNode.InnerText        = m_town;
      m_countyNode.InnerText    = m_county;
      m_postCodeNode.InnerText   = m_postCode;
    }

    /// <summary>
    /// Joins every non-empty field with ", " in fixed order. For example, house number "14", street
    /// "High St" and postcode "AB1-2CD" give "14, High St, AB1 2CD".
    /// </summary>
    public string GetDisplayAddress()
    {
      System.Text.StringBuilder sb = new System.Text.StringBuilder();
      if (m_houseName.Length > 0)
      {
        sb.Append(m_houseName + ", ");
      }
      if (m_flatOrFloorNumber.Length > 0)
      {
        sb.Append(m_flatOrFloorNumber + ", ");
      }
      if (m_houseNumber.Length > 0)
      {
        sb.Append(m_houseNumber + ", ");
      }
      if (m_street.Length > 0)
      {
        sb.Append(m_street + ", ");
      }
      if (m_district.Length > 0)
      {
        sb.Append(m_district + ", ");
      }
      if (m_town.Length > 0)
      {
        sb.Append(m_town + ", ");
      }
      if (m_county.Length > 0)
      {
        sb.Append(m_county + ", ");
      }
      if (m_postCode.Length > 0)
      {
        // Hyphens in the postcode become spaces, reversing the hyphen form that
        // QuickAddressWrapper.CheckAddress stores.
        sb.Append(m_postCode.Replace("-", " ") + ", ");
      }

      string address = sb.ToString();
      // Removes the trailing ", " left by the last field. When all fields are empty the result is
      // an empty string.
      if (address.Length > 2)
      {
        address = address.Substring(0, sb.Length - 2);
      }
      return address;
    }

    #endregion

    #region Public Properties

    public string HouseName
    {
      get
      {
        return m_houseName;
      }
      set
      {
        m_houseName = value;
      }
    }

    public string FlatOrFloorNumber
    {
      get
      {
        return m_flatOrFloorNumber;
      }
      set
      {
        m_flatOrFloorNumber = value;
      }
    }

    public string HouseNumber
    {
      get
      {
        return m_houseNumber;
      }
      set
      {
        m_houseNumber = value;
      }
    }

    public string Street
    {
      get
      {
        return m_street;
      }
      set
      {
        m_street = value;
      }
    }

    public string District
    {
      get
      {
        return m_district;
      }
      set
      {
        m_district = value;
      }
    }

    public string Town
    {
      get
      {
        return m_town;
      }
      set
      {
        m_town = value;
      }
    }

    public string County
    {
      get
      {
        return m_county;
      }
      set
      {
        m_county = value;
      }
    }

    public string PostCode
    {
      get
      {
        return m_postCode;
      }
      set
      {
        m_postCode = value;
      }
    }

    public string Description
    {
      get
      {
        return m_addressDescription;
      }
      set
      {
        m_addressDescription = value;
      }
    }

    /// <summary>
    /// Set by QuickAddressWrapper.VerifyAddress to the outcome of the last check on this address.
    /// </summary>
    public QASSearchResult SearchResult
    {
      get
      {
        return m_searchResult;
      }
      set
      {
        m_searchResult = value;
      }
    }

    #endregion

    #region Private members

    private string m_houseName;
    private string m_flatOrFloorNumber;
    private string m_houseNumber;
    private string m_street;
    private string m_district;
    private string m_town;
    private string m_county;
    private string m_postCode;
    private string m_addressDescription;

    /// <summary>
    /// References into the source XML document used by Update. All of them are null after the
    /// default constructor.
    /// </summary>
    private XmlNode m_houseNameNode;
    private XmlNode m_flatOrFloorNumberNode;
    private XmlNode m_houseNumberNode;
    private XmlNode m_streetNode;
    private XmlNode m_districtNode;
    private XmlNode m_townNode;
    private XmlNode m_countyNode;
    private XmlNode m_postCodeNode;
    private QASSearchResult m_searchResult;

    #endregion
  }
}
