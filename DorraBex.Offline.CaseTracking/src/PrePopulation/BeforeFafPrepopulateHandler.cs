/*
 * Declares a handler signature taking a sender and BeforeFafPrepopulateEventArgs, in the
 * PrePopulation namespace.
 */
using DorraBex.Offline.CaseTracking.Forms;

namespace DorraBex.Offline.CaseTracking.PrePopulation
{
	public delegate void BeforeFafPrepopulateHandler(object sender, BeforeFafPrepopulateEventArgs e);
}
