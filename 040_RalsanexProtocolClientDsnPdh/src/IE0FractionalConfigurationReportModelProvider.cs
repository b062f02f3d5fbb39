/*
 * Report-side subset of the E0 fractional configuration provider. It has the same five model IDs
 * for E1 Tx/Rx configuration, E1 Tx/Rx injection and fractional T1/E1 settings, without the
 * statistic ID or any control object.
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
    /// IE0FractionalConfigurationReportModelProvider
    /// </summary>
    public interface IE0FractionalConfigurationReportModelProvider : IModelProvider
    {
        #region Name and Model ID Properties - Public

        IModelID E1ConfigurationTxID { get; }

        IModelID E1ConfigurationRxID { get; }

        IModelID E1InjectionTxID { get; }

        IModelID E1InjectionRxID { get; }

        IModelID FractionalT1E1SettingsID { get; }

        #endregion
    }
}
