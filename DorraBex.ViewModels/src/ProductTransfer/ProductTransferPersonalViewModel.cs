/*
 * Builds personal details for an applicant held in a product transfer by walking up Parent links:
 * the applicant's parent must be the applicants collection, and that collection's parent must be
 * the product transfer model, which supplies the occupiers and metadata. When either link has
 * another type, an ArgumentException is thrown before the base constructor runs.
 */
using System;
using DorraBex.DataModel;
using DorraBex.Framework.Model;

namespace DorraBex.ViewModels.ProductTransfer
{
    /// <summary>
    /// Personal details of an applicant of a product transfer, whose applicants, occupiers and
    /// metadata are those of the product transfer holding the applicant.
    /// </summary>
    public class ProductTransferPersonalViewModel : PersonalViewModel
    {
        public ProductTransferPersonalViewModel(Applicant applicant)
            : base(GetApplicants(applicant), applicant, GetModel(applicant).FinancialHistory.Occupiers, GetModel(applicant).Metadata)
        {
        }

        private static ModelCollection<Applicant> GetApplicants(Applicant applicant)
        {
            var applicants = applicant.Parent as ModelCollection<Applicant>;
            if (applicants == null)
            {
                throw new ArgumentException("The applicant must belong to a product transfer's applicants", "applicant");
            }

            return applicants;
        }

        private static ProductTransferDataModel GetModel(Applicant applicant)
        {
            // The walk starts from GetApplicants, so an applicant outside any applicants
            // collection fails with that method's message, not this one.
            var model = GetApplicants(applicant).Parent as ProductTransferDataModel;
            if (model == null)
            {
                throw new ArgumentException("The applicant must belong to a product transfer", "applicant");
            }

            return model;
        }
    }
}
