/*
 * Static conversions in both directions between the client-side descriptor and format types and
 * the service's ComponentDescriptor and format types, used by ComponentUpdateService. Enum values
 * travel as their name strings. Dates go out as UTC and come back in local time. A missing source
 * version is sent as -1. Inbound descriptors are always built as ComponentUpdateDescriptor, and
 * callers may handle them as ComponentVersionDescriptor.
 */
using System;
using System.Diagnostics;
using System.Xml;


using DorraBex.Components.Core.Service;

namespace DorraBex.Components.Core
{
  internal class Translator
  {
    /// <summary>
    /// The private constructor keeps the class from being instantiated; all members are static.
    /// </summary>
    private Translator()
    {
    }

    public static string Translate(ComponentName? source)
    {
      // Null yields null; otherwise the result is the enum member's name, so ComponentName.Unknown
      // becomes "Unknown".
      return (source == null) ? (null) : (((ComponentName)source).ToString());
    }

    public static ComponentName TranslateComponentName(string source)
    {
      ComponentName name = ComponentName.Unknown;
      try
      {
        // A null name maps to Unknown. A string that is not a member name raises
        // ArgumentException, which is traced as a warning and also yields Unknown. This Enum.Parse
        // overload is case-sensitive.
        name = (ComponentName)((source == null) ? (ComponentName.Unknown) : (System.Enum.Parse(typeof(ComponentName), source)));
      }
      catch (ArgumentException)
      {
        Trace.TraceWarning("Failed to parse component name '{0}' into enumeration value", source);
      }
      return name;
    }

    public static UpdateFormatType TranslateFormatType(string source)
    {
      return (UpdateFormatType)((source == null) ? (null) : (System.Enum.Parse(typeof(UpdateFormatType), source)));
    }

    public static string Translate(Uri source)
    {
      return (source.ToString());
    }

    public static ComponentDescriptor Translate(ComponentVersionDescriptor source)
    {
      ComponentDescriptor descriptor = new ComponentDescriptor();
      // Converted to UTC for the service; the inbound translation converts it back with
      // ToLocalTime.
      descriptor.date = source.CreationDate.ToUniversalTime();
      descriptor.name = Translate(source.ComponentName);
      descriptor.uploadedBy = source.CreatedBy;
      descriptor.version = source.Version;
      // Location and format stay unset on the wire descriptor when they are null.
      if (source.VersionLocation != null)
      {
        descriptor.dataLocation = source.VersionLocation.ToString();
      }
      if (source.Format != null)
      {
        descriptor.format = Translate(source.Format);
      }
      return descriptor;
    }


    public static ComponentDescriptor Translate(ComponentUpdateDescriptor source)
    {
      ComponentDescriptor descriptor = new ComponentDescriptor();
      descriptor.date = source.CreationDate.ToUniversalTime();
      descriptor.name = Translate(source.ComponentName);
      descriptor.uploadedBy = source.CreatedBy;
      descriptor.version = source.Version;
      descriptor.dataLocation = source.VersionLocation.ToString();
      if (source.Format != null)
      {
        descriptor.format = Translate(source.Format);
      }
      // -1 stands for no source version. The inbound translation sets FromVersion only for values
      // above -1, so 0 round-trips as 0, while null becomes -1 and comes back as null.
      descriptor.sourceVersion = (source.FromVersion == null) ? (-1) : (source.FromVersion.Value);
      return descriptor;
    }

    public static ComponentUpdateDescriptor Translate(ComponentDescriptor source)
    {
      ComponentUpdateDescriptor descriptor = new ComponentUpdateDescriptor();
      descriptor.ComponentName = TranslateComponentName(source.name);
      descriptor.CreatedBy = source.uploadedBy;
      // When the service sends no date, CreationDate keeps its default value.
      if (source.date != null)
      {
        descriptor.CreationDate = source.date.Value.ToLocalTime();
      }
      descriptor.Version = source.version;
      if (source.format != null)
      {
        descriptor.Format = Translate(source.format);
      }
      descriptor.VersionLocation = new Uri(source.dataLocation);
      if (source.sourceVersion > -1)
      {
        descriptor.FromVersion = source.sourceVersion;
      }

      return descriptor;
    }

    public static ComponentUpdateFormat Translate(DorraBex.Components.Core.Service.ComponentUpdateFormat source)
    {
      return new ComponentUpdateFormat()
              {
                Checksum = source.checksum,
                FormatType = TranslateFormatType(source.formatType),
                Size = source.size
              };
    }

    public static DorraBex.Components.Core.Service.ComponentUpdateFormat Translate(ComponentUpdateFormat source)
    {
      var target = new DorraBex.Components.Core.Service.ComponentUpdateFormat();
      target.checksum = source.Checksum;
      // The format type is sent by enum name and parsed back by TranslateFormatType.
      target.formatType = source.FormatType.ToString();
      target.size = source.Size;
      return target;
    }


    public static string Translate(XmlDocument document)
    {
      // Only the root element's outer XML is sent, so an XML declaration and any nodes outside the
      // root are dropped.
      return (document.DocumentElement.OuterXml);
    }

  }
}
