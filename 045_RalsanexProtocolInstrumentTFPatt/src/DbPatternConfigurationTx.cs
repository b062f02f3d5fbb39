/*
 * Adds no members; it is the shared pattern configuration typed as IDbPatternConfigurationTx.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFPatternTypes {
  [Serializable]
  public class DbPatternConfigurationTx : DbPatternConfigurationCoupled, IDbPatternConfigurationTx {
    public DbPatternConfigurationTx() {
    }
  }
}
