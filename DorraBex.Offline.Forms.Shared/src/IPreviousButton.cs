/*
 * Exposes an event that subscribers use to react to previous-button clicks.
 */
using System;

namespace DorraBex.Offline.Forms.Shared
{
	public interface IPreviousButton
	{
		event EventHandler PreviousButtonClicked;
	}
}
