/*
 * Fills an observable list of key and display-text pairs for two product types, payment protection
 * insurance and home contents insurance, where each key is the enum member's name and each value
 * is its description from Enum<TypeOfProduct>.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.Utilities;

namespace DorraBex.ViewModels
{
    public class ProductTypeItemSourceViewModel : ObservableCollection<KeyValuePair<string, string>>
    {
        public ProductTypeItemSourceViewModel(FormMetadata metadata)
        {
            // Adding through Items writes to the underlying list and raises no change events; no
            // handler can be attached yet while the constructor runs.
            Items.Add(new KeyValuePair<string, string>(TypeOfProduct.PaymentProtectionInsurance.ToString(), Enum<TypeOfProduct>.Description(TypeOfProduct.PaymentProtectionInsurance)));
            Items.Add(new KeyValuePair<string, string>(TypeOfProduct.HomeContentsInsurance.ToString(), Enum<TypeOfProduct>.Description(TypeOfProduct.HomeContentsInsurance)));
        }
    }
}
