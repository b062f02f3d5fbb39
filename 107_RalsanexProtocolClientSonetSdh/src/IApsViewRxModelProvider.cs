using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Model Provider for APS Rx Data Layouts, a leaf model provider.
    /// </summary>
    public interface IApsViewRxModelProvider : IModelProvider
    {
        /// <summary>
        /// This is the Rx control for MS overhead injection; the two IDs identify the statistic and
        /// injection models.
        /// </summary>
        IDbMsOhInjectionRxCtrl MsOhInjectionRxOperation { get; }
        IModelID MsOhStatisticRxID { get; }
        IModelID MsOhInjectionRxID { get; }
    }
}
