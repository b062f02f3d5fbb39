using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

#region File Information



#endregion


namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    ///   Valid list reference for SonetSdh Sdh Path TU3 Error Type .
    /// </summary>
    internal class ValidListReferenceSdhPathTu3ErrorType : ValidListReference<SdhPathErrorType>
    {
        /// <summary>
        ///   Constructor.
        /// </summary>
        /// <param name="mode"> The mode. </param>
        public ValidListReferenceSdhPathTu3ErrorType(SonetSdhMode mode)
        {
            // The B3 entry reuses the high-order path label, while REI uses the low-order path
            // label.
            Add(SdhPathErrorType.B3, LanguageResources.SdhHopErrorB3);
            Add(SdhPathErrorType.Rei, LanguageResources.SdhLopErrorRei);
        }
    }
}
