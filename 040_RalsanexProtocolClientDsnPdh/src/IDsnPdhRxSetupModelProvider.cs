/*
 * Exposes the DSN/PDH Rx setup models as pairs: an IModelID and the control object for that model.
 * The pairs cover the overall Rx setup, the DS1, DS3 and E1 to E4 Rx configuration, and DS1 and E1
 * Rx injection. The base types add the setup provider and the DS1/DS3 Rx statistic IDs.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    ///  properties defined by this class might not all be available depending on the DSN/PDH configuration.
    /// </summary>
    public interface IDsnPdhRxSetupModelProvider : IDsnPdhSetupModelProvider, IDsnPdhRxStatisticModelProvider
    {
        #region Properties - Public

        IModelID DsnPdhSetupRxID { get; }

        /// <summary>
        /// Same IDbDsnPdhSetupCtrl type as the Tx and combined setup controls, so the property
        /// chosen, not the type, decides the direction.
        /// </summary>
        IDbDsnPdhSetupCtrl DsnPdhSetupRxCtrl { get; }

        IModelID Ds1ConfigurationRxID { get; }

        IDbDs1ConfigurationRxCtrl Ds1ConfigurationRxOperation { get; }

        IModelID Ds1InjectionRxID { get; }
        
        IDbDs1InjectionRxCtrl Ds1InjectionRxOperation { get; }

        IModelID Ds3ConfigurationRxID { get; }

        IDbDs3ConfigurationRxCtrl Ds3ConfigurationRxOperation { get; }

        IModelID E1ConfigurationRxID { get; }

        IDbE1ConfigurationRxCtrl E1ConfigurationRxOperation { get; }

        IModelID E1InjectionRxID { get; }

        IDbE1InjectionRxCtrl E1InjectionRxOperation { get; }

        IModelID E2ConfigurationRxID { get; }

        IDbE2ConfigurationRxCtrl E2ConfigurationRxOperation { get; }

        IModelID E3ConfigurationRxID { get; }

        IDbE3ConfigurationRxCtrl E3ConfigurationRxOperation { get; }

        IModelID E4ConfigurationRxID { get; }

        IDbE4ConfigurationRxCtrl E4ConfigurationRxOperation { get; }

        /// <summary>
        /// Has no control counterpart here; IE0FractionalConfigurationModelProvider pairs it with
        /// FractionalT1E1SettingsOperation.
        /// </summary>
        IModelID FractionalT1E1SettingsID { get; }

        #endregion
    }
}
