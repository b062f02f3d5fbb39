/*
 * Lists the model IDs that fractional T1/E1 settings logic depends on, for both Ds1 and E1. These
 * cover transmit and receive injection, the fractional statistics and receive configuration.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDbFractionalT1E1SettingsDependenciesModelProvider : IModelProvider
    {
        IModelID Ds1InjectionTxID { get; }

        IModelID Ds1InjectionRxID { get; }

        IModelID E1InjectionTxID { get; }

        IModelID E1InjectionRxID { get; }

        IModelID FractionalT1StatisticID { get; }

        IModelID FractionalE1StatisticID { get; }

        IModelID Ds1ConfigurationRxID { get; }

        IModelID E1ConfigurationRxID { get; }
    }
}
