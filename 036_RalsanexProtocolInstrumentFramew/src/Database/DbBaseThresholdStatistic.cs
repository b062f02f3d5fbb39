/*
 * Holds one threshold crossing summary, a ThresholdCrossingIndication in a DbData wrapper created
 * in the constructor, for a database object. The public property and the explicit
 * IDbBaseThresholdStatistic property return that same wrapper.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{

  [Serializable]
  public class DbBaseThresholdStatistic : DbObject, IDbBaseThresholdStatistic
  {
    #region Local Members

    private DbData<ThresholdCrossingIndication> m_crossingIndicationSummary;

    #endregion

    #region Constructors

    public DbBaseThresholdStatistic()
    {
      m_crossingIndicationSummary = new DbData<ThresholdCrossingIndication>();
    }

    #endregion

    #region Public Properties

    public DbData<ThresholdCrossingIndication> CrossingIndicationSummary
    {
      get { return m_crossingIndicationSummary; }
    }

    #endregion

    IDbData<ThresholdCrossingIndication> IDbBaseThresholdStatistic.CrossingIndicationSummary
    {
      get { return m_crossingIndicationSummary; }
    }
  }

}
