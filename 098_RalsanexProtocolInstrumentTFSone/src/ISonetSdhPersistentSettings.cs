/*
 * Declares two nested browser interfaces. The outer one exposes the inner TA settings browser,
 * which pairs a database object ID with the control used to operate on that configuration.
 */
using Ralsanex.Kernos.Framework;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface ISonetSdhPersistentSettings : Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.IBrowser
    {
        ITASonetSdhPersistentSettings TASonetSdhPersistentSettings { get; }
    }


    public interface ITASonetSdhPersistentSettings : Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.IBrowser
    {
        IDbObjectID ConfigurationID { get; }
        IDbSonetSdhPersistentSettingsCtrl ConfigurationOperation { get; }
    }
}
