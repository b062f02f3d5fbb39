/*
 * Receive-side TCM configuration: it inherits both flags unchanged and adds only
 * IDbTcmConfigurationRx.
 */
using System;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
  [Serializable]
  public class DbTcmConfigurationRx : DbTcmConfigurationCoupled, IDbTcmConfigurationRx
  {
  }
}
