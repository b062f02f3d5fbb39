/*
 * Test object holding base-typed containers as a single value, a list and a uint-keyed dictionary,
 * so derived containers can appear in each.
 */
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public interface IPolymorphicObjectForTest : IDbObject
    {
        #region --- Public Properties ---

        IDbData<IBaseContainerForTest> PolymorphicDbData { get; }
        IDbData<IList<IBaseContainerForTest>> PolymorphicList { get; }
        IDictionary<uint, IBaseContainerForTest> PolymorphicDictionary { get; }

        #endregion
    }
}
