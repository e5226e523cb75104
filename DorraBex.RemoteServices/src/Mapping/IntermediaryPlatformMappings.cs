/*
 * Static conversions from Intermediary Platform service types into data model types. MapAddress
 * copies a service address into an existing Address, passing every part except the postcode
 * through ToTitleCase. The enum mappers use switches that throw ArgumentOutOfRangeException on
 * values they don't handle. MapTitle instead uses a read-only lookup table and returns null for
 * unknown or deliberately unmapped titles rather than throwing.
 */
using System;
using System.Collections.Generic;

using DorraBex.DataModel;
using DorraBex.RemoteServices.IntermediaryPlatform;
using DorraBex.Utilities.StringUtils;

using DM = DorraBex.DataModel;
using IP = DorraBex.RemoteServices.IntermediaryPlatform;

namespace DorraBex.RemoteServices.Mapping
{
  public static class IntermediaryPlatformMappings
  { 
    /// <summary>
    /// Fills the caller's Address instead of returning a new one, and overwrites all seven fields.
    /// Locality goes to District, postTown goes to Town, and the postcode is copied unchanged.
    /// </summary>
    public static void MapAddress(IP.UKFormattedAddressType a, Address propertyAddress)
    {
      propertyAddress.BuildingName = a.buildingName.ToTitleCase();
      propertyAddress.BuildingNumber = a.buildingNumber.ToTitleCase();
      propertyAddress.Street = a.street.ToTitleCase();
      propertyAddress.District = a.locality.ToTitleCase();
      propertyAddress.Town = a.postTown.ToTitleCase();
      propertyAddress.County = a.county.ToTitleCase();
      propertyAddress.PostalCode = a.postCode;
    }

   
    /// <summary>
    /// Part-and-part repayment maps to PartAndPart. Any value not listed here throws instead of falling
    /// back to a default.
    /// </summary>
    public static DM.Enums.RepaymentMethod MapRepaymentMethod(IP.LoanRepaymentBasisType repaymentBasis)
    {
      switch (repaymentBasis)
      {
        case LoanRepaymentBasisType.CAPITAL_INTEREST:
          return DM.Enums.RepaymentMethod.CapitalAndInterest;

        case LoanRepaymentBasisType.INTEREST_ONLY:
          return DM.Enums.RepaymentMethod.InterestOnly;

        case LoanRepaymentBasisType.PART_PART:
          return DM.Enums.RepaymentMethod.PartAndPart;

        default:
          // The unmapped value is passed as actualValue, so it appears in the exception's message.
          throw new ArgumentOutOfRangeException("repaymentBasis", repaymentBasis, null);
      }
    }

    /// <summary>
    /// Only RESIDENTIAL and BUY_TO_LET are mapped; any other context throws. That includes
    /// REMORTGAGE, the context GetMortgageQuotes sends.
    /// </summary>
    public static DM.Enums.IllustrationType MapIllustrationType(IP.LoanContextType loanType)
    {
      switch (loanType)
      {
        case IP.LoanContextType.RESIDENTIAL:
          return DM.Enums.IllustrationType.Residential;

        case IP.LoanContextType.BUY_TO_LET:
          return DM.Enums.IllustrationType.BuyToLet;

        default:
          throw new ArgumentOutOfRangeException("loanType", loanType, null);
      }
    }

    /// <summary>
    /// Several service codes share one title, for example DR, DR1 and DOCTOR all give Dr. Codes
    /// mapped to null, such as DAME, LT and OTHER, leave the title unset.
    /// </summary>
    private static readonly IDictionary<IP.TitleType, DM.Enums.Title?> TitleMap = new Dictionary<IP.TitleType, DM.Enums.Title?>
    {
      { TitleType.DAME,     null },
      { TitleType.CAPT,     DM.Enums.Title.Capt },
      { TitleType.BRIG,     DM.Enums.Title.Brig },
      { TitleType.DOCTOR,   DM.Enums.Title.Dr },
      { TitleType.DR,       DM.Enums.Title.Dr },
      { TitleType.DR1,      DM.Enums.Title.Dr },
      { TitleType.SIR,      DM.Enums.Title.Sir },
      { TitleType.BISH,     DM.Enums.Title.Bish },
      { TitleType.OTHER,    null },
      { TitleType.LIEUTENANT, null },
      { TitleType.LT,       null },
      { TitleType.LT1,      null },
      { TitleType.GEN,      DM.Enums.Title.Gen },
      { TitleType.GEN1,     DM.Enums.Title.Gen },
      { TitleType.GENERAL,  DM.Enums.Title.Gen },
      { TitleType.FLT,      DM.Enums.Title.Flt },
      { TitleType.VIS,      DM.Enums.Title.Vis },
      { TitleType.VIS1,     DM.Enums.Title.Vis },
      { TitleType.VISCOUNT, DM.Enums.Title.Vis },
      { TitleType.JDGE,     DM.Enums.Title.Jdge },
      { TitleType.LORD,     DM.Enums.Title.Lord },
      { TitleType.MR,       DM.Enums.Title.Mr },
      { TitleType.MRS,      DM.Enums.Title.Mrs },
      { TitleType.LADY,     DM.Enums.Title.Lady },
      { TitleType.MISS,     DM.Enums.Title.Miss },
      { TitleType.MAST,     DM.Enums.Title.Mstr },
      { TitleType.MASTER,   DM.Enums.Title.Mstr },
      { TitleType.MSTR,     DM.Enums.Title.Mstr },
      { TitleType.MS,       DM.Enums.Title.Ms },
      { TitleType.PROF,     DM.Enums.Title.Prof },
      { TitleType.PROF1,    DM.Enums.Title.Prof },
      { TitleType.PROFESSOR, DM.Enums.Title.Prof },
      { TitleType.REV,      DM.Enums.Title.Rev },
      { TitleType.REV1,     DM.Enums.Title.Rev },
      { TitleType.REVEREND, DM.Enums.Title.Rev },
      { TitleType.CLLR,     DM.Enums.Title.Cllr },
      { TitleType.COL,      DM.Enums.Title.Col },
      { TitleType.COL1,     DM.Enums.Title.Col },
      { TitleType.COLONEL,  DM.Enums.Title.Col },
      { TitleType.COMM,     DM.Enums.Title.Comm },
      { TitleType.UNKNOWN,  null },
      { TitleType.SGT,      DM.Enums.Title.Sgt }
    };

    /// <summary>
    /// A title absent from TitleMap and one mapped to null both return null, so the caller sees no
    /// difference between them. For example, MR gives Mr, while LT and UNKNOWN both give null.
    /// </summary>
    public static DM.Enums.Title? MapTitle(IP.TitleType title)
    {
      DM.Enums.Title? mapped;
      // On a miss TryGetValue leaves mapped at its default; the ternary still returns null
      // explicitly in that case.
      return TitleMap.TryGetValue(title, out mapped) ? mapped : null;
    }
  }
}
