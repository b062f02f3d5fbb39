using System.Collections.Generic;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// List of references of trace format Rx in sonetsdh module
    /// </summary>
    internal class ValidListReferenceTraceFormatRx: ValidListReference<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.TraceFormat>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ValidListReferenceTraceFormatRx()
        {
            // Receive starts at the 16-byte format and has no one-byte entry, unlike the transmit
            // list.
            this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.TraceFormat._16Bytes, Properties.LanguageResources.Bytes16);
            this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.TraceFormat._64Bytes, Properties.LanguageResources.Bytes64);
        }
    }
}
