/*
 * Adds no members; a DbObject that only declares IDbBaseThresholdInjection.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
  [Serializable]
  public class DbBaseThresholdInjection : DbObject, IDbBaseThresholdInjection
  {
  }

}
