using System;

namespace DorraBex.ViewModels
{
    /// <summary>
    /// Puts the sub tab in the printed form even while it is not relevant on screen.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PrintFormRelevantAttribute : Attribute
    {
    }
}
