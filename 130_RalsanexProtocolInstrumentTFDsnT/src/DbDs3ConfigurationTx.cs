/*
 * Transmit DS3 configuration: inherits the framing and FEAC fields, adding only
 * IDbDs3ConfigurationTx.
 */
using System;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
  [Serializable]
  public class DbDs3ConfigurationTx : DbDs3ConfigurationCoupled, IDbDs3ConfigurationTx
  {

  }
}
