/*
 * Tracks which labelled fields of a form view model currently show an error, and reports each
 * change as a collection event. ProcessViewModel walks every sub tab of every main tab through
 * Refresh. Refresh compares the sub tab's current field infos with those remembered in _infos and
 * adds, replaces or removes entries in _errors. Watch hooks the sub tab and each field's view
 * model so that later error, relevance or visibility changes rerun Refresh for that one sub tab. A
 * main tab's IsVisible change reruns Refresh for all of its sub tabs. Selecting a listed error
 * raises MainTabSetFocus, then SubTabSetFocus, then focuses the field itself.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using DorraBex.Framework.Interfaces;
using DorraBex.ViewModels.Extensions;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels.Services
{
    /// <summary>
    /// Collects the errors of the labelled fields on the visible tabs of a form view model and
    /// keeps them up to date: an error is announced as an Add (again when its text changes) and as
    /// a Remove once it is fixed or its field, sub tab or main tab is hidden.
    /// </summary>
    public class FormViewModelErrorsService : INotifyCollectionChanged
    {
        /// <summary>
        /// Errors currently listed, in the order they were added; each one added by Refresh has
        /// HandleErrorSelected attached.
        /// </summary>
        private readonly List<FormViewModelError> _errors = new List<FormViewModelError>();
        /// <summary>
        /// Per sub tab, the ViewModelInfo instances first seen for each field; Refresh reuses these
        /// instances so that _errors can find an entry by reference.
        /// </summary>
        private readonly Dictionary<SubTabViewModelBase, List<ViewModelInfo>> _infos = new Dictionary<SubTabViewModelBase, List<ViewModelInfo>>();
        /// <summary>
        /// Pairs already hooked by Watch; a view model shared by two sub tabs is hooked once per
        /// sub tab, so each of those sub tabs gets refreshed.
        /// </summary>
        private readonly HashSet<Tuple<IViewModel, SubTabViewModelBase>> _watched = new HashSet<Tuple<IViewModel, SubTabViewModelBase>>();

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Raised with the main tab's Id as the property name when a selected error's tab is to be
        /// shown.
        /// </summary>
        public event PropertyChangedEventHandler MainTabSetFocus;

        /// <summary>
        /// Raised with the sub tab's Id as the property name, after MainTabSetFocus.
        /// </summary>
        public event PropertyChangedEventHandler SubTabSetFocus;

        public void ProcessViewModel(IFormViewModel formViewModel)
        {
            if (formViewModel == null)
            {
                return;
            }

            foreach (var mainTab in formViewModel.MainTabs.MainTabs)
            {
                // Local copy captured by the handler below, which reruns Refresh for every sub tab
                // of this main tab when the main tab is shown or hidden.
                var currentMainTab = mainTab;
                currentMainTab.PropertyChanged += (sender, args) =>
                {
                    if (args.PropertyName == "IsVisible")
                    {
                        foreach (var subTab in currentMainTab.SubTabs)
                        {
                            Refresh(currentMainTab, subTab);
                        }
                    }
                };

                // On this first pass Refresh also creates each sub tab's _infos entry and hooks
                // the sub tab.
                foreach (var subTab in mainTab.SubTabs)
                {
                    Refresh(mainTab, subTab);
                }
            }
        }

        /// <summary>
        /// Reconciles one sub tab. For example, a field that gains an error adds an entry and
        /// raises Add; if its message then changes, the entry is replaced and Add is raised again;
        /// once the field is fixed, hidden or gone, Remove is raised.
        /// </summary>
        private void Refresh(MainTabViewModel mainTab, SubTabViewModelBase subTab)
        {
            List<ViewModelInfo> known;
            // On the first visit to this sub tab, its remembered list is started and the sub tab's
            // own events are hooked.
            if (!_infos.TryGetValue(subTab, out known))
            {
                known = new List<ViewModelInfo>();
                _infos[subTab] = known;
                Watch(subTab, mainTab, subTab);
            }

            var current = new List<ViewModelInfo>();
            foreach (var found in subTab.GetViewModelInfos())
            {
                // The first info of a field is kept, so an error keeps its identity across refreshes.
                var info = known.FirstOrDefault(i => i.ViewModel == found.ViewModel && i.PropertyName == found.PropertyName);
                if (info == null)
                {
                    info = found;
                    known.Add(info);
                    Watch(info.ViewModel, mainTab, subTab);
                }
                current.Add(info);

                // Matched by reference, which works because info is always the remembered instance
                // for this field.
                var existing = _errors.FirstOrDefault(e => e.ViewModelInfo == info);
                // A field with an error on a hidden tab is not listed, and any entry it had before
                // is removed in the else branch.
                if (mainTab.IsVisible && subTab.IsVisible && info.IsRelevant && info.HasError)
                {
                    var error = new FormViewModelError(mainTab, subTab, info);
                    if (existing != null)
                    {
                        // Same text means nothing visible changed, so the existing entry stays and
                        // no event is raised.
                        if (existing.Text == error.Text)
                        {
                            continue;
                        }
                        _errors.Remove(existing);
                    }
                    error.Selected += HandleErrorSelected;
                    _errors.Add(error);
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, error));
                }
                else if (existing != null)
                {
                    Remove(existing);
                }
            }

            // Fields that are gone, e.g. of a removed list item.
            known.RemoveAll(i => !current.Contains(i));
            // Copied with ToList because Remove changes _errors while the loop runs.
            foreach (var stale in _errors.Where(e => e.Subtab == subTab && !current.Contains(e.ViewModelInfo)).ToList())
            {
                Remove(stale);
            }
        }

        private void Watch(IViewModel viewModel, MainTabViewModel mainTab, SubTabViewModelBase subTab)
        {
            // HashSet.Add returns false for a pair already present, so a pair's handlers are
            // attached only once.
            if (!_watched.Add(Tuple.Create(viewModel, subTab)))
            {
                return;
            }

            viewModel.ErrorsChanged += (sender, args) => Refresh(mainTab, subTab);
            viewModel.RelevanceChanged += (sender, propertyName) => Refresh(mainTab, subTab);
            viewModel.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == "HasRelevance" || args.PropertyName == "IsVisible")
                {
                    Refresh(mainTab, subTab);
                }
            };
        }

        private void Remove(FormViewModelError error)
        {
            // Detached so that a removed error no longer moves the focus when selected.
            error.Selected -= HandleErrorSelected;
            _errors.Remove(error);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, error));
        }

        /// <summary>
        /// Raised in this order: main tab, then sub tab, then the field's own SetFocus.
        /// </summary>
        private void HandleErrorSelected(object sender, FormViewModelErrorEventArgs args)
        {
            var mainTabSetFocus = MainTabSetFocus;
            if (mainTabSetFocus != null)
            {
                mainTabSetFocus(this, new PropertyChangedEventArgs(args.MainTab.Id));
            }

            var subTabSetFocus = SubTabSetFocus;
            if (subTabSetFocus != null)
            {
                subTabSetFocus(this, new PropertyChangedEventArgs(args.SubTab.Id));
            }

            args.ViewModelInfo.ViewModel.SetFocus(args.ViewModelInfo.PropertyName);
        }

        private void OnCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            var handler = CollectionChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
