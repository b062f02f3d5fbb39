/*
 * Holds transmit-side TCM injection settings: the alarm type to inject, error types for manual and
 * automated injection, the APID to send, and a continuous rate. It extends DbBaseInjection with
 * these five holders, all created in the constructor. The concrete accessors and the explicit
 * IDbTcmInjectionTx members return the same objects, typed as concrete and interface types
 * respectively. Code writing through one view is therefore read back through the other.
 */
using System;

using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
  [Serializable]
  public class DbTcmInjectionTx : DbBaseInjection, IDbTcmInjectionTx
  {
    private DbDataValidList<TcmAlarmType> m_alarmType;
    /// <summary>
    /// Manual and automated error types share the TcmErrorType list type but are separate
    /// instances, so each injection mode keeps its own selection.
    /// </summary>
    private DbDataValidList<TcmErrorType> m_manualErrorType;
    private DbDataValidList<TcmErrorType> m_automatedErrorType;
    /// <summary>
    /// Same ApidContainer type as the expected APID in DbTcmInjectionRx. Interface callers see it
    /// as IApidContainer.
    /// </summary>
    private DbDataContainer<ApidContainer, IApidContainer> m_injectedApid;
    /// <summary>
    /// A plain DbData double rather than a valid-list holder like the type selections above.
    /// </summary>
    private DbData<double> m_continuousRate;

    public DbTcmInjectionTx()
      : base()
    {
      m_alarmType = new DbDataValidList<TcmAlarmType>();
      m_manualErrorType = new DbDataValidList<TcmErrorType>();
      m_automatedErrorType = new DbDataValidList<TcmErrorType>();
      m_injectedApid = new DbDataContainer<ApidContainer, IApidContainer>();
      m_continuousRate = new DbData<double>();
    }

    #region Accessor

    public DbDataValidList<TcmAlarmType> AlarmType
    {
      get { return m_alarmType; }
    }

    public DbDataValidList<TcmErrorType> ManualErrorType
    {
      get { return m_manualErrorType; }
    }

    public DbDataValidList<TcmErrorType> AutomatedErrorType
    {
      get { return m_automatedErrorType; }
    }

    public DbData<ApidContainer> InjectedApid
    {
      get { return m_injectedApid; }
    }

    public DbData<double> ContinuousRate
    {
      get { return m_continuousRate; }
    }

    #endregion

    #region IDbTcmInjectionTx Members

    IDbDataValidList<TcmAlarmType> IDbTcmInjectionTx.AlarmType
    {
      get { return m_alarmType; }
    }

    IDbDataValidList<TcmErrorType> IDbTcmInjectionTx.ManualErrorType
    {
      get { return m_manualErrorType; }
    }

    IDbDataValidList<TcmErrorType> IDbTcmInjectionTx.AutomatedErrorType
    {
      get { return m_automatedErrorType; }
    }

    IDbData<IApidContainer> IDbTcmInjectionTx.InjectedApid
    {
      get { return m_injectedApid; }
    }

    IDbData<double> IDbTcmInjectionTx.ContinuousRate
    {
      get { return m_continuousRate; }
    }

    #endregion
  }
}
