using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
#if(!ROBOT)
#endif

namespace Ralsanex.Protocol.RemoteControl.Instrument
{
  #region class RemoteControlStatisticEventArgs
  [Serializable]
  public class RemoteControlStatisticEventArgs : EventArgs, IRemoteControlStatistic
  {
    private int m_connectionCount;

    #region Constructor
    public RemoteControlStatisticEventArgs(RemoteControlStatistic objectToSerialize)
    {
      m_connectionCount = objectToSerialize.ConnectionCount;
    }
    #endregion

    #region properties

    public int ConnectionCount
    {
      get{ return m_connectionCount;
      }
    }
    
    #endregion
    #region Implementation of IBaseObject
    public object GetMemberMinValue(string memberId)
    {
      switch (memberId)
      {
        case "ConnectionCount":
          return 0;
        default:
          throw new ArgumentException("RemoteControlInjectionEventArgs.GetMemberMinValue can not evaluate memberId " + memberId);
      }
    }
    
    public object GetMemberMaxValue(string memberId)
    {
      switch (memberId)
      {
        case "ConnectionCount":
          return int.MaxValue;
        default:
          throw new ArgumentException("RemoteControlInjectionEventArgs.GetMemberMaxValue can not evaluate memberId " + memberId);
      }
    }
    
    public ComMemberList GetAvailableMembers()
    {
      throw new NotImplementedException("RemoteControlInjection.GetAvailableMembers");
    }

    public EObjectState GetMemberState(string memberId)
    {
      return EObjectState.ObjectStateReadOnly;
    }

    public EObjectState GetObjectState()
    {
      return EObjectState.ObjectStateReadOnly;
    }
#if !DOTNET_Client
    public virtual object GetClone()
    {
      throw new NotImplementedException();
    }
#endif
    #endregion
  }
  #endregion

  /// <summary>
  /// Implementation of the interface IRemoteControlStatistic
  /// </summary>
  public class RemoteControlStatistic : BaseObject, IRemoteControlStatistic
  {
    private int m_connectionCount;
    private RemoteControlStatisticEventHandler remoteControlStatisticUpdated;

    #region Constructor
    public RemoteControlStatistic()
    {
      m_connectionCount = 0;
    }
    #endregion

    private readonly object syncRoot = new object();
    #region events
    public event RemoteControlStatisticEventHandler RemoteControlStatisticUpdated
    {
      add
      {
        lock (syncRoot)
        {
          this.remoteControlStatisticUpdated += value;
        }
      }
      remove
      {
        lock (syncRoot)
        {
          this.remoteControlStatisticUpdated -= value;
        }
      }
    }
    public delegate void RemoteControlStatisticEventHandler(object sender, RemoteControlStatisticEventArgs e);
    #endregion

    #region properties
    public int ConnectionCount
    {
      get{ return m_connectionCount;
      }
      set{ 
          if (!m_connectionCount.Equals(value))
          {
            m_connectionCount = value;
            if (this.remoteControlStatisticUpdated != null)
            {
              RaiseRemoteControlStatisticUpdatedEvent();
            }
          }
        }
    }
    #endregion
    #region Implementation of IBaseObject
    public override object GetMemberMinValue(string memberId)
    {
      switch (memberId)
      {
        case "ConnectionCount":
          return 0;
        default:
          throw new ArgumentException("RemoteControlStatisticEventArgs.GetMemberMinValue can not evaluate memberId " + memberId);
      }
    }
    private void RaiseRemoteControlStatisticUpdatedEvent()
    {
      EventsDispatcher.Instance.Dispatch(new EventContext(
          this.remoteControlStatisticUpdated,
          new RemoteControlStatisticEventArgs(this),
          syncRoot,
          new EventContext.AsyncFire(this.remoteControlStatisticUpdatedInvocation),
          new EventContext.ErrorHandler(this.onremoteControlStatisticUpdatedInvocationError)));
    }

    internal void remoteControlStatisticUpdatedInvocation(Delegate del, object[] args)
    {
      RemoteControlStatisticEventHandler realHandler = (RemoteControlStatisticEventHandler) del;
      realHandler(this, (RemoteControlStatisticEventArgs)args[0]);
    }

    internal void onremoteControlStatisticUpdatedInvocationError(Delegate del)
    {
      this.RemoteControlStatisticUpdated -= (RemoteControlStatisticEventHandler) del;
    }
    
    public override object GetMemberMaxValue(string memberId)
    {
      switch (memberId)
      {
        case "ConnectionCount":
          return int.MaxValue;
        default:
          throw new ArgumentException("RemoteControlStatisticEventArgs.GetMemberMaxValue can not evaluate memberId " + memberId);
      }
    }

    public override ComMemberList GetAvailableMembers()
    {
      throw new NotImplementedException("RemoteControlStatistic.GetAvailableMembers");
    }

    public override EObjectState GetMemberState(string memberId)
    {
      return EObjectState.ObjectStateReadOnly;
    }

    public override EObjectState GetObjectState()
    {
      return EObjectState.ObjectStateReadOnly;
    }
    #endregion
  }
}
