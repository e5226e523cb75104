namespace DorraBex.ViewModels
{
    /// <summary>
    /// Names under which view models register their data models, as used by [Passthrough]. A view
    /// model that registers its model as Address marks the properties it forwards to that model
    /// with Address.
    /// </summary>
    public static class TagNames
    {
        public const string Address = "Address";
        public const string PropertyDetails = "PropertyDetails";
        public const string Valuation = "Valuation";
    }
}
