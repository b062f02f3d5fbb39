/*
 * Report-side dependencies holding only the five model IDs for Ds1 configuration, Ds1 injection
 * and fractional settings. Unlike the configuration provider, it offers no control objects and no
 * statistic ID.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDs0FractionalConfigurationReportModelProvider : IModelProvider
    {
        IModelID Ds1ConfigurationRxID { get; }

        IModelID Ds1ConfigurationTxID { get; }

        IModelID Ds1InjectionTxID { get; }

        IModelID Ds1InjectionRxID { get; }

        IModelID FractionalT1E1SettingsID { get; }
    }
}
