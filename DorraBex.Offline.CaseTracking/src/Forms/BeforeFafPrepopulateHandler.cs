/*
 * Declares the handler signature, a sender plus BeforeFafPrepopulateEventArgs, in the Forms
 * namespace.
 */
using DorraBex.Offline.CaseTracking.PrePopulation;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.Config;
using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.Registration.Core;

namespace DorraBex.Offline.CaseTracking.Forms
{
	public delegate void BeforeFafPrepopulateHandler(object sender, BeforeFafPrepopulateEventArgs e);
}
