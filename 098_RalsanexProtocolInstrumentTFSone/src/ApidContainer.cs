using System;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Tandem connection access point identifier, held like any T50 string.
    /// </summary>
    [Serializable]
    public class ApidContainer : StringContainerT50, IApidContainer
    {
    }
}
