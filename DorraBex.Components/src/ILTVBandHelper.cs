/*
 * Declares a settable list of LTVBand values.
 */
using System.Collections.Generic;
using DorraBex.Shared.Utilities.DataModel;

namespace DorraBex.Components
{
    public interface ILTVBandHelper
    {
        List<LTVBand> LTVBands { get; set; }
    }
}
