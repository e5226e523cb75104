/*
 * Gathers what is entered about the property into one serializable object, almost all of it as
 * unparsed strings. The constructor builds the address and flat-detail children, so neither is
 * null on a fresh instance. Estate agent, vendor and the additional-borrowing list start null.
 * ValidatorType markers name the class of FlatDetails, EstateAgent and Vendor; Address has none.
 * No member validates anything: values are only held for other code to check, and each setter
 * stores the object it is given rather than copying into the existing child.
 */
using System;
using System.Collections;
using DorraBex.Offline.Validation.Generic;

namespace DorraBex.Offline.Validation.FAFValidation
{
    /// <summary>
    /// Summary description for PropertyValidator.
    /// </summary>
    [Serializable]
    public class PropertyValidator
    {
        /// <summary>
        /// Created in the constructor, but the setter stores whatever it receives, including null.
        /// </summary>
        private AddressValidator address;
        private string location;
        private string tenure;
        private string builtInLast6MonthsOrUnderConstruction;
        private string isBuilderRegistered;
        private string remainingTermOfLease;
        private string groundRentPerAnnum;
        private string willReceivePurchaseIncentives;
        private string purchaseIncentive;
        private string propertyType;
        private string description;
        private string yearBuilt;
        private string structure;
        private string roof;
        private string totalLand;
        private string parkingArrangements;
        private string garageLocation;
        private string privateSale;
        private string selfBuild;
        private string sharedOwnership;
        private string isNearBusinessPremises;
        private string nearBusinessPremisesDetails;
        private string onlyUsedForResidentialPurposes;
        /// <summary>
        /// Exposed through FormerLocalAuthorityMODOrHousingAuthority, whose name differs from this
        /// field's.
        /// </summary>
        private string formerLAOrMOD;

        private string livingRooms;
        private string bedrooms;
        private string bathrooms;
        private string toilets;
        private string kitchens;
        private string outbuildings;
        private string rightToBuyDate;
        /// <summary>
        /// Built in the constructor whatever PropertyType holds, so FlatDetails is an empty
        /// FlatValidator rather than null unless a caller sets null.
        /// </summary>
        private FlatValidator flatDetails;
        private string directValuationArranged;
        private string valuationOfProperty;
        /// <summary>
        /// Neither estateAgent nor vendor is created here; each stays null until assigned through
        /// its property.
        /// </summary>
        private EstateAgentValidator estateAgent;
        private EstateAgentValidator vendor;
        private string builder;

        /// <summary>
        /// Only address and flatDetails are built here. Every string starts null, not empty, which
        /// matters to checks that compare a value against string.Empty.
        /// </summary>
        public PropertyValidator()
        {
            address = new AddressValidator();
            flatDetails = new FlatValidator();
        }

        public AddressValidator Address
        {
            get { return address; }
            set { address = value; }
        }

        public string Location
        {
            get { return location; }
            set { location = value; }
        }

        public string Tenure
        {
            get { return tenure; }
            set { tenure = value; }
        }

        public string BuiltInLast6MonthsOrUnderConstruction
        {
            get { return builtInLast6MonthsOrUnderConstruction; }
            set { builtInLast6MonthsOrUnderConstruction = value; }
        }

        public string IsBuilderRegistered
        {
            get { return isBuilderRegistered; }
            set { isBuilderRegistered = value; }
        }

        /// <summary>
        /// Stands beside WillReceivePurchaseIncentives and PurchaseIncentive, but nothing here ties
        /// the three together; each is set and read independently.
        /// </summary>
        public string IncentivesAmount { get; set; }

        public string RemainingTermOfLease
        {
            get { return remainingTermOfLease; }
            set { remainingTermOfLease = value; }
        }

        public string GroundRentPerAnnum
        {
            get { return groundRentPerAnnum; }
            set { groundRentPerAnnum = value; }
        }

        public string WillReceivePurchaseIncentives
        {
            get { return willReceivePurchaseIncentives; }
            set { willReceivePurchaseIncentives = value; }
        }

        public string PurchaseIncentive
        {
            get { return purchaseIncentive; }
            set { purchaseIncentive = value; }
        }

        public string PropertyType
        {
            get { return propertyType; }
            set { propertyType = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string YearBuilt
        {
            get { return yearBuilt; }
            set { yearBuilt = value; }
        }

        public string Structure
        {
            get { return structure; }
            set { structure = value; }
        }

        public string Roof
        {
            get { return roof; }
            set { roof = value; }
        }

        public string TotalLand
        {
            get { return totalLand; }
            set { totalLand = value; }
        }

        public string ParkingArrangements
        {
            get { return parkingArrangements; }
            set { parkingArrangements = value; }
        }

        public string GarageLocation
        {
            get { return garageLocation; }
            set { garageLocation = value; }
        }

        public string PrivateSale
        {
            get { return privateSale; }
            set { privateSale = value; }
        }

        public string SelfBuild
        {
            get { return selfBuild; }
            set { selfBuild = value; }
        }

        public string SharedOwnership
        {
            get { return sharedOwnership; }
            set { sharedOwnership = value; }
        }

        public string IsNearBusinessPremises
        {
            get { return isNearBusinessPremises; }
            set { isNearBusinessPremises = value; }
        }

        public string NearBusinessPremisesDetails
        {
            get { return nearBusinessPremisesDetails; }
            set { nearBusinessPremisesDetails = value; }
        }

        public string OnlyUsedForResidentialPurposes
        {
            get { return onlyUsedForResidentialPurposes; }
            set { onlyUsedForResidentialPurposes = value; }
        }

        /// <summary>
        /// Backed by formerLAOrMOD, so binary serialization, which records field names, stores this
        /// value under that shorter name.
        /// </summary>
        public string FormerLocalAuthorityMODOrHousingAuthority
        {
            get { return formerLAOrMOD; }
            set { formerLAOrMOD = value; }
        }

        public string LivingRooms
        {
            get { return livingRooms; }
            set { livingRooms = value; }
        }

        public string Bedrooms
        {
            get { return bedrooms; }
            set { bedrooms = value; }
        }

        public string Bathrooms
        {
            get { return bathrooms; }
            set { bathrooms = value; }
        }

        public string Toilets
        {
            get { return toilets; }
            set { toilets = value; }
        }

        public string Kitchens
        {
            get { return kitchens; }
            set { kitchens = value; }
        }

        public string Outbuildings
        {
            get { return outbuildings; }
            set { outbuildings = value; }
        }

        /// <summary>
        /// FlatDetails carries a ValidatorType marker naming FlatValidator, while Address above
        /// carries none.
        /// </summary>
        [ValidatorType(typeof (FlatValidator))]
        public FlatValidator FlatDetails
        {
            get { return flatDetails; }
            set { flatDetails = value; }
        }

        public string DirectValuationArranged
        {
            get { return directValuationArranged; }
            set { directValuationArranged = value; }
        }

        public string ValuationOfProperty
        {
            get { return valuationOfProperty; }
            set { valuationOfProperty = value; }
        }

        public string Builder
        {
            get { return builder; }
            set { builder = value; }
        }

        [ValidatorType(typeof (EstateAgentValidator))]
        public EstateAgentValidator EstateAgent
        {
            get { return estateAgent; }
            set { estateAgent = value; }
        }

        /// <summary>
        /// Vendor reuses EstateAgentValidator, so a vendor has the same fields as an estate agent.
        /// </summary>
        [ValidatorType(typeof (EstateAgentValidator))]
        public EstateAgentValidator Vendor
        {
            get { return vendor; }
            set { vendor = value; }
        }

        public string RightToBuyDate
        {
            get { return rightToBuyDate; }
            set { rightToBuyDate = value; }
        }

        public string IsPrimaryResidence { get; set; }
        /// <summary>
        /// An untyped ArrayList that starts null. Unlike ApplicantValidator.PreviousAddresses, it
        /// has no ValidatorType marker and is not created in the constructor.
        /// </summary>
        public ArrayList AdditionalBorrowing { get; set; }
        public string AdditionalBorrowingAmount { get; set; }
        /// <summary>
        /// AdditionalBorrowing.ValidateAdditionalBorrowing reports a mismatch between two amounts
        /// under prefix + "AdditionalExplainedAmount", a key ending in this property's name.
        /// </summary>
        public string AdditionalExplainedAmount { get; set; }
        /// <summary>
        /// Sits alongside GroundRentPerAnnum. Each keeps its own value, and setting one leaves the
        /// other unchanged.
        /// </summary>
        public string AnnualGroundRent { get; set; }
        public string AnnualServiceCharges { get; set; }
    }
}
