/*
 * Client-side instrument properties access that wraps a WCF-side factory, built lazily under a
 * static lock, and relays its instrument property change events to this object's subscribers. The
 * constructor tries to initialize eagerly but only logs a failure to the event log; each query,
 * setter and the LinsOffset property call Initialize first, so an uninitialized object retries on
 * next use. Change notifications are raised on a new thread each, and Dispose unhooks and disposes
 * the factory once initialization completed.
 */
using System;
using Ralsanex.Platform.Definitions.EquipmentProperties;
using System.Threading;
using System.Diagnostics;

namespace Ralsanex.Platform.Client.EquipmentProperties
{
  /// <summary>
  /// (Client) Implementation of the instrument properties component
  /// </summary>
  internal class InstrumentPropertiesManager : ClientBase, IInstrumentPropertiesManager, IInstrumentPropertiesNotifications, IDisposable
  {
    public InstrumentPropertiesManager()
    {
      try
      {
        Initialize();
      }
      catch (Exception except)
      {
        // Logging instead of rethrowing keeps construction from failing; the object stays
        // uninitialized until a later call's Initialize succeeds.
        EventLog.WriteEntry("Ralsanex.Platform.Client", string.Format(" --- {0} ---\n\n{1}", Process.GetCurrentProcess().ProcessName, except.ToString()), EventLogEntryType.Error);
      }
    }
    public override void Initialize()
    {
      // Static lock, shared by every instance, so only one instance initializes at a time.
      lock (syncAccessData)
      {
        if (this.IsInitialize == false)
        {
          // A new factory is created on each attempt while IsInitialize is false; the flag is set
          // only after the factory's Initialize and the event hookup both succeed.
          InstrumentPropertiesFactory = new Ralsanex.Platform.Wcf.EquipmentProperties.InstrumentPropertiesFactory();
          InstrumentPropertiesFactory.Initialize();
          ((Wcf.EquipmentProperties.WcfEventSubscriber)InstrumentPropertiesFactory.Evnt).InstrumentPropertiesChanged += new InstrumentPropertiesChangedEventHandler(OnInstrumentPropertiesChangedNotification);
          // Mark as initialized.
          this.IsInitialize = true;
        }
      }
    }

    private Wcf.EquipmentProperties.InstrumentPropertiesFactory InstrumentPropertiesFactory { get; set; }
    private bool IsInitialize { get; set; }

    /// <summary>
    /// get list of instruments
    /// </summary>
    /// <returns></returns>
    public InstrumentProperties[] GetInstrumentProperties()
    {
      Initialize();
      return InstrumentPropertiesFactory.GetInstrumentProperties();
    }

    /// <summary>
    /// reserve address for a client application
    /// </summary>
    /// <param name="address"></param>
    public void ReserveAddress(Ralsanex.Platform.Definitions.Detection.Address address)
    {
      Initialize();
      InstrumentPropertiesFactory.ReserveAddress(address);
    }

    /// <summary>
    /// release address
    /// </summary>
    /// <param name="address"></param>
    public void ReleaseAddress(Ralsanex.Platform.Definitions.Detection.Address address)
    {
      Initialize();
      InstrumentPropertiesFactory.ReleaseAddress(address);
    }

    /// <summary>
    /// Both arrays are passed to the factory unchanged, with no length or null check in this class.
    /// </summary>
    public void SetLInsAddress(Ralsanex.Platform.Definitions.Detection.Address[] addresses, int[] LInsAddresses)
    {
      Initialize();
      InstrumentPropertiesFactory.SetLInsAddress(addresses, LInsAddresses);
    }

    public void SetRemotable(Ralsanex.Platform.Definitions.Detection.Address[] addresses, bool[] remotes)
    {
      Initialize();
      InstrumentPropertiesFactory.SetRemotable(addresses, remotes);
    }

    public void SetKeepRunning(Ralsanex.Platform.Definitions.Detection.Address[] addresses, bool[] keepsRunning)
    {
      Initialize();
      InstrumentPropertiesFactory.SetKeepRunning(addresses, keepsRunning);
    }

    public void SetUserDescription(Ralsanex.Platform.Definitions.Detection.Address[] addresses, string[] usersDescription)
    {
      Initialize();
      InstrumentPropertiesFactory.SetUserDescription(addresses, usersDescription);
    }

    public void SetActiveState(Ralsanex.Platform.Definitions.Detection.Address address, bool activeState)
    {
      Initialize();
      InstrumentPropertiesFactory.SetActiveState(address, activeState);
    }

    public bool GetActiveState(Ralsanex.Platform.Definitions.Detection.Address address)
    {
      Initialize();
      return InstrumentPropertiesFactory.GetActiveState(address);
    }

    #region IInstrumentPropertiesNotifications Membres

    public event InstrumentPropertiesChangedEventHandler InstrumentPropertiesChanged;

    private void OnInstrumentPropertiesChangedNotification(object sender, InstrumentPropertiesChangedEventArgs e)
    {
      // One thread per notification lets the factory's event callback return without waiting on
      // subscriber handlers.
      Thread notifier = new Thread(NotifyClientThread);
      notifier.Start(e);
    }

    private void NotifyClientThread(object eventArg)
    {
      try
      {
        // The thread start argument arrives as object and is cast back; the only caller here
        // passes the handler's own event args.
        InstrumentPropertiesChangedEventArgs args = eventArg as InstrumentPropertiesChangedEventArgs;
        if (InstrumentPropertiesChanged != null)
        {
          InstrumentPropertiesChanged(this, args);
        }
      }
      catch (Exception except)
      {
        // Like the constructor, this logs with the client event source and the process name in the message.
        EventLog.WriteEntry("Ralsanex.Platform.Client", string.Format(" --- {0} ---\n\n{1}", Process.GetCurrentProcess().ProcessName, except.ToString()), EventLogEntryType.Error);
      }
    }
    #endregion

    /// <summary>
    /// Explicit interface implementation; if initialization never completed there is nothing to
    /// unhook or dispose.
    /// </summary>
    void IDisposable.Dispose()
    {
      if (IsInitialize)
      {
        ((Wcf.EquipmentProperties.WcfEventSubscriber)InstrumentPropertiesFactory.Evnt).InstrumentPropertiesChanged -= new InstrumentPropertiesChangedEventHandler(OnInstrumentPropertiesChangedNotification);
        InstrumentPropertiesFactory.Dispose();
      }
    }

    /// <summary>
    /// Gets or sets the value of linstrument address offset.
    /// </summary>
    public int LinsOffset
    {
      // Both accessors run Initialize first, so the offset can be read or set before any other
      // call on this object.
      get
      {
        Initialize();
        return InstrumentPropertiesFactory.LinsOffset;
      }
      set
      {
        Initialize();
        InstrumentPropertiesFactory.LinsOffset = value;
      }
    }

    private static object syncAccessData = new object();
  }
}
