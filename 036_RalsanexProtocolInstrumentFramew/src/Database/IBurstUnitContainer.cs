/*
 * A burst value held in several units, as a dictionary keyed by BurstInjectionUnit, with
 * CurrentUnit naming the unit in current use.
 */
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public interface IBurstUnitContainer
    {
        #region methods
        BurstInjectionUnit                           CurrentUnit            { get; }
        IDictionary<BurstInjectionUnit, IUnitContainerValue>   Units        { get; }
        #endregion methods
    }
}
