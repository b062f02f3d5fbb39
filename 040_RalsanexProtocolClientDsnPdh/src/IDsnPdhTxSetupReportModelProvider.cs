/*
 * Report-side view of the seven Tx setup and configuration model IDs from
 * IDsnPdhTxSetupModelProvider, without their control objects. It sits on top of the setup report
 * and Rx statistic providers.
 */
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
    public interface IDsnPdhTxSetupReportModelProvider : IDsnPdhSetupReportModelProvider, IDsnPdhRxStatisticModelProvider
    {
        #region Properties - Public

        IModelID DsnPdhSetupTxID { get; }

        IModelID Ds1ConfigurationTxID { get; }

        IModelID Ds3ConfigurationTxID { get; }
        
        IModelID E1ConfigurationTxID { get; }

        IModelID E2ConfigurationTxID { get; }

        IModelID E3ConfigurationTxID { get; }

        IModelID E4ConfigurationTxID { get; }

        #endregion
    }
}
