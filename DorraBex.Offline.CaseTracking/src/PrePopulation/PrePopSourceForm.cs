using System;

using DorraBex.Offline.UserData;
using DorraBex.Offline.Storage;

namespace DorraBex.Offline.CaseTracking.PrePopulation
{
	using FormIllustration = DorraBex.Offline.Storage.FormIllustration.IFormIllustration ;
	using DipTypes = DorraBex.Offline.Storage.FormIllustration.Types;
	using FafTypes = DorraBex.Offline.Storage.FormIllustration.Types;
	using CaseTrackingConstants = DorraBex.Offline.CaseTracking.CaseTracking.CaseTrackingConstants;

	/// <summary>
	/// Abstract base class representing a case which supports pre-population.
	/// </summary>
	public abstract class PrePopSourceForm
	{ 
        #region Protected fields

		/// <summary>
		/// Source form illustration.
		/// </summary>
		protected FormIllustration mSourceFormIllustration = null;

		/// <summary>
		/// Available pre-pop targets.
		/// </summary>
		protected PrePopTargets mPrePopTargets = new PrePopTargets();
        
		/// <summary>
		/// Source case.
		/// </summary>
		protected Case mSourceFormCase;

		/// <summary>
		/// Current user.
		/// </summary>
		protected User mUser;

        #endregion

		#region Ctor

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="sourceFormCase">Source case.</param>
        /// <param name="user">Current user.</param>
		public PrePopSourceForm( Case sourceFormCase, User user )
		{
			mSourceFormCase = sourceFormCase;
			mUser = user;
		}

        #endregion

		#region Public methods

		/// <summary>
		/// Source form illustration.
		/// </summary>
		public FormIllustration SourceFormIllustration 
		{
			get
			{ 
				if ( mSourceFormIllustration != null)
				{
					return mSourceFormIllustration;
				}
				else
				{
					// Falls back to a fresh lookup from the case each time, so the result is not
					// cached when no subclass has set the field.
					return FormTypeUtils.GetFormIllustration(mSourceFormCase);
				}
			}
		}
        
        /// <summary>
        /// Source case.
        /// </summary>
		public Case SourceFormCase
		{
			get
			{
				return mSourceFormCase;
			}
            set
            {
                mSourceFormCase = value;
            }
		}

		/// <summary>
		/// All configured pre-pop targets for the source form.
		/// </summary>
		public PrePopTargets PrePopTargets
		{ 
			get
			{
				return mPrePopTargets;
			}
		}

		/// <summary>
		/// Get all available pre-pop targets.
		/// </summary>
		/// <returns>Targets whose conditions are met.</returns>
		public PrePopTargets GetValidPrePopTargets()
		{
			PrePopTargets result = new PrePopTargets();

			foreach( PrePopTarget prePopTarget in mPrePopTargets )
			{
				if ( prePopTarget.EvaluateConditions() )
				{
					result.Add( prePopTarget );
				}
			}

			return result;
		}

        /// <summary>
        /// Get all unavailable pre-pop targets.
        /// </summary>
        /// <returns>Targets whose conditions are not met.</returns>
        public PrePopTargets GetInvalidPrePopTargets()
        {
            PrePopTargets result = new PrePopTargets();

            foreach (PrePopTarget prePopTarget in mPrePopTargets)
            {
                if (!prePopTarget.EvaluateConditions())
                {
                    result.Add(prePopTarget);
                }
            }

            return result;
        }

		/// <summary>
		/// Perform pre-pop.
		/// </summary>
		/// <param name="targetFormIllustration">Form type to create.</param>
		/// <param name="targetFormId">Id of the created form.</param>
		/// <returns>Result of the form generation.</returns>
		public formLoadResult PrePop(FormIllustration targetFormIllustration, out string targetFormId)
		{
			// Starts empty so callers see an empty id on every failure path, including when no
			// valid target matches.
			targetFormId = String.Empty;
			formLoadResult result = formLoadResult.Error;
			
			// Conditions are re-evaluated here rather than trusted from an earlier listing, so
			// permissions, status or expiry that changed since the menu was built are checked
			// again.
			PrePopTargets validPrePopTargets = this.GetValidPrePopTargets();
			PrePopTarget target = validPrePopTargets.GetTargetByFormIllustration(targetFormIllustration);
            
			// A target that is unknown or whose conditions now fail yields error without running
			// any tasks.
			if (target != null)
			{
				PrePrePopTasks prePrePopTasks = target.PrePrePopTasks;
				if ( prePrePopTasks != null )
				{
					// The target id is still empty here because the form has not been generated
					// yet; pre-tasks only ever see the source id.
					prePrePopTasks.SourceFormId = mSourceFormCase.FormID.ToString();
                    prePrePopTasks.TargetFormId = targetFormId;
					prePrePopTasks.Execute();
				};

				// The source type comes from the source illustration and the target type from the
				// matched target; generation copies data from the stored case identified by its
				// storage key.
				StorageManager storageMgr = new StorageManager();
				raldaroFormType sourceRaldaroFormType = this.SourceFormIllustration.RaldaroFormType;
				raldaroFormType targetRaldaroFormType = target.TargetFormIllustration.RaldaroFormType;
				result = DorraBex.Offline.Storage.PrePopulation.GenerateForm(storageMgr, sourceRaldaroFormType, targetRaldaroFormType, mSourceFormCase.StorageKey, out targetFormId, mUser);
				

				// Post-tasks run only on success, so a failed generation leaves no follow-up work
				// against a form that does not exist.
				if (result == formLoadResult.Success)
				{
					// Unlike the pre-tasks, this is not null-checked, so every target reached here
					// must supply post-tasks.
					PostPrePopTasks postPrePopTasks = target.PostPrePopTasks;
					postPrePopTasks.SourceFormId = mSourceFormCase.FormID.ToString();
					postPrePopTasks.TargetFormId = targetFormId;
					postPrePopTasks.Execute();
				}

			}
			else
			{
				result = formLoadResult.Error;
			}

			return result;
		}
        #endregion
	}
}
