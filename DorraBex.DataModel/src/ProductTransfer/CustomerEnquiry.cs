/*
 * Holds what a customer supplies to identify a mortgage: a permission confirmation, the account
 * number and the surname, all marked Mandatory. Each setter stores its value through SetField from
 * ModelBase and names the property with a lambda.
 */
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;

namespace DorraBex.DataModel.ProductTransfer
{
    public class CustomerEnquiry : ModelBase
    {
        public CustomerEnquiry(ModelBase parent) : base(parent)
        {
        }

        private bool? _permissionConfirmed;

        [Mandatory]
        public bool? PermissionConfirmed
        {
            get { return _permissionConfirmed; }
            set { SetField(ref _permissionConfirmed, value, () => PermissionConfirmed); }
        }
        
        private string _accountNumber;

        /// <summary>
        /// The anchored second pattern needs three digits, a 5 or 6, a zero, one of the listed
        /// capitals, a hyphen and five digits. So 12350A-12345 fits, but 12370A-12345 does not.
        /// </summary>
        [RegEx("[adfjklntuwyADFJKLNTUWY0-9-_]+", "^[0-9]{3}[56][0][ADFJKLNTUWY]-[0-9]{5}$", "Please enter the mortgage account number in the format nnnnna-nnnnn")]
        [Mandatory]
        public string AccountNumber
        {
            get { return _accountNumber; }
            set { SetField(ref _accountNumber, value, () => AccountNumber); }
        }

        private string _surname;

        [Mandatory]
        [Length(1, 32)]
        public string Surname
        {
            get { return _surname; }
            set { SetField(ref _surname, value, () => Surname); }
        }
    }
}
