/*
 * Builds the transmit-side list of trace formats, pairing each of three `TraceFormat` members with
 * its localized text.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// List of references of trace format transmit in sonetsdh module
    /// </summary>
    internal class ValidListReferenceTraceFormatTx: ValidListReference<Ralsanex.Protocol.Instrument.TFSonetSdhTypes.TraceFormat>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ValidListReferenceTraceFormatTx()
        {
            // Unlike the receive list, which holds only the 16- and 64-byte formats, the transmit
            // list also offers `_1Byte`. It is added first.
            this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.TraceFormat._1Byte, Properties.LanguageResources.Byte1);
            // The entries are added in ascending byte count: 1, then 16, then 64.
            this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.TraceFormat._16Bytes, Properties.LanguageResources.Bytes16);
            this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.TraceFormat._64Bytes, Properties.LanguageResources.Bytes64);
        }
    }
}
