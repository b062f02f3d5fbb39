/*
 * Tx counterpart of the Rx setup provider, pairing each IModelID with its control for the overall
 * Tx setup and the DS1, DS3 and E1 to E4 Tx configuration. Unlike the Rx side, it has no injection
 * pair and no fractional settings ID.
 */
using Ralsanex.Protocol.Application.Core;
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
    public interface IDsnPdhTxSetupModelProvider : IDsnPdhSetupModelProvider, IDsnPdhRxStatisticModelProvider
    {
        #region Properties - Public

        IModelID DsnPdhSetupTxID { get; }

        /// <summary>
        /// Shares the IDbDsnPdhSetupCtrl type with DsnPdhSetupRxCtrl, so a caller must read the
        /// property for the intended direction.
        /// </summary>
        IDbDsnPdhSetupCtrl DsnPdhSetupTxCtrl { get; }

        IModelID Ds1ConfigurationTxID { get; }

        IDbDs1ConfigurationTxCtrl Ds1ConfigurationTxOperation { get; }

        IModelID Ds3ConfigurationTxID { get; }

        IDbDs3ConfigurationTxCtrl Ds3ConfigurationTxOperation { get; }

        IModelID E1ConfigurationTxID { get; }

        IDbE1ConfigurationTxCtrl E1ConfigurationTxOperation { get; }

        IModelID E2ConfigurationTxID { get; }

        IDbE2ConfigurationTxCtrl E2ConfigurationTxOperation { get; }

        IModelID E3ConfigurationTxID { get; }

        IDbE3ConfigurationTxCtrl E3ConfigurationTxOperation { get; }

        IModelID E4ConfigurationTxID { get; }

        IDbE4ConfigurationTxCtrl E4ConfigurationTxOperation { get; }
        
        #endregion
    }
}
