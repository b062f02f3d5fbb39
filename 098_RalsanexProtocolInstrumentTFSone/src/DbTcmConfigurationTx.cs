/*
 * Transmit-side TCM configuration: it inherits both flags unchanged and adds only
 * IDbTcmConfigurationTx.
 */
using System;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
  [Serializable]
  public class DbTcmConfigurationTx : DbTcmConfigurationCoupled, IDbTcmConfigurationTx
  {
  }
}
