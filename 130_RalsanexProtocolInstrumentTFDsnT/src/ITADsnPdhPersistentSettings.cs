/*
 * Persistent Dsn/Pdh settings area: the ID of its configuration object and the controller that
 * writes that configuration.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface ITADsnPdhPersistentSettings : IBrowser
    {
        #region Properties

        IDbObjectID ConfigurationID { get; }

        IDbDsnPdhPersistentSettingsCtrl ConfigurationOperation { get; }

        #endregion

    }

}
