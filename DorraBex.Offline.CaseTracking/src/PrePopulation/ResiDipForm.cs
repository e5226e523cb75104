/*
 * Registers what a residential DIP case can be turned into. The constructor sets ResiDip as the
 * source illustration and adds three targets to the inherited list: a ResiDip copy, a ResiKfi and
 * a ResiFaf, each with its conditions and, for the last two, its tasks. Nothing is evaluated here.
 * The base class checks the conditions when valid targets are requested or PrePop runs.
 */
using DorraBex.Offline.Storage.FormIllustration ;
using DorraBex.Offline.Storage ;
using DorraBex.Offline.UserData ;

namespace DorraBex.Offline.CaseTracking.PrePopulation
{
	using FormIllustration = DorraBex.Offline.Storage.FormIllustration.IFormIllustration ;
	using DipTypes = DorraBex.Offline.Storage.FormIllustration.Types;
	using KfiTypes = DorraBex.Offline.Storage.FormIllustration.Types;
	using FafTypes = DorraBex.Offline.Storage.FormIllustration.Types;
	using CaseTrackingConstants = DorraBex.Offline.CaseTracking.CaseTracking.CaseTrackingConstants;

	/// <summary>
	/// Summary description for ResiDip.
	/// </summary>
	public class ResiDipForm : PrePopSourceForm
	{
        #region Ctor (public)

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="sourceFormCase">Source case.</param>
        /// <param name="user">Current user.</param>
        public ResiDipForm( Case sourceFormCase, User user ) : 
			base( sourceFormCase, user )
		{
            // Read once and shared by the KFI and FAF targets, so both apply the same expiry
            // window to the accepted decision.
            double dipExpiryDays = PrePopUtils.GetDipAcceptDecisionExpiryDays();

            // ResiDip task definitions...
            this.mSourceFormIllustration = new DipTypes::ResiDip();
            {
                // ResiDipPrint
                {
                    // The base constructor has already stored the case and user, so mUser and
                    // mSourceFormCase are set when the conditions below capture them.
                    FormIllustration formIllustration = new DipTypes::ResiDip() ;
                    PrePopConditions conditions = new PrePopConditions( );
                    conditions.Add( new UserPermissionsCondition(mUser, formIllustration));

                    // Built from only the illustration and conditions, while the other two targets
                    // also pass post and pre tasks.
                    PrePopTarget prePopTarget = new PrePopTarget( formIllustration,
                        conditions) ;
                    mPrePopTargets.Add( prePopTarget );
                }
                // ResiKfi producadble if... 
                {
                    FormIllustration formIllustration = new KfiTypes::ResiKfi();
                    PrePopConditions conditions = new PrePopConditions( );
                    conditions.Add( new UserPermissionsCondition(mUser, formIllustration));
                    conditions.Add( new ValidStatusCondition( mSourceFormCase, "Complete" ) ) ;
                    conditions.Add( new DipDecisionCondition( mSourceFormCase, CaseTrackingConstants.DECISION_ACCEPTED ) ) ;
                    conditions.Add( new DipNotExpiredCondition( mSourceFormCase, dipExpiryDays ) ) ;

                    // The post tasks receive the source illustration assigned earlier in this
                    // constructor, so that assignment must stay above this line or they would get
                    // null.
                    PrePopTarget prePopTarget = new PrePopTarget( formIllustration,
                        conditions,
                        new PostDipToKfiTasks( mSourceFormIllustration, formIllustration),
                        new PrePrePopTasks()) ;
                    mPrePopTargets.Add( prePopTarget );
                }
                // ResiFaf producadble if... 
                {
                    FafTypes::ResiFaf formIllustration = new FafTypes::ResiFaf();
                    PrePopConditions conditions = new PrePopConditions( );
                    conditions.Add( new UserPermissionsCondition(mUser, formIllustration));
                    conditions.Add( new ValidStatusCondition( mSourceFormCase, "Complete" ) ) ;
                    conditions.Add( new DipDecisionCondition( mSourceFormCase, CaseTrackingConstants.DECISION_ACCEPTED ) ) ;
                    conditions.Add( new DipNotExpiredCondition( mSourceFormCase, dipExpiryDays ) ) ;
                    // Extends the KFI target's four conditions with FafNotExistCondition and
                    // FafTogether, both built on the source case.
                    conditions.Add( new FafNotExistCondition( mSourceFormCase ) );
                    conditions.Add( new FafTogether( mSourceFormCase ) );

                    // PrePop sets the pre tasks' TargetFormId before the form is generated, so
                    // PreDipToFafTasks sees an empty target id; only the post tasks get the new
                    // form's id.
                    PrePopTarget prePopTarget = new PrePopTarget( formIllustration,
                        conditions,
                        new PostDipToFafTasks( mSourceFormIllustration , formIllustration),
                        new PreDipToFafTasks( mSourceFormIllustration , formIllustration ));
                    mPrePopTargets.Add( prePopTarget );
                }
            }
        }		
        #endregion
	}
}
