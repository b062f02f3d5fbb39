/*
 * A Double value with an IsValueSet flag, so an unset value can be told apart from zero.
 */
using System;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public interface IUnitContainerValue
    {
        #region methods
        Double Value        { get; }
        Boolean IsValueSet  { get; }
        #endregion methods
    }
}
