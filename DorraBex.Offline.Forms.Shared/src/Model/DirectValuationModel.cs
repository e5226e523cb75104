/*
 * Static rules for the direct valuation step of a form. They decide whether to show the question,
 * which contact header state to use, and what direct valuation permission a route carries, looked
 * up in the current user's routes.
 */
using DorraBex.Offline.Registration;
using DorraBex.Offline.UserData;
using DorraBex.Registration.Core;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.Offline.Forms.Shared.Model
{
    public class DirectValuationModel
    {
        private DirectValuationModel()
        {
        }

        public static bool ShouldShowDirectValuationQuestion(int directValuationType, string valuationType, int housePurchasePrice, int maxHousePurchasePrice, bool dvEnabled)
        {
            bool shouldShow = false;
            
            // A valuation type of "4" hides the question.
            bool wasValuationTypeChangedToNone = valuationType == "4";

            // The question is shown only when the feature is enabled and the type is positive. The
            // price must then be at least zero and strictly below the maximum. Example: price
            // 250000 with maximum 500000 and type "1" shows it; with maximum 250000 it is hidden.
            if (dvEnabled && directValuationType > 0)
            {
                shouldShow =
                    ( housePurchasePrice >= 0 && housePurchasePrice < maxHousePurchasePrice && !wasValuationTypeChangedToNone);
            }

            return shouldShow;
        }

        public static ValuationDetailState GetContactHeaderLabel(int networksDirectValudationType, int valType, bool isDirectValuationAnswerYes)
        {
            // VALCOT is checked first and wins whatever the direct valuation answer is.
            if (valType == (int)ValuationType.VALCOT)
            {
                return ValuationDetailState.TranscriptRequired_IM0006;
            }
            
            
            // After a yes answer, only KeyAccount1 asks for the person conducting the valuation.
            // Every other permission gives Blank.
            if (isDirectValuationAnswerYes)
            {
                if (networksDirectValudationType == (int)DirectValPermission.KeyAccount1)
                {
                    return ValuationDetailState.PersonDetailsToConductValuation_IM0023;
                }
                
                return ValuationDetailState.Blank;
            }

            // After a no answer, these three permissions ask for estate agent details to arrange
            // the valuation. All others ask for details to conduct it.
            if ((networksDirectValudationType == (int)DirectValPermission.XIT2) || (networksDirectValudationType == (int)DirectValPermission.ESURV) || (networksDirectValudationType == (int)DirectValPermission.DedicatedProcessing))
            {
                return ValuationDetailState.EstateAgentDetailsToArrangeValuation_IM0007;
            }
            else
            {
                return ValuationDetailState.EstateAgentDetailsToConductValuation_IM0024;
            }
            
        }

        /// <summary>
        /// Returns the enum's default, its zero value, when the user has no routes or no route has
        /// this name.
        /// </summary>
        public static DirectValPermission GetRoutesDirectValuationType( string routeName )
        {
            DirectValPermission dvType = default(DirectValPermission);
            ImpiRoutes routes = UserManager.ObsoleteCurrentUser.ImpiRoutes;
            
            if ( routes != null )
            {
                ImpiRoute route = routes.GetImpiRouteByName( routeName );
                
                if ( route != null )
                {
                    dvType = route.DirectValPermission;
                }
            }

            return dvType;
        }

        /// <summary>
        /// Same lookup by numeric route id, with the same default-valued result when nothing is
        /// found.
        /// </summary>
        public static DirectValPermission GetRoutesDirectValuationType( int routeID )
        {
            DirectValPermission dvType = default(DirectValPermission);
            ImpiRoutes routes = UserManager.ObsoleteCurrentUser.ImpiRoutes;
            
            if ( routes != null )
            {
                ImpiRoute route = routes.GetImpiRouteById( routeID );
                
                if ( route != null )
                {
                    dvType = route.DirectValPermission;
                }
            }

            return dvType;
        }
    }
}
