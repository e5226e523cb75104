/*
 * Builds a new form illustration object from a form type and an illustration type, or from a token
 * holding both. GetInstanceFromToken splits the token, parses each half and hands them to
 * GetFormIllustration, whose nested switch picks the concrete class. No state is kept between
 * calls.
 */
using System;
using DorraBex.Offline.Storage.FormIllustration.Types;
using DorraBex.DataModel.Enums;
using DorraBex.Utilities;

namespace DorraBex.Offline.Storage.FormIllustration
{
  public class FormIllustrationFactory
  {    
    public static IFormIllustration GetFormIllustration(FormType formType, IllustrationType illustrationType)
    {
      // Kfi, Dip and Faf accept only Residential or BuyToLet. Any other pair, such as (Dip,
      // Unknown), yields UnknownFormIllustration and never null.
      switch (formType)
      {
        case FormType.Kfi:
            switch (illustrationType)
            {
                case IllustrationType.Residential:
                    return new ResiKfi();
                case IllustrationType.BuyToLet:
                    return new BtlKfi();
                default:
                    return new UnknownFormIllustration();
            }

        case FormType.Dip:
            switch (illustrationType)
            {
                case IllustrationType.Residential:
                    return new ResiDip();
                case IllustrationType.BuyToLet:
                    return new BtlDip();
                default:
                    return new UnknownFormIllustration();
            }

        case FormType.Faf:
            switch (illustrationType)
            {
                case IllustrationType.Residential:
                    return new ResiFaf();
                case IllustrationType.BuyToLet:
                    return new BtlFaf();
                default:
                    return new UnknownFormIllustration();
            };
          // The illustration type is passed through unchecked, so (ProductTransfer, BuyToLet) and
          // (ProductTransfer, Residential) give objects that Equals treats as different.
          case FormType.ProductTransfer:
              return new ProductTransfer(illustrationType);
        default:
          return new UnknownFormIllustration();
      }
    }

    public static IFormIllustration GetInstanceFromToken(string token)
    {
      // Expects the 'FormType|IllustrationType' text that GetToken builds, so 'Dip|BuyToLet' gives
      // BtlDip. A token with no '|' makes component[1] throw IndexOutOfRangeException.
      string[] component = token.Split('|');

      FormType formType = Enum<FormType>.ParseName(component[0]);

      IllustrationType illustrationType = Enum<IllustrationType>.ParseName(component[1]);

      return FormIllustrationFactory.GetFormIllustration(formType, illustrationType);
    }    
  }
}
