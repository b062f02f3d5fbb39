/*
 * A threshold held in several units, each with a value and bounds, keyed by ThresholdUnit, with
 * ActiveUnit naming the unit in use.
 */
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public interface IThresholdContainer
    {
        #region methods
        ThresholdUnit                                       ActiveUnit    { get; }
        IDictionary<ThresholdUnit, IThresholdUnitItem>      Units         { get; }
        #endregion methods
    }
}
