/*
 * Keeps tokens as strings and converts them on each read with the invariant culture. Every typed
 * getter returns the caller's default when the token is missing or does not parse, while the
 * string getter throws. One lock guards both the token map and the handler map. SetSystemToken
 * calls a name's handlers only when its stored value changes, and it calls them after leaving the
 * lock.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using DorraBex.Offline.Storage.Configuration;

namespace DorraBex.Offline.Storage.SystemParameters
{
    /// <summary>
    /// In-memory token store. Numbers are read in the invariant culture; a token whose value
    /// changes notifies the handlers registered for its name.
    /// </summary>
    public class SystemTokenStore : ISystemTokenStore
    {
        private readonly object _lock = new object();
        private readonly Dictionary<string, string> _tokens = new Dictionary<string, string>();
        private readonly Dictionary<string, TokenChangedHandler> _interests = new Dictionary<string, TokenChangedHandler>();

        public void SetSystemToken(string name, string value)
        {
            if (name == null) throw new ArgumentNullException("name");

            TokenChangedHandler handler = null;
            lock (_lock)
            {
                string oldValue;
                // Setting the value already stored returns before any handler runs, but the first
                // set of a name always notifies.
                if (_tokens.TryGetValue(name, out oldValue) && oldValue == value)
                {
                    return;
                }
                _tokens[name] = value;
                _interests.TryGetValue(name, out handler);
            }
            // The captured delegate cannot change, so handlers added or removed meanwhile do not
            // alter who hears this change; other threads can use the store while the handlers run.
            if (handler != null)
            {
                handler(name);
            }
        }

        /// <summary>
        /// A token that was never set throws KeyNotFoundException, which callers with a default
        /// of their own catch.
        /// </summary>
        public string GetSystemTokenAsString(string name)
        {
            string value;
            if (!TryGetSystemToken(name, out value))
            {
                throw new KeyNotFoundException(string.Format("System token '{0}' is not set.", name));
            }
            return value;
        }

        private bool TryGetSystemToken(string name, out string value)
        {
            lock (_lock)
            {
                bool found = _tokens.TryGetValue(name, out value);
                // A missing token or one stored as null reads as empty, so callers never get null;
                // GetSystemTokenAsBool relies on this when it trims.
                value = value ?? string.Empty;
                return found;
            }
        }

        public int GetSystemTokenAsInt(string name, int defaultValue)
        {
            string value;
            int result;
            // NumberStyles.Integer allows a sign and surrounding spaces but no separators, so "
            // -42 " gives -42 while "42.0" gives the default.
            return TryGetSystemToken(name, out value) && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
        }

        public decimal GetSystemTokenAsDecimal(string name, decimal defaultValue)
        {
            string value;
            decimal result;
            // NumberStyles.Number accepts thousands separators and a point, so "1,234.5" gives
            // 1234.5, but an exponent gives the default.
            return TryGetSystemToken(name, out value) && decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
        }

        public double GetSystemTokenAsDouble(string name, double defaultValue)
        {
            string value;
            double result;
            // NumberStyles.Float accepts an exponent, so "1e3" gives 1000, but "1,000" gives the
            // default.
            return TryGetSystemToken(name, out value) && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
        }

        /// <summary>
        /// Accepts "true"/"false" in any case, "1"/"0" and "Y"/"N".
        /// </summary>
        public bool GetSystemTokenAsBool(string name, bool defaultValue)
        {
            string value;
            // The found flag is ignored, because a missing token reads as empty and matches none
            // of the cases below.
            TryGetSystemToken(name, out value);
            value = value.Trim();
            bool result;
            if (bool.TryParse(value, out result)) return result;
            if (value == "1" || value.Equals("Y", StringComparison.OrdinalIgnoreCase)) return true;
            if (value == "0" || value.Equals("N", StringComparison.OrdinalIgnoreCase)) return false;
            return defaultValue;
        }

        public void RegisterInterest(string name, TokenChangedHandler handler)
        {
            lock (_lock)
            {
                TokenChangedHandler existing;
                _interests.TryGetValue(name, out existing);
                // Adding to a null delegate gives the handler alone; a handler registered twice is
                // called twice.
                _interests[name] = existing + handler;
            }
        }

        public void UnregisterInterest(string name, TokenChangedHandler handler)
        {
            lock (_lock)
            {
                TokenChangedHandler existing;
                if (_interests.TryGetValue(name, out existing))
                {
                    // This takes off the handler's last registration and does nothing if it was
                    // never added. An emptied entry is removed so SetSystemToken finds none.
                    existing -= handler;
                    if (existing == null)
                        _interests.Remove(name);
                    else
                        _interests[name] = existing;
                }
            }
        }
    }
}
