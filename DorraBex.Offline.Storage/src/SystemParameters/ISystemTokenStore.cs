using DorraBex.Offline.Storage.Configuration;

namespace DorraBex.Offline.Storage.SystemParameters
{
    /// <summary>
    /// Named system parameter values (tokens), read as the type the caller needs; a token that is
    /// missing or does not convert gives the caller's default.
    /// </summary>
    public interface ISystemTokenStore
    {
        void SetSystemToken(string name, string value);

        string GetSystemTokenAsString(string name);

        int GetSystemTokenAsInt(string name, int defaultValue);

        decimal GetSystemTokenAsDecimal(string name, decimal defaultValue);

        double GetSystemTokenAsDouble(string name, double defaultValue);

        bool GetSystemTokenAsBool(string name, bool defaultValue);

        void RegisterInterest(string name, TokenChangedHandler handler);

        void UnregisterInterest(string name, TokenChangedHandler handler);
    }
}
