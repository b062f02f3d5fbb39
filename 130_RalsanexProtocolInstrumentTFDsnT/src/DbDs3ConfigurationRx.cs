/*
 * Receive DS3 configuration: inherits the framing and FEAC fields, adding only
 * IDbDs3ConfigurationRx.
 */
using System;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
  [Serializable]
  public class DbDs3ConfigurationRx : DbDs3ConfigurationCoupled, IDbDs3ConfigurationRx
  {

  }
}
