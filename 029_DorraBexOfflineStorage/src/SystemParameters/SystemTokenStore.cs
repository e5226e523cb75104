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
                if (_tokens.TryGetValue(name, out oldValue) && oldValue == value)
                {
                    return;
                }
                _tokens[name] = value;
                _interests.TryGetValue(name, out handler);
            }
            if (handler != null)
            {
                handler(name);
            }
        }

        /// <summary>
        /// A token that was never set gives an empty string.
        /// </summary>
        public string GetSystemTokenAsString(string name)
        {
            lock (_lock)
            {
                string value;
                return _tokens.TryGetValue(name, out value) && value != null ? value : string.Empty;
            }
        }

        public int GetSystemTokenAsInt(string name, int defaultValue)
        {
            int result;
            return int.TryParse(GetSystemTokenAsString(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
        }

        public decimal GetSystemTokenAsDecimal(string name, decimal defaultValue)
        {
            decimal result;
            return decimal.TryParse(GetSystemTokenAsString(name), NumberStyles.Number, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
        }

        public double GetSystemTokenAsDouble(string name, double defaultValue)
        {
            double result;
            return double.TryParse(GetSystemTokenAsString(name), NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
        }

        /// <summary>
        /// Accepts "true"/"false" in any case, "1"/"0" and "Y"/"N".
        /// </summary>
        public bool GetSystemTokenAsBool(string name, bool defaultValue)
        {
            string value = GetSystemTokenAsString(name).Trim();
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
