/*
 * Copies a mortgage detail response into a ProductTransferDataModel: account holders become
 * applicants, then the product code, property address, mortgage counts, unsecured payment and
 * staff flag are set. Repayment vehicles are reordered and mapped only while the model's
 * RepaymentVehiclesEdited flag is null or false, and the flag is then set true, so a later call
 * leaves them alone. Each list is filled position by position up to its MaxCount, adding entries
 * only when the model list is shorter; entries beyond the payload length keep their old values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DorraBex.RemoteServices.IntermediaryPlatform;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.Utilities;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.RemoteServices.Mapping
{
    public static class GetMortgageDetailResponseMappings
    {
        public static void MapTo(this GetMortgageDetailResponsePayloadType payload, ProductTransferDataModel dataModel)
        {
            //map applicants

            for (int i = 0;
                i <
                Math.Min(payload.accountHolders.Length, dataModel.Applicants.MaxCount);
                i++)
            {
                // The loop stops at the smaller of the holder count and Applicants.MaxCount, so
                // extra holders are dropped, and an entry is added only when the model has too few
                // applicants for the index.
                if (i + 1 > dataModel.Applicants.Count)
                {
                    dataModel.Applicants.Add();
                }

                MapApplicant(payload.accountHolders[i].participant, dataModel.Applicants[i]);
            }

            dataModel.CurrentMortgage.ProductCode = payload.mortgageProductScheme;

            IntermediaryPlatformMappings.MapAddress(payload.mortgagedProperty.address,
                dataModel.CurrentMortgage.Property.Address);

            dataModel.NumberOwnMortgages = payload.ownMortgageCount;

            dataModel.NumberNonOwnMortgages = payload.nonOwnMortgageCount;

            dataModel.UnsecuredPayment = payload.unsecuredPayment;

            if (payload.mortgageStatusCodes != null)
            {
                // Exact, case-sensitive match on the codes "ST" or "SA"; when there are no status
                // codes IsStaff keeps its previous value.
                dataModel.IsStaff = payload.mortgageStatusCodes.Any(sc =>
                    string.CompareOrdinal(sc, "ST") == 0
                    || string.CompareOrdinal(sc, "SA") == 0);
            }

            if (payload.repaymentVehicleDetails != null)
            {
                if (dataModel.NewMortgage.RepaymentVehiclesEdited == null ||
                    !dataModel.NewMortgage.RepaymentVehiclesEdited.GetValueOrDefault())
                {
                    // Reorder repayment vehicles to have code 20 (SaleOfThisProperty in this data model) first, if it exists.
                    var repaymentVehicleDetails = payload.repaymentVehicleDetails.ToList();

                    // Preserve the repayment vehicle order from the Intermediary Platform. This list will be used later.
                    var iibRVOrderings = new Dictionary<RepaymentVehicleDetailType, int>();
                    // Records each vehicle's position in the payload before any sorting; the saved
                    // index later becomes IibOrderingPriority.
                    for (var i = 0; i < repaymentVehicleDetails.Count; i++)
                    {
                        iibRVOrderings[repaymentVehicleDetails[i]] = i;
                    }

                    // Put the ReadOnly repayment vehicles last.
                    var orderedRepaymentVehicleDetails = repaymentVehicleDetails
                        .OrderBy((rv) => EnumHelpers.IsEnumReadOnly((RepaymentVehicleType)rv.repaymentVehicleType))
                        .ToList();

                    // The OrderBy above is stable and sorts false before true, so writable
                    // vehicles keep payload order ahead of read-only ones. Example: payload [A
                    // read-only, B, C SaleOfThisProperty] sorts to [B, C, A], then C moves to the
                    // front giving [C, B, A] with priorities 2, 1, 0.
                    var cashAlternativeSavings =
                        orderedRepaymentVehicleDetails.FirstOrDefault(
                            rv => (RepaymentVehicleType) rv.repaymentVehicleType ==
                                  RepaymentVehicleType.SaleOfThisProperty);

                    // Code 20 moves to the front even if it is read-only; with
                    // only one vehicle there is nothing to reorder.
                    if (cashAlternativeSavings != null && orderedRepaymentVehicleDetails.Count > 1)
                    {
                        orderedRepaymentVehicleDetails.Remove(cashAlternativeSavings);

                        orderedRepaymentVehicleDetails.Insert(0, cashAlternativeSavings);
                    }

                    // Vehicles past RepaymentVehicles.MaxCount are dropped after sorting, so
                    // read-only vehicles other than SaleOfThisProperty are the first to be lost.
                    for (var i = 0; i < Math.Min(orderedRepaymentVehicleDetails.Count,
                        dataModel.NewMortgage.RepaymentVehicles.MaxCount); i++)
                    {
                        if (i + 1 > dataModel.NewMortgage.RepaymentVehicles.Count)
                        {
                            dataModel.NewMortgage.RepaymentVehicles.Add();
                        }

                        var repaymentVehicleDetail = orderedRepaymentVehicleDetails[i];
                        MapRepaymentVehicle(
                            repaymentVehicleDetail,
                            dataModel.NewMortgage.RepaymentVehicles[i],
                            // Preserve the IIB ordering.
                            iibRVOrderings[repaymentVehicleDetail]);
                    }

                    dataModel.NewMortgage.RepaymentVehiclesEdited = true;
                }
            }
        }

        /// <summary>
        /// Fields whose payload flag or object is absent, such as the date of birth or party role,
        /// keep their previous values.
        /// </summary>
        private static void MapApplicant(AccountHolderType accountHolder, Applicant person)
        {
            person.Title = IntermediaryPlatformMappings.MapTitle(accountHolder.nameDetails.title);

            // The name Item is either a single forename string or a ForenamesListType; from the
            // list at most three forenames are kept, in order.
            if (accountHolder.nameDetails.Item is string)
            {
                person.Forename = ((string)accountHolder.nameDetails.Item).ToTitleCase();
            }
            else
            {
                var forenames = (accountHolder.nameDetails.Item as ForenamesListType).forename;

                if (forenames.Length >= 1)
                {
                    person.Forename = forenames[0].ToTitleCase();
                }
                if (forenames.Length >= 2)
                {
                    person.Forename2 = forenames[1].ToTitleCase();
                }
                if (forenames.Length >= 3)
                {
                    person.Forename3 = forenames[2].ToTitleCase();
                }
            }

            person.Surname = accountHolder.nameDetails.surname.ToTitleCase();

            if (accountHolder.dateOfBirthSpecified)
            {
                person.DateOfBirth = accountHolder.dateOfBirth;
            }   

            if (accountHolder.partyRole != null)
            {
                person.IsGuarantor = accountHolder.partyRole.role == RoleType.GUARANTOR;
            }
        }

        private static void MapRepaymentVehicle(RepaymentVehicleDetailType repaymentVehicleDetail,
            RepaymentVehicle repaymentVehicle,
            int iibListIndex)
        {
            // Marks the vehicle as coming from the platform and stores its platform identifier and
            // original list position.
            repaymentVehicle.IsIibOriginated = true;

            repaymentVehicle.IibIdentifier =
                    CreateRepaymentVehicleIibIdentifier(repaymentVehicleDetail.alphaIdentifier,
                        repaymentVehicleDetail.generalIdentifier);

            repaymentVehicle.IibOrderingPriority = iibListIndex;

            // Math.Round on a decimal rounds halves to even before the int conversion, so 2.5
            // becomes 2 and 3.5 becomes 4.
            repaymentVehicle.Value = Convert.ToInt32(Math.Round(repaymentVehicleDetail.currentValue.amount));

            repaymentVehicle.DeclaredMaturityAmount =
                Convert.ToInt32(Math.Round(repaymentVehicleDetail.expectedMaturityValue.amount));

            repaymentVehicle.MaturityDate = repaymentVehicleDetail.maturityDate;

            repaymentVehicle.MonthlyContribution = repaymentVehicleDetail.monthlyRepayment.amount;

            repaymentVehicle.PolicyNumber = repaymentVehicleDetail.policyReference;

            repaymentVehicle.Provider = repaymentVehicleDetail.provider;

            repaymentVehicle.StartDate = repaymentVehicleDetail.startDate;

            // Type is set only when the integer code matches a defined RepaymentVehicleType value;
            // an unknown code leaves Type unchanged.
            var repaymentVehicleDetails = Enum.GetValues(typeof(RepaymentVehicleType)).Cast<int>().ToList();

            if (repaymentVehicleDetails.Any(v => v == repaymentVehicleDetail.repaymentVehicleType))
            {
                repaymentVehicle.Type = (RepaymentVehicleType)repaymentVehicleDetail.repaymentVehicleType;
            }

            // With neither applicant flag set, Whose is left as it was.
            if (repaymentVehicleDetail.isApplicant1 && repaymentVehicleDetail.isApplicant2)
            {
                repaymentVehicle.Whose = Whose.Both;
            }
            else if (repaymentVehicleDetail.isApplicant1)
            {
                repaymentVehicle.Whose = Whose.Primary;
            }
            else if (repaymentVehicleDetail.isApplicant2)
            {
                repaymentVehicle.Whose = Whose.Secondary;
            }
        }

        /// <summary>
        /// Joins the alpha part with the number padded to at least two digits in invariant culture:
        /// "AB" and 7 give "AB07", "AB" and 123 give "AB123".
        /// </summary>
        private static string CreateRepaymentVehicleIibIdentifier(string alphaIdentifier, int generalIdentifier)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}{1:D2}", alphaIdentifier, generalIdentifier);
        }
    }
}
