/*
 * Serializable holder for contextual text (Description, Control, Rtf) tagged with an
 * IllustrationType and FormType; after the empty constructor the strings are null and both enums
 * are Unknown (0).
 */
using System;
using DorraBex.Shared.Utilities.Enums;
using DorraBex.DataModel.Enums;

namespace DorraBex.Shared.Utilities.DataModel
{
    [Serializable]
    public class ContextualInfoItem
    {
        public string Description { get; set; }
        public string Control { get; set; }
        public string Rtf { get; set; }
        public IllustrationType IllustrationType { get; set; }
        public FormType FormType { get; set; }

        public ContextualInfoItem()
        {
        }
    }
}
