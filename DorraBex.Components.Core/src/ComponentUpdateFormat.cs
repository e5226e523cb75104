/*
 * Holds the size, format type and checksum of a component update's data, and can copy itself.
 */
using System;
using System.Xml.Serialization;


using Translator = DorraBex.Components.Core.Translator;

namespace DorraBex.Components.Core
{
  public class ComponentUpdateFormat : ICloneable
  {
    private int size;
    private UpdateFormatType updateFormatType;
    private string checksum;

    public int Size
    {
      get { return size; }
      set { size = value; }
    }

    public UpdateFormatType FormatType
    {
      get { return updateFormatType; }
      set { updateFormatType = value; }
    }

    public string Checksum
    {
      get { return checksum; }
      set { checksum = value; }
    }

    /// <summary>
    /// Clone copies all three values into a new instance; Translator converts this type to and from
    /// the service's own format type, using the format type's enum name.
    /// </summary>
    public object Clone()
    {
      var format = new ComponentUpdateFormat();
      format.Checksum = Checksum;
      format.FormatType = FormatType;
      format.Size = Size;
      return format;
    }
  }

}
