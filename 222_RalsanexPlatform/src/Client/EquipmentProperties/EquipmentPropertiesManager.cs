/*
 * Client-side equipment properties access that lazily builds a WCF-side factory and relays its
 * equipment status events to this object's subscribers. Initialize creates the factory under a
 * lock, hooks the factory's event subscriber and only then marks the object initialized;
 * GetEquipmentProperties calls it before every read. Each incoming status change is raised on a
 * new thread, and Dispose unhooks and disposes the factory only if initialization completed.
 */
using System;
using Ralsanex.Platform.Definitions.EquipmentProperties;
using System.Threading;
using System.Diagnostics;

namespace Ralsanex.Platform.Client.EquipmentProperties
{
  internal class EquipmentPropertiesManager : ClientBase, IEquipmentPropertiesManager, IEquipmentPropertiesNotification, IDisposable
  {
    public EquipmentPropertiesManager()
    {
    }

    public override void Initialize()
    {
      // The lock object is static, so initialization is serialized across all instances of this
      // class, not just this one.
      lock (syncAccessData)
      {
        if (IsInitialize == false)
        {
          this.EquipmentPropertiesFactory = new Wcf.EquipmentProperties.EquipmentPropertiesFactory();
          try
          {
            EquipmentPropertiesFactory.Initialize();
            ((Wcf.EquipmentProperties.WcfEventSubscriber)EquipmentPropertiesFactory.Evnt).EquipmentStatusChanged += new EquipmentStatusChangedEventHandler(OnEquipmentStatusChangedNotification);
          }
          catch
          {
            // If the factory's Initialize or the event hookup throws, the factory is disposed and
            // the exception rethrown with IsInitialize still false, so the next call retries with
            // a fresh factory.
            EquipmentPropertiesFactory.Dispose();
            throw;
          }
          // Mark as initialized.
          this.IsInitialize = true;
        }
      }
    }

    private Wcf.EquipmentProperties.EquipmentPropertiesFactory EquipmentPropertiesFactory { get; set; }

    private bool IsInitialize { get; set; }

    #region IEquipmentPropertiesManager Membres

    /// <summary>
    /// get the equipment properties
    /// </summary>
    /// <returns></returns>
    public EquipmentProperties[] GetEquipmentProperties()
    {
      Initialize();
      return EquipmentPropertiesFactory.GetEquipmentProperties();
    }
    #endregion

    #region IEquipmentPropertiesNotifications Membres

    public event EquipmentStatusChangedEventHandler EquipmentStatusChanged;

    private void OnEquipmentStatusChangedNotification(object sender, EquipmentStatusChangedEventArgs e)
    {
      // Starting a thread per notification lets the factory's event callback return at once
      // instead of waiting on subscriber handlers; separate threads give no ordering between
      // notifications.
      Thread notifier = new Thread(NotifyClientThread);
      notifier.Start(e);
    }

    private void NotifyClientThread(object eventArg)
    {
      try
      {
        EquipmentStatusChangedEventArgs args = eventArg as EquipmentStatusChangedEventArgs;
        if (EquipmentStatusChanged != null)
        {
          EquipmentStatusChanged(this, args);
        }
      }
      catch (Exception except)
      {
        EventLog.WriteEntry("Ralsanex.Platform.Client", string.Format(" --- {0} ---\n\n{1}", Process.GetCurrentProcess().ProcessName, except.ToString()), EventLogEntryType.Error);
      }
    }
    #endregion

    /// <summary>
    /// Explicit interface implementation, so Dispose is reachable only through an IDisposable
    /// reference.
    /// </summary>
    void IDisposable.Dispose()
    {
      if (IsInitialize)
      {
        ((Wcf.EquipmentProperties.WcfEventSubscriber)EquipmentPropertiesFactory.Evnt).EquipmentStatusChanged -= new EquipmentStatusChangedEventHandler(OnEquipmentStatusChangedNotification);
        EquipmentPropertiesFactory.Dispose();
      }
    }

    private static object syncAccessData = new object();
  }
}
