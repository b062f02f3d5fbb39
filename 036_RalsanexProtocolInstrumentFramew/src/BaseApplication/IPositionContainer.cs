/*
 * Holds a position as an ordered IList of IPositionElement entries, so entries can be read by
 * index.
 */
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    public interface IPositionContainer
    {
        #region methods
        IList<IPositionElement> PositionElements { get; }
        #endregion methods
    }
}
