/*
 * Holds receive-side TCM settings: the expected APID, whether the TIM and UNEQ monitoring alarms
 * are on, and the operation state for copying the trace from the received signal. Each holder is
 * created in the constructor and shared between two views. The concrete accessors return DbData of
 * concrete types, and the explicit IDbTcmInjectionRx members return IDbData of interface types
 * such as IApidContainer. Unlike DbTcmInjectionTx, it derives from DbObject rather than
 * DbBaseInjection.
 */
using System;

using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
  [Serializable]
  public class DbTcmInjectionRx : DbObject, IDbTcmInjectionRx
  {
    private DbDataContainer<ApidContainer, IApidContainer> m_expectedApid;
    private DbData<bool> m_monitoringAlarmTim;
    private DbData<bool> m_monitoringAlarmUneq;
    /// <summary>
    /// The operation state sits in a container like the APID, so interface callers see it as
    /// IOperationState rather than the concrete OperationState.
    /// </summary>
    private DbDataContainer<OperationState, IOperationState> m_copyTraceFromReceivedOperation;
                         
    public DbTcmInjectionRx()
      : base()
    {
      m_expectedApid = new DbDataContainer<ApidContainer, IApidContainer>();
      m_monitoringAlarmTim = new DbData<bool>();
      m_monitoringAlarmUneq = new DbData<bool>();
      m_copyTraceFromReceivedOperation = new DbDataContainer<OperationState, IOperationState>();
    }

    #region Accessor

    public DbData<ApidContainer> ExpectedApid
    {
      get { return m_expectedApid; }
    }

    public DbData<bool> MonitoringAlarmTim
    {
      get { return m_monitoringAlarmTim; }
    }

    public DbData<bool> MonitoringAlarmUneq
    {
      get { return m_monitoringAlarmUneq; }
    }

    public DbData<OperationState> CopyTraceFromReceivedOperation
    {
      get { return m_copyTraceFromReceivedOperation; }
    }

    #endregion

    #region IDbTcmInjectionRx Members

    IDbData<IApidContainer> IDbTcmInjectionRx.ExpectedApid
    {
      get { return m_expectedApid; }
    }

    IDbData<bool> IDbTcmInjectionRx.MonitoringAlarmTim
    {
      get { return m_monitoringAlarmTim; }
    }

    IDbData<bool> IDbTcmInjectionRx.MonitoringAlarmUneq
    {
      get { return m_monitoringAlarmUneq; }
    }

    IDbData<IOperationState> IDbTcmInjectionRx.CopyTraceFromReceivedOperation
    {
      get { return m_copyTraceFromReceivedOperation; }
    }

    #endregion
  }
}
