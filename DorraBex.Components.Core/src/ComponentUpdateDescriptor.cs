/*
 * Adds to a version descriptor the nullable version an update applies from, which is left out of
 * XML serialization.
 */
using System.Xml.Serialization;


namespace DorraBex.Components.Core
{
  public class ComponentUpdateDescriptor : ComponentVersionDescriptor
  {
    private int? sourceVersion;
    [XmlIgnore]
    public int? FromVersion
    {
      get { return sourceVersion; }
      set
      {
        sourceVersion = value;
      }
    }
  }
}
