/*
 * Holds a postal address split into seven string parts. Each part is a get/set property over its
 * own field, with no validation, trimming or formatting, so any part may be null or empty.
 */
namespace DorraBex.Offline.Forms.Shared.Model
{
    /// <summary>
    /// Has no constructor, so every part starts as null until it is set. AccountantAddress builds
    /// on it.
    /// </summary>
    public class Address
    {
        private string mHouseNumber;
        private string mHouseName;
        private string mStreet;
        private string mDistrict;
        private string mTown;
        private string mCounty;
        private string mPostcode;

        /// <summary>
        /// Kept as a string, so values that are not numbers are accepted as given.
        /// </summary>
        public string HouseNumber
        {
            get
            {
                return mHouseNumber;
            }
            set
            {
                mHouseNumber = value;
            }
        }

        public string HouseName
        {
            get
            {
                return mHouseName;
            }
            set
            {
                mHouseName = value;
            }
        }

        public string Street
        {
            get
            {
                return mStreet;
            }
            set
            {
                mStreet = value;
            }
        }

        public string District
        {
            get
            {
                return mDistrict;
            }
            set
            {
                mDistrict = value;
            }
        }

        public string Town
        {
            get
            {
                return mTown;
            }
            set
            {
                mTown = value;
            }
        }

        public string County
        {
            get
            {
                return mCounty;
            }
            set
            {
                mCounty = value;
            }
        }

        /// <summary>
        /// Stored exactly as given: no format, spacing or case rules are applied.
        /// </summary>
        public string Postcode
        {
            get
            {
                return mPostcode;
            }
            set
            {
                mPostcode = value;
            }
        }
    }
}
