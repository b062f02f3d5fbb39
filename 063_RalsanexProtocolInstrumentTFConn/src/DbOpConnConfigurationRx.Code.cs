using System;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    /// <summary>
    /// Database structure holding optical receiver optical configuration values.
    /// </summary>
    [Serializable]
    public class DbOpConnConfigurationRx : DbOpConnConfigurationCoupled, IDbOpConnConfigurationRx
    {
    }
}
