/*
 * Defines the view model contract: change, error and relevance notification, disposal, focus
 * requests and navigation bar buttons identified by a string key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DorraBex.Framework.Model;

namespace DorraBex.Framework.Interfaces
{
    public interface INavigationBarControl
    {
        String Key { get; }
    }

    public interface IViewModel : INotifyPropertyChanged, INotifyDataErrorInfo, INotifyRelevanceChanged, IDisposable
    {
        event PropertyChangedEventHandler FocusChanged;

        void SetFocus(String propertyName);

        List<INavigationBarControl> Buttons { get; set; }

        void InitButtons();

    }
}
