/*
 * Registers what a residential KFI case can be turned into. The constructor sets ResiKfi as the
 * source illustration and adds two targets. One is a ResiKfi copy guarded only by user
 * permissions. The other is a ResiDip guarded by several checks on the source case. The base class
 * evaluates these conditions when targets are requested, and PrePop runs the matching target's
 * post tasks after a successful generation.
 */
using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.Offline.Storage;
using DorraBex.Offline.UserData ;

namespace DorraBex.Offline.CaseTracking.PrePopulation
{
	using FormIllustration = DorraBex.Offline.Storage.FormIllustration.IFormIllustration ;
	using KfiTypes = DorraBex.Offline.Storage.FormIllustration.Types;
	using DipTypes = DorraBex.Offline.Storage.FormIllustration.Types;
	using CaseTrackingConstants = DorraBex.Offline.CaseTracking.CaseTracking.CaseTrackingConstants;

	/// <summary>
	/// Summary description for ResiKfi.
	/// </summary>
	public class ResiKfiForm : PrePopSourceForm
	{
        #region Ctor (public)

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="sourceFormCase">Source case.</param>
        /// <param name="user">Current user.</param>
		public ResiKfiForm( Case sourceFormCase, User user ) : 
			base( sourceFormCase, user )
		{
            this.mSourceFormIllustration = new KfiTypes::ResiKfi();
            // ResiKfi task definitions...
            {
                // ResiKfiPrint
                {
                    FormIllustration formIllustration = new KfiTypes::ResiKfi() ;
                    PrePopConditions conditions = new PrePopConditions( );
                    conditions.Add( new UserPermissionsCondition(mUser, formIllustration));

                    // This copy target supplies post tasks, so PrePop runs PostKfiToKfiTasks once
                    // GenerateForm returns Success.
                    PrePopTarget prePopTarget = new PrePopTarget( formIllustration, 
                        conditions,
                        new PostKfiToKfiTasks(),
                        new PrePrePopTasks()) ;
                    mPrePopTargets.Add( prePopTarget );
                }
                // ResiDip producable if... 
                {
                    FormIllustration formIllustration = new DipTypes::ResiDip();
                    PrePopConditions conditions = new PrePopConditions( );
                    conditions.Add( new UserPermissionsCondition(mUser, formIllustration));
                    conditions.Add( new ValidStatusCondition( mSourceFormCase, "Complete" ) ) ;
                    conditions.Add( new NoErrorCondition( mSourceFormCase ) ) ;
                    // The 2 is the applicant limit handed to MaxApplicantsCondition, which
                    // evaluates it against the source case.
                    conditions.Add( new MaxApplicantsCondition( mSourceFormCase, 2 ) ) ;
                    conditions.Add( new DipNotExistCondition( this.mSourceFormCase ) ) ;

                    PrePopTarget prePopTarget = new PrePopTarget( formIllustration,
                        conditions,
                        new PostKfiToDipTasks(formIllustration),
                        new PrePrePopTasks());
                    mPrePopTargets.Add( prePopTarget );
                }


            }
		}
        #endregion
	}
}
