/*
 * Static helpers for form validation wiring. One keeps the cashback incentive and free legal
 * service choices mutually exclusive on the form and in the product parameters model. The other
 * picks the free legals question wording from a system parameter.
 */
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Offline.Storage;

namespace DorraBex.Offline.XmlManager.Extensions
{
    /// <summary>
    /// Contains methods the application registers with the rule engine that are then used
    /// when validating the form.
    /// </summary>
    public class SharedFormValidationRules
    {
        /// <summary>
        /// Whichever of RequiresCashback or RequiresFreeLegals is true wins, with cashback checked
        /// first. The losing control is disabled, its model flag is forced to false, and its
        /// collaborator is revalidated. When neither flag is true, including when both are null,
        /// both controls stay enabled.
        /// </summary>
        public static void SetCashBackAndFreeLegalsExclusivity(IProductParameters productParametersDataModel, bool shouldAskAboutCashbackIncentives, 
            YesNo ynCashbackIncentive, Label lblCashbackIncentive, YesNo ynFreeLegalService,
            xmlDataManager xmlDataManager,
            validationCoordinator validationCoordinator, ErrorBinder errorBinder)
        {
            lblCashbackIncentive.Visible = shouldAskAboutCashbackIncentives;
            ynCashbackIncentive.Visible = shouldAskAboutCashbackIncentives;
            errorBinder.Bind(ynCashbackIncentive);

            // When cashback is not being asked about, a true RequiresCashback is ignored, and only
            // RequiresFreeLegals decides between the second and last branches.
            if (shouldAskAboutCashbackIncentives && productParametersDataModel.RequiresCashback.HasValue && productParametersDataModel.RequiresCashback.Value)
            {
                ynCashbackIncentive.Enabled = true;
                ynFreeLegalService.Enabled = false;
                productParametersDataModel.RequiresFreeLegals = false;

                validationCoordinator.ObsoleteValidateAndRefreshCollaborator("free_legals_collaborator", "ynFreeLegalService", xmlDataManager);
            }
            else if (productParametersDataModel.RequiresFreeLegals.HasValue && productParametersDataModel.RequiresFreeLegals.Value)
            {
                ynFreeLegalService.Enabled = true;
                ynCashbackIncentive.Enabled = false;
                productParametersDataModel.RequiresCashback = false;

                validationCoordinator.ObsoleteValidateAndRefreshCollaborator("cashback_incentive_collaborator", "ynCashbackIncentive", xmlDataManager);
            }
            else
            {
                ynFreeLegalService.Enabled = true;
                ynCashbackIncentive.Enabled = true;                
            }
            
        }

        public static string GetFreeLegalWording(bool isRemortgage, bool isBuyToLet)
        {
            // The parameter key depends only on buy-to-let. The Free Legal wording is returned
            // only for a remortgage whose parameter reads true; every other case gets the Rapid
            // Remortgage wording.
            var isRRsDisabledKey = isBuyToLet ? "BTL_REMORTGAGE_FREE_LEGALS" : "RALDARO_REMORTGAGE_FREE_LEGALS";
            var isRapidRemortgageDisabled = ReferenceDataManager.ObsoleteGetSystemParameterAsBool(isRRsDisabledKey);
            return isRemortgage && isRapidRemortgageDisabled
                ? "Do you wish to take advantage of our Free Legal Service?"
                : "Do you wish to take advantage of our Rapid Remortgage Service?";
        }
    }
}
