/*
 * Describes a view model that holds several child view models with one current at a time. Commands
 * add, delete, step through, select and reset items, while Count, CurrentIndex and IndexOf report
 * positions. Property and collection change events let bound views follow both.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Input;
using DorraBex.Framework.Interfaces;

namespace DorraBex.ViewModels
{
    public interface IOneOfManyViewModel : INotifyPropertyChanged, INotifyCollectionChanged
    {
        ICommand AddItem { get; }
        ICommand DeleteItem { get; }

        ICommand MovePrevious { get; }
        ICommand MoveNext { get; }

        ICommand Reset { get; }
        ICommand SelectItem { get; }

        int Count { get; }

        int CurrentIndex { get; }

        int IndexOf(IViewModel viewModel);

        void SetSelectedIndex(int index);

        IEnumerable<IViewModel> ViewModels { get; }

        string StatusTextPrefix { get; set; }
    }
}
