using System;

namespace com.ixveLor.ApplicationUpdate.Common {
	/// <summary>
	/// What the updater program and the application see of an updater: run an update and be told how it went.
	/// </summary>
	public interface IUpdaterFacade
	{
		event EventHandler UpdateStarted;
		event EventHandler UpdateComplete;
		event EventHandler UpdateFailed;
		event EventHandler Restart;

		bool RestartRequired { get; }
		bool UpdatePending { get; }
		bool Updating { get; }

		void Update(object args);
		void HandleRestartRequest();
	}
}
