/*
 * Groups what E0 fractional configuration uses as ID and control pairs: the E1 Tx and Rx
 * configuration, the E1 Tx and Rx injection, and the fractional T1/E1 settings. It adds the
 * fractional E1 statistic ID.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// IE0FractionalConfigurationModelProvider
    /// </summary>
    public interface IE0FractionalConfigurationModelProvider : IModelProvider
    {
        #region Name and Model ID Properties - Public

        IModelID E1ConfigurationTxID { get; }

        IDbE1ConfigurationTxCtrl E1ConfigurationTxOperation { get; }

        IModelID E1ConfigurationRxID { get; }

        IDbE1ConfigurationRxCtrl E1ConfigurationRxOperation { get; }

        IModelID E1InjectionTxID { get; }

        /// <summary>
        /// Tx injection uses IDbE1InjectionCtrl while Rx injection uses IDbE1InjectionRxCtrl, so
        /// the two controls are not interchangeable.
        /// </summary>
        IDbE1InjectionCtrl E1InjectionTxOperation { get; }

        IModelID E1InjectionRxID { get; }

        IDbE1InjectionRxCtrl E1InjectionRxOperation { get; }

        /// <summary>
        /// Contains the E0 RX
        /// </summary>
        IModelID FractionalE1StatisticID { get; }

        IModelID FractionalT1E1SettingsID { get; }

        IDbFractionalT1E1SettingsProcessor FractionalT1E1SettingsOperation { get; }
        #endregion 
    }
}
