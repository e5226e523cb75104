/*
 * Exposes an event that subscribers use to react to next-button clicks.
 */
using System;

namespace DorraBex.Offline.Forms.Shared
{
	public interface INextButton
	{
		event EventHandler NextButtonClicked;
	}
}
