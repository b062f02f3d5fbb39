/*
 * Holds a single string, exposed only through its encoded form, StringEncoded.
 */
using System;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public interface IStringContainerT50
    {
        #region methods
        String  StringEncoded            { get; }
        #endregion methods
    }
}
