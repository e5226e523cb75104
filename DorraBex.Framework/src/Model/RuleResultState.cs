/*
 * Stores rule results by property name. Update raises StateChanging before every update and
 * StateChanged only when something differs. Subclasses decide what counts as a difference:
 * RelevanceState compares IsRelevant, and ValidationState compares validity and message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorraBex.Framework.RuleEngine;
using DorraBex.Shared.Utilities;

namespace DorraBex.Framework.Model
{
    internal abstract class RuleResultState<T>
        where T : RuleResult
    {
        /// <summary>
        /// ModelCollection uses item Ids as keys. Each list can hold results from several bindings.
        /// </summary>
        internal readonly IDictionary<string, IList<T>> State = new Dictionary<string, IList<T>>();

        internal event Action<string, object> StateChanging;

        internal event Action<string> StateChanged;

        protected abstract bool HasChanged(T result, T existingResult);

        internal void Update(string propertyName, T result)
        {
            // This is raised even when the update turns out to change nothing.
            OnStateChanging(propertyName, result);

            bool hasChanged;
            if (!State.ContainsKey(propertyName))
            {
                State.Add(propertyName, new List<T> {result});
                hasChanged = true;
            }
            else
            {
                var results = State[propertyName];
                // A result with the same BindingId is replaced rather than added. For example, if
                // binding b1 holds a relevant result and a new irrelevant b1 result arrives, the
                // old one is removed, the new one is appended, and HasChanged decides whether
                // StateChanged fires.
                var existingResult = results.FirstOrDefault(r => r.BindingId == result.BindingId);
                if (existingResult == null)
                {
                    results.Add(result);
                    // A first result for a name or binding always counts as a change.
                    hasChanged = true;
                }
                else
                {
                    results.Remove(existingResult);
                    results.Add(result);
                    hasChanged = HasChanged(result, existingResult);
                }
            }

            if (hasChanged)
            {
                OnStateChanged(propertyName);
            }
        }

        internal string[] GetPropertyNames()
        {
            return State.Keys.ToArray();
        }

        internal IList<T> GetPropertyState(string propertyName)
        {
            // The Dictionary indexer throws KeyNotFoundException for a name that has never been
            // updated.
            return State[propertyName];
        }

        internal bool IsEmpty()
        {
            return State.IsEmpty();
        }

        private void OnStateChanged(string propertyName)
        {
            var handler = StateChanged;
            if (handler != null)
            {
                handler(propertyName);
            }
        }

        private void OnStateChanging(string propertyName, object result)
        {
            var handler = StateChanging;
            if (handler != null)
            {
                handler(propertyName, result);
            }
        }
    }
}
