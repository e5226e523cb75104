using System.Collections;
using System.Xml;
using System.Linq;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Validation.ExampleValidation
{
    /// <summary>
    /// sample validator to demonstrate simple validation
    /// </summary>
    public class ExampleValidator : Validator
    {
        /// <summary>
        /// customer's firstname
        /// </summary>
        public string Firstname { get; set; }
        /// <summary>
        /// customer's surname
        /// </summary>
        public string Surname { get; set; }
        /// <summary>
        /// customer's favourite colour
        /// </summary>
        public string FavouriteColour { get; set; }
        /// <summary>
        /// customer's age
        /// </summary>
        public string Age { get; set; }

        /// <summary>
        /// applicant 1's age
        /// </summary>
        public string Age1 { get; set; }
        /// <summary>
        /// applicant 2's age
        /// </summary>
        public string Age2 { get; set; }

        /// <summary>
        /// example of some simple business/validation logic
        /// </summary>
        /// <param name="result">hashtable used to gather error codes as element names and errors</param>
        /// <param name="refData">the parsed refdata from core</param>
        [CustomValidation]
        public override void Validate(Hashtable result, XmlNode refData)
        {
            // Comparison is case sensitive, so "Red" is rejected, and a missing colour is also
            // rejected.
            if (!(new[] { "red", "green", "blue" }).Contains(FavouriteColour))
            {
                Utils.AddToHash(result, "FavouriteColour", "E0003");
            }

            int age;

            // A non-numeric or blank age is skipped here rather than reported; only a parsed age
            // under 6 adds E0005.
            if (int.TryParse(Age1, out age) && age < 6)
            {
                Utils.AddToHash(result, "Age1", "E0005");
            }
        }
    }
}
