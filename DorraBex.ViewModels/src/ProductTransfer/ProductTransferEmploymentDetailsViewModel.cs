using DorraBex.DataModel;

namespace DorraBex.ViewModels.ProductTransfer
{
    /// <summary>
    /// Employment details of a product transfer applicant, titled by the applicant's name.
    /// </summary>
    public class ProductTransferEmploymentDetailsViewModel : EmploymentDetailsViewModel
    {
        public ProductTransferEmploymentDetailsViewModel(Applicant applicant, EmploymentDetails employment)
            : base(applicant, employment)
        {
        }

        public override bool IsProductTransfer => true;
    }
}
