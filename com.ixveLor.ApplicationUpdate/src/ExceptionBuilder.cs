/*
 * Factory for the InvalidOperationException instances thrown by the update code, each with a fixed
 * message. Callers write throw ExceptionBuilder.X(), so the wording is kept in one place.
 */
namespace com.ixveLor.ApplicationUpdate
{
	using System;

	/// <summary>
	/// ExceptionBuilder.
	/// </summary>
	public sealed class ExceptionBuilder
	{
		/// <summary>
		/// The private constructor keeps the class from being instantiated; only the static members
		/// are used.
		/// </summary>
		private ExceptionBuilder()
		{ }

		public static Exception TaskInitializeNotCalled()
		{
			return new InvalidOperationException("Initialize has not been called.");
		}

		public static Exception EnumerationNotStarted()
		{
			return new InvalidOperationException("Enumeration not started.");
		}

		public static Exception EnumerationFinished()
		{
			return new InvalidOperationException("Enumeration finished.");
		}

		public static Exception UpdateAlreadyInProgress()
		{
			return new InvalidOperationException("Update already in progress.");
		}

		/// <summary>
		/// ExceptionBuilder.UpdateManagerMethodNotInManifest
		/// </summary>
		public static Exception UpdateManagerMethodNotInManifest()
		{
			return new InvalidOperationException("The specified update method is not part of the current manifest.");
		}
	}
}
