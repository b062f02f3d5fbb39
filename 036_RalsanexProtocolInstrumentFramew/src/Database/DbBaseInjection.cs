/*
 * Holds the alarm and error injection settings and states as a database object, one DbData wrapper
 * per value, some of them list- or range-restricted wrappers. Every wrapper is created once in the
 * constructor and not replaced, so the getters never yield null. Each value is exposed twice: a
 * public property typed with the concrete wrapper and an explicit IDbBaseInjection property typed
 * with the interface. Both return the same instance, so a change made through either is seen
 * through the other. The alarm and error groups mirror each other, each with a burst mode,
 * duration, period and status.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
  [Serializable]
  public class DbBaseInjection : DbObject, IDbBaseInjection
  {
    #region Private Fields

    private DbData<ushort> m_burstFrameRate;
    private DbData<Boolean> m_alarmGenerationStatus;
    private DbDataValidList<BurstInjectionMode> m_alarmBurstMode;
    /// <summary>
    /// Declared as the container-aware range wrapper so it can be returned both as
    /// DbDataValidRange&lt;BurstUnitContainer&gt; by the public property and as
    /// IDbDataValidRange&lt;IBurstUnitContainer&gt; through the interface.
    /// </summary>
    private DbDataContainerValidRange<BurstUnitContainer, IBurstUnitContainer> m_alarmBurstDuration;
    private DbDataContainerValidRange<BurstUnitContainer, IBurstUnitContainer> m_alarmBurstPeriod;
    private DbData<bool> m_alarmBurstStatus;
    /// <summary>
    /// A byte, so the amount it holds is bounded to 0–255 whatever range the wrapper applies.
    /// </summary>
    private DbDataValidRange<byte> m_amountOfManualErrors;
    /// <summary>
    /// Stored as double, unlike the integer and boolean values around it, so the rate can be
    /// fractional.
    /// </summary>
    private DbDataValidRange<double> m_automatedErrorRate;
    private DbData<Boolean> m_automatedErrorGenerationStatus;
    private DbData<Boolean> m_automatedErrorContinuousModeStatus;
    private DbDataValidList<BurstInjectionMode> m_errorBurstMode;
    private DbDataContainerValidRange<BurstUnitContainer, IBurstUnitContainer> m_errorBurstDuration;
    private DbDataContainerValidRange<BurstUnitContainer, IBurstUnitContainer> m_errorBurstPeriod;
    private DbData<bool> m_errorBurstStatus;

    #endregion

    #region Constructors

    /// <summary>
    /// Every wrapper is built here, before any getter can run. Adding a field without creating it
    /// here would make both of its properties return null.
    /// </summary>
    public DbBaseInjection()
    {
      m_burstFrameRate = new DbData<ushort>();
      m_alarmGenerationStatus = new DbData<bool>();
      m_alarmBurstMode = new DbDataValidList<BurstInjectionMode>();
      m_alarmBurstDuration = new DbDataContainerValidRange<BurstUnitContainer, IBurstUnitContainer>();
      m_alarmBurstPeriod = new DbDataContainerValidRange<BurstUnitContainer, IBurstUnitContainer>();
      m_alarmBurstStatus = new DbData<bool>();
      m_amountOfManualErrors = new DbDataValidRange<byte>();
      m_automatedErrorRate = new DbDataValidRange<double>();
      m_automatedErrorGenerationStatus = new DbData<bool>();
      m_automatedErrorContinuousModeStatus = new DbData<bool>();
      m_errorBurstMode = new DbDataValidList<BurstInjectionMode>();
      m_errorBurstDuration = new DbDataContainerValidRange<BurstUnitContainer, IBurstUnitContainer>();
      m_errorBurstPeriod = new DbDataContainerValidRange<BurstUnitContainer, IBurstUnitContainer>();
      m_errorBurstStatus = new DbData<bool>();
    }




    public DbData<ushort> BurstFrameRate
    {
      get { return m_burstFrameRate; }
    }

    public DbData<bool> AlarmGenerationStatus
    {
      get { return m_alarmGenerationStatus; }
    }

    public DbDataValidList<BurstInjectionMode> AlarmBurstMode
    {
      get { return m_alarmBurstMode; }
    }

    /// <summary>
    /// Returns the same instance as the interface property, seen through its concrete burst-unit
    /// type.
    /// </summary>
    public DbDataValidRange<BurstUnitContainer> AlarmBurstDuration
    {
      get { return m_alarmBurstDuration; }
    }

    public DbDataValidRange<BurstUnitContainer> AlarmBurstPeriod
    {
      get { return m_alarmBurstPeriod; }
    }

    public DbData<bool> AlarmBurstStatus
    {
      get { return m_alarmBurstStatus; }
    }

    public DbDataValidRange<byte> AmountOfManualErrors
    {
      get { return m_amountOfManualErrors; }
    }

    public DbDataValidRange<double> AutomatedErrorRate
    {
      get { return m_automatedErrorRate; }
    }

    public DbData<bool> AutomatedErrorGenerationStatus
    {
      get { return m_automatedErrorGenerationStatus; }
    }

    public DbData<bool> AutomatedErrorContinuousModeStatus
    {
      get { return m_automatedErrorContinuousModeStatus; }
    }

    public DbDataValidList<BurstInjectionMode> ErrorBurstMode
    {
      get { return m_errorBurstMode; }
    }

    public DbDataValidRange<BurstUnitContainer> ErrorBurstDuration
    {
      get { return m_errorBurstDuration; }
    }

    public DbDataValidRange<BurstUnitContainer> ErrorBurstPeriod
    {
      get { return m_errorBurstPeriod; }
    }

    public DbData<bool> ErrorBurstStatus
    {
      get { return m_errorBurstStatus; }
    }

    #endregion

    /// <summary>
    /// Explicit IDbBaseInjection members: each returns the same field as the matching public
    /// property, typed as the interface so callers of IDbBaseInjection see only interface types.
    /// </summary>
    IDbData<ushort> IDbBaseInjection.BurstFrameRate
    {
      get
      {
        return m_burstFrameRate;
      }
    }

    IDbData<bool> IDbBaseInjection.AlarmGenerationStatus
    {
      get
      {
        return m_alarmGenerationStatus;
      }
    }

    IDbDataValidList<BurstInjectionMode> IDbBaseInjection.AlarmBurstMode
    {
      get
      {
        return m_alarmBurstMode;
      }
    }

    /// <summary>
    /// The interface view exposes the burst value as IBurstUnitContainer, while the public
    /// AlarmBurstDuration exposes BurstUnitContainer. Both reach the one wrapper.
    /// </summary>
    IDbDataValidRange<IBurstUnitContainer> IDbBaseInjection.AlarmBurstDuration
    {
      get
      {
        return m_alarmBurstDuration;
      }
    }

    IDbDataValidRange<IBurstUnitContainer> IDbBaseInjection.AlarmBurstPeriod
    {
      get
      {
        return m_alarmBurstPeriod;
      }
    }

    IDbData<bool> IDbBaseInjection.AlarmBurstStatus
    {
      get
      {
        return m_alarmBurstStatus;
      }
    }

    IDbDataValidRange<byte> IDbBaseInjection.AmountOfManualErrors
    {
      get
      {
        return m_amountOfManualErrors;
      }
    }

    IDbDataValidRange<double> IDbBaseInjection.AutomatedErrorRate
    {
      get
      {
        return m_automatedErrorRate;
      }
    }

    IDbData<bool> IDbBaseInjection.AutomatedErrorGenerationStatus
    {
      get
      {
        return m_automatedErrorGenerationStatus;
      }
    }

    IDbData<bool> IDbBaseInjection.AutomatedErrorContinuousModeStatus
    {
      get
      {
        return m_automatedErrorContinuousModeStatus;
      }
    }

    IDbDataValidList<BurstInjectionMode> IDbBaseInjection.ErrorBurstMode
    {
      get
      {
        return m_errorBurstMode;
      }
    }

    /// <summary>
    /// Same dual view as the alarm burst duration, applied to the error burst duration.
    /// </summary>
    IDbDataValidRange<IBurstUnitContainer> IDbBaseInjection.ErrorBurstDuration
    {
      get
      {
        return m_errorBurstDuration;
      }
    }

    IDbDataValidRange<IBurstUnitContainer> IDbBaseInjection.ErrorBurstPeriod
    {
      get
      {
        return m_errorBurstPeriod;
      }
    }

    IDbData<bool> IDbBaseInjection.ErrorBurstStatus
    {
      get
      {
        return m_errorBurstStatus;
      }
    }
  }
}
