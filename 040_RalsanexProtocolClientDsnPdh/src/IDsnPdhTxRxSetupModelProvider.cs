using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// properties defined by this class might not all be available depending on the DSN/PDH configuration.
    /// </summary>
    public interface IDsnPdhTxRxSetupModelProvider : IDsnPdhTxSetupModelProvider, IDsnPdhRxSetupModelProvider,
        IDsnPdhTxRxStatisticModelProvider, IDsnPdhTxStatisticModelProvider
    {
        #region Properties - Public

        /// <summary>
        /// Setup model ID covering both directions, alongside the per-direction Tx and Rx IDs.
        /// </summary>
        IModelID DsnPdhSetupID { get; }

        /// <summary>
        /// Control object for the setup that spans both directions.
        /// </summary>
        IDbDsnPdhSetupCtrl DsnPdhSetupCtrl { get; }
        
        #endregion
    }
}
