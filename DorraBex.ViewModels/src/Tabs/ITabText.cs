/*
 * Combines settable tab text with visibility and property change notification.
 */
using System.ComponentModel;

namespace DorraBex.ViewModels.Tabs
{
    public interface ITabText : INotifyPropertyChanged, IVisible
    {
        string Text { get; set; }
    }
}
