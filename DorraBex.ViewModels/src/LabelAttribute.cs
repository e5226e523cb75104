/*
 * Marks classes or properties with label text, kept as the DescriptionAttribute description, plus
 * an optional ReferenceProperty name.
 */
using System;
using System.ComponentModel;

namespace DorraBex.ViewModels
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
    public class LabelAttribute : DescriptionAttribute
    {
        public LabelAttribute()
        {
        }

        public LabelAttribute(string labelText) : base(labelText)
        {
        }

        public string ReferenceProperty { get; set; }
    }
}
