using DorraBex.Offline.Forms.Shared.Model;

namespace DorraBex.Offline.Forms.Shared.PaymentCollector
{
    /// <summary>
    /// Provides details about the cardholder.
    /// </summary>
    public class CardholderDetails
    {
        /// <summary>
        /// Gets or sets the title of the cardholder.
        /// </summary>
        /// <value>The title of the cardholder.</value>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the forename of the cardholder.
        /// </summary>
        /// <value>The forename of the cardholder.</value>
        public string Forename { get; set; }

        /// <summary>
        /// Gets or sets the surname of the cardholder.
        /// </summary>
        /// <value>The surname of the cardholder.</value>
        public string Surname { get; set; }

        /// <summary>
        /// Gets or sets the house name of the cardholder.
        /// </summary>
        /// <value>The house name of the cardholder.</value>
        public string HouseName { get; set; }

        /// <summary>
        /// Gets or sets the flat floor number of the cardholder.
        /// </summary>
        /// <value>The flat floor number of the cardholder.</value>
        public string FlatFloorNumber { get; set; }

        /// <summary>
        /// Gets or sets the house number of the cardholder.
        /// </summary>
        /// <value>The house number of the cardholder.</value>
        public string HouseNumber { get; set; }

        /// <summary>
        /// Gets or sets the street of the cardholder.
        /// </summary>
        /// <value>The street of the cardholder.</value>
        public string Street { get; set; }

        /// <summary>
        /// Gets or sets the district of the cardholder.
        /// </summary>
        /// <value>The district of the cardholder.</value>
        public string District { get; set; }

        /// <summary>
        /// Gets or sets the town of the cardholder.
        /// </summary>
        /// <value>The town of the cardholder.</value>
        public string Town { get; set; }

        /// <summary>
        /// Gets or sets the county of the cardholder.
        /// </summary>
        /// <value>The county of the cardholder.</value>
        public string County { get; set; }

        /// <summary>
        /// Gets or sets the postcode of the cardholder.
        /// </summary>
        /// <value>The postcode of the cardholder.</value>
        public string Postcode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether allow address editing.
        /// </summary>
        /// <value><c>true</c> if allow address editing; otherwise, <c>false</c>.</value>
        public bool AllowAddressEditing { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CardholderDetails"/> class.
        /// </summary>
        public CardholderDetails()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CardholderDetails"/> class.
        /// </summary>
        /// <param name="title">The title of the cardholder.</param>
        /// <param name="forename">The forename of the cardholder.</param>
        /// <param name="surname">The surname of the cardholder.</param>
        /// <param name="flatFloorNumber">The flat floor number of the cardholder.</param>
        /// <param name="houseName">The house name of the cardholder.</param>
        /// <param name="houseNumber">The house number of the cardholder.</param>
        /// <param name="street">The street of the cardholder.</param>
        /// <param name="district">The district of the cardholder.</param>
        /// <param name="town">The town of the cardholder.</param>
        /// <param name="county">The county of the cardholder.</param>
        /// <param name="postcode">The postcode of the cardholder.</param>
        /// <param name="allowAddressEditing">A value indicating whether address editing is allowed.</param>
        public CardholderDetails(string title, string forename, string surname, string flatFloorNumber, string houseName, string houseNumber, string street, string district, string town, string county, string postcode, bool allowAddressEditing)
        {
            this.Title = title;
            this.Forename = forename;
            this.Surname = surname;
            this.FlatFloorNumber = flatFloorNumber;
            this.HouseName = houseName;
            this.HouseNumber = houseNumber;
            this.Street = street;
            this.District = district;
            this.Town = town;
            // The fields are stored exactly as given, with no postcode standardisation, unlike the
            // constructor that takes an address record.
            this.County = county; 
            this.Postcode = postcode;
            this.AllowAddressEditing = allowAddressEditing;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CardholderDetails"/> class.
        /// </summary>
        /// <param name="cardholderPersonalDetails">The personal details of the card holder.</param>
        /// <param name="cardholderAddress">The address details of the card holder.</param>
        public CardholderDetails(IPersonalDetails cardholderPersonalDetails, IApplicantAddressInfo cardholderAddress)
        {
            // Editing stays allowed unless an address is supplied below, so personal details alone
            // leave the cardholder free to enter an address on the payment page.
            this.AllowAddressEditing = true;

            // Either argument may be null, and a null one leaves its fields null rather than
            // throwing; callers pass this constructor when only one of the two is known.
            if (cardholderPersonalDetails != null)
            {
                this.Title = cardholderPersonalDetails.Title;
                this.Surname = cardholderPersonalDetails.Surname;
                // Only the first forename is carried over; any further forenames on the personal
                // details are not copied.
                this.Forename = cardholderPersonalDetails.Forename1;
            }

            if (cardholderAddress != null)
            {
                this.HouseName = cardholderAddress.HouseName;
                this.FlatFloorNumber = cardholderAddress.FlatFloorNumber;
                this.HouseNumber = cardholderAddress.HouseNumber;
                this.Street = cardholderAddress.Street;
                this.District = cardholderAddress.District;
                this.Town = cardholderAddress.Town;
                this.County = cardholderAddress.County;
                // The postcode is standardised here and becomes empty when it fails the postcode
                // check, so an unrecognised postcode is never passed on as typed.
                this.Postcode = WorldPayPaymentCollector.StandardiseFormsSharedModelPostcode(cardholderAddress.Postcode);
                // A supplied address is treated as fixed, so address editing is turned off once it
                // has been copied.
                this.AllowAddressEditing = false;
            }
        }
    }
}
