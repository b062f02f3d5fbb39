/*
 * Provides the full set of dependencies for Ds0 fractional configuration. Four Ds1 model IDs
 * (receive configuration, transmit configuration, transmit injection and receive injection) each
 * come beside a control object. The fractional settings ID comes with its processor, and the
 * fractional T1 statistic ID is exposed as an ID alone.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDs0FractionalConfigurationModelProvider : IModelProvider
    {
        IModelID Ds1ConfigurationRxID { get; }

        IDbDs1ConfigurationRxCtrl Ds1ConfigurationRxOperation { get; }

        IModelID Ds1ConfigurationTxID { get; }

        IDbDs1ConfigurationTxCtrl Ds1ConfigurationTxOperation { get; }

        IModelID Ds1InjectionTxID { get; }

        IDbDs1InjectionCtrl Ds1InjectionTxOperation { get; }

        IModelID Ds1InjectionRxID { get; }

        IDbDs1InjectionRxCtrl Ds1InjectionRxOperation { get; }

        IModelID FractionalT1StatisticID { get; }

        IModelID FractionalT1E1SettingsID { get; }

        IDbFractionalT1E1SettingsProcessor FractionalT1E1SettingsOperation { get; }
    }
}
