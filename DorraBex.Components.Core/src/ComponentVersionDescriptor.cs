/*
 * Describes one stored version of a component: name, number, creation date, creator, data location
 * and format. It can also produce an independent copy of itself. XmlInclude lets XmlSerializer
 * handle ComponentUpdateDescriptor wherever this type is declared. CreatedBy and VersionLocation
 * are excluded from XML, and ComponentName is written as an attribute.
 */
using System;
using System.Xml.Serialization;


namespace DorraBex.Components.Core
{
  [XmlInclude(typeof(ComponentUpdateDescriptor))]
  public class ComponentVersionDescriptor : ICloneable
  {
    private ComponentName name;
    private int version;
    private Uri location;
    private ComponentUpdateFormat format;
    private DateTime date;
    private string uploadedBy;

    public DateTime CreationDate
    {
      get { return date; }
      set { date = value; }
    }

    [XmlAttribute]
    public ComponentName ComponentName
    {
      get { return name; }
      set { name = value; }
    }

    public ComponentUpdateFormat Format
    {
      get { return format; }
      set { format = value; }
    }

    [XmlIgnore]
    public string CreatedBy
    {
      get { return uploadedBy; }
      set { uploadedBy = value; }
    }

    public int Version
    {
      get { return version; }
      set { version = value; }
    }

    [XmlIgnore]
    public Uri VersionLocation
    {
      get { return location; }
      set { location = value; }
    }


    public object Clone()
    {
      // Clone always builds the base type, so the FromVersion of a ComponentUpdateDescriptor is
      // not carried over; Format is deep-copied and VersionLocation is rebuilt from its string
      // form.
      ComponentVersionDescriptor descriptor = new ComponentVersionDescriptor();
      descriptor.ComponentName = this.ComponentName;
      descriptor.CreatedBy = CreatedBy;
      descriptor.CreationDate = CreationDate;
      if (Format != null)
      {
        descriptor.Format = (ComponentUpdateFormat)Format.Clone();
      }
      descriptor.Version = Version;
      if (VersionLocation != null)
      {
        descriptor.VersionLocation = new Uri(VersionLocation.ToString());
      }
      return descriptor;
    }

  }
}
