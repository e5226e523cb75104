/*
 * Base for updater implementations that the builder creates by reflection. Subclasses supply the
 * state flags, Update and HandleRestartRequest, and report progress through the protected On
 * methods. The four IUpdaterFacade events are implemented explicitly and stored in private
 * delegate fields, so callers subscribe through the interface and only this class and its
 * subclasses can raise them.
 */
using System;

namespace com.ixveLor.ApplicationUpdate.Common {
	
	public abstract class BaseUpdaterFacade : IUpdaterFacade
	{

		#region Delegates & Events
		/// <summary>
		/// Backing delegates for the explicit interface events; each is null until its first
		/// handler is added.
		/// </summary>
		private EventHandler _updateStarted;
		private EventHandler _updateComplete;
		private EventHandler _updateFailed;
		private EventHandler _restart;
		#endregion

		#region Public Properties
		public abstract bool RestartRequired
		{
			get;
		}
		public abstract bool UpdatePending
		{
			get;
		}
		public abstract bool Updating
		{
			get;
		}
		#endregion

		#region Public Methods
		public abstract void Update(object args);
		public abstract void HandleRestartRequest();
		#endregion

		#region Protected Members
		/// <summary>
		/// Left for subclasses to set; nothing in this class reads it.
		/// </summary>
		protected int returnCode;
		#endregion

		#region Public Methods
		public string Foo()
		{
			return null;
		}
		#endregion

		#region Explicit Interface Implementations
		/// <summary>
		/// Because the implementation is explicit, subscribing needs an IUpdaterFacade reference,
		/// not a BaseUpdaterFacade one.
		/// </summary>
		event EventHandler IUpdaterFacade.UpdateStarted
		{
			add
			{
				_updateStarted += value;
			}
			remove
			{
				_updateStarted -= value;
			}
		}
		event EventHandler IUpdaterFacade.UpdateFailed
		{
			add
			{
				_updateFailed += value;
			}
			remove
			{
				_updateFailed -= value;
			}
		}
		event EventHandler IUpdaterFacade.UpdateComplete
		{
			add
			{
				_updateComplete += value;
			}
			remove
			{
				_updateComplete -= value;
			}
		}
		event EventHandler IUpdaterFacade.Restart
		{
			add
			{
				_restart += value;
			}
			remove
			{
				_restart -= value;
			}
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// Runs handlers on the caller's thread and does nothing when none is attached; an override
		/// that skips the base call stops subscribers from being notified.
		/// </summary>
		protected virtual void OnUpdateStarted(object sender, EventArgs e) {
			if (_updateStarted != null) {
				_updateStarted(sender, e);
			}
		}
		protected virtual void OnUpdateFailed(object sender, EventArgs e) {
			if (_updateFailed != null) {
				_updateFailed(sender, e);
			}
		}
		protected virtual void OnUpdateComplete(object sender, EventArgs e) {
			if (_updateComplete != null) {
				_updateComplete(sender, e);
			}
		}
		protected virtual void OnRestart(object sender, EventArgs e) {
			if (_restart != null) {
				_restart(sender, e);
			}
		}
		#endregion

	}
}
