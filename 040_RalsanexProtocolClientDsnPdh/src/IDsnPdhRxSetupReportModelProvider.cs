/*
 * Report-side view of the Rx setup models. It repeats every IModelID of
 * IDsnPdhRxSetupModelProvider with the same names and types but none of the control objects, so
 * report code can look models up without operating them through this interface. A class that
 * implements both interfaces satisfies each like-named pair with one property.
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
    public interface IDsnPdhRxSetupReportModelProvider : IDsnPdhSetupModelProvider, IDsnPdhRxStatisticModelProvider
    {
        #region Properties - Public

        IModelID DsnPdhSetupRxID { get; }

        IModelID Ds1ConfigurationRxID { get; }

        IModelID Ds1InjectionRxID { get; }

        IModelID Ds3ConfigurationRxID { get; }

        IModelID E1ConfigurationRxID { get; }

        IModelID E1InjectionRxID { get; }

        IModelID E2ConfigurationRxID { get; }

        IModelID E3ConfigurationRxID { get; }

        IModelID E4ConfigurationRxID { get; }

        IModelID FractionalT1E1SettingsID { get; }

        #endregion
    }
}
