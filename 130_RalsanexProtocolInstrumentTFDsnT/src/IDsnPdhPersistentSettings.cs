/*
 * Browser entry that exposes the persistent Dsn/Pdh settings area, through which that area's
 * configuration ID and controller are reached.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDsnPdhPersistentSettings : IBrowser
    {
        #region Properties

        ITADsnPdhPersistentSettings TADsnPdhPersistentSettings { get; }

        #endregion
    }
}
