/*
 * Exposes a template's load sequence as a list of save and load elements.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    using System.Collections.Generic;
    using Ralsanex.Protocol.Instrument.Framework.Database;

    public interface ITestTemplate
    {
        IList<ISaveAndLoadElement> TTLoadSequence { get; }
    }
}
