/*
 * Empty attributes with no members; code detects them by type alone, as the adaptor does for
 * padded values.
 */
using System;

namespace DorraBex.DataModel.LegacyIntegration.Attributes
{
    public class LegacyXmlUpdateAttribute : Attribute
    {
    }

    public class LegacyXmlIgnoreCollectionEventsAttribute : Attribute
    {
    }

    public class LegacyXmlPadValueForTransformAttribute : Attribute
    {
    }
}
