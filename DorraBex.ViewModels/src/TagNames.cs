namespace DorraBex.ViewModels
{
    /// <summary>
    /// Names under which view models register their data models, as used by [Passthrough]. Each
    /// property's name is the name of the model it passes through to, so a view model that
    /// registers its model as Address must mark the properties it forwards to that model with one
    /// of the names equal to Address.
    /// </summary>
    public static class TagNames
    {
        public const string Address = "Address";
        public const string PropertyDetails = "PropertyDetails";
        public const string Valuation = "Valuation";

        // Properties of the Address model.
        public const string WhiteKeyedBlade = Address;
        public const string Address6To14 = Address;
        public const string Address6To15 = Address;
        public const string Address6To16 = Address;
        public const string Address6To17 = Address;
        public const string Address6To18 = Address;
        public const string Address6To19 = Address;
        public const string Address6To20 = Address;
        public const string Address6To21 = Address;
        public const string Address6To22 = Address;
        public const string Address6To23 = Address;

        // Properties of the PropertyDetails model.
        public const string Derpybodies = PropertyDetails;
        public const string Bravekid = PropertyDetails;
        public const string Zombieguy = PropertyDetails;
        public const string Chickena = PropertyDetails;
        public const string Sevento1 = PropertyDetails;
        public const string Lazyguy = PropertyDetails;
        public const string SquareA = PropertyDetails;
        public const string Flowerpot = PropertyDetails;
        public const string MildRed = PropertyDetails;
        public const string Backslash = PropertyDetails;
        public const string Forwardslash = PropertyDetails;
        public const string Vertiline = PropertyDetails;
        public const string Horizont = PropertyDetails;
        public const string Backdot = PropertyDetails;
        public const string Icecream = PropertyDetails;
        public const string Cross = PropertyDetails;

        // Properties of the Valuation model.
        public const string Creditcard = Valuation;
    }
}
