/*
 * Keeps a cache of ready removable drives and reports drives that appear or disappear. While
 * nobody subscribes, the RemovableDrive getter rescans on every read. Once a handler is attached
 * to either event, a WMI watcher on USB device changes triggers a rescan of DriveInfo.GetDrives,
 * which is diffed against the cache under m_locker. The added or removed drives are raised
 * directly or through the IInvokable. Watching starts with the first handler of either event and
 * stops when the last is gone, and Dispose throws while any handler remains.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

#endregion

namespace Ralsanex.Protocol.Application.Core
{
    public sealed class DriveDetector : IDriveDetector, IDisposable
    {
        #region Fields

        /// <summary>
        /// The query subscribes to __InstanceOperationEvent, the WMI parent class of creation,
        /// deletion and modification events; the handler acts on the first two by class name and
        /// ignores the rest.
        /// </summary>
        private const string DeviceAddedEventName = "__InstanceCreationEvent";
        private const string DeviceRemovedEventName = "__InstanceDeletionEvent";
        private const string DeviceOperationEventName = "__InstanceOperationEvent";

        /// <summary>
        /// Null until FindRemovableDrives first runs; each full scan then replaces the list whole,
        /// and the add and remove diffs edit it in place. Every access is under m_locker.
        /// </summary>
        private List<DriveInfo> m_removableDrives;
        #endregion

        #region Events

        /// <summary>
        /// Backing delegates for the public events; whether either is non-null decides whether the
        /// watcher should be running.
        /// </summary>
        private event EventHandler<DrivesChangedEventArgs> m_removableDriveAdded;
        private event EventHandler<DrivesChangedEventArgs> m_removableDriveRemoved;
        #endregion

        #region c'tor

        /// <summary>
        /// The invokable must be non-null, because raising either event reads its InvokeRequired.
        /// </summary>
        public DriveDetector(IInvokable invokable)
        {
            Invoker = invokable;
        }
        #endregion

        #region Data members

        readonly object m_locker = new object(); 
        #endregion

        #region Properties

        private ManagementEventWatcher ManagementEventWatcher
        {
            get;
            set;
        }
        private IInvokable Invoker
        {
            get;
            set;
        }

        /// <summary>
        /// True while at least one handler is attached to either event; this is the one switch
        /// between on-demand scanning and watcher-driven updates.
        /// </summary>
        private bool IsListeningToRemovableDriveChanges
        {
            get { return m_removableDriveAdded != null || m_removableDriveRemoved != null; }
        }

        IList<DriveInfo> IDriveDetector.RemovableDrive
        {
            get
            {
                // With no watcher keeping the cache current, each read rescans; with subscribers,
                // the cache kept by the event handler is returned as it stands.
                if (!IsListeningToRemovableDriveChanges)
                {
                    FindRemovableDrives();
                }

                IList<DriveInfo> removableDrives;

                lock (m_locker)
                {
                    // The wrapper is read-only and views a copy taken under the lock, so later
                    // changes to the cache do not show through it.
                    removableDrives = new System.Collections.ObjectModel.ReadOnlyCollection<DriveInfo>(m_removableDrives.ToList());
                }
                return removableDrives;
            }
        }
        #endregion

        #region Methods

        private void FindRemovableDrives()
        {
            // GetDrives runs outside the lock; only the replacement of the cache list is guarded.
            var drives = DriveInfo.GetDrives();
            lock (m_locker)
            {
                m_removableDrives = new List<DriveInfo>();

                // Fixed, network and optical drives are left out, and so are removable drives that
                // are not ready.
                foreach (var driveInfo in drives.Where(drive => drive.IsReady && drive.DriveType == DriveType.Removable))
                {
                    m_removableDrives.Add(driveInfo);
                }
            }
        }
        private void ListenToRemovableDriveChanges()
        {
            // Mono has no WMI (System.Management throws NotImplementedException): there the drives are not watched.
            if (Type.GetType("Mono.Runtime") != null)
                return;
            // WMI events are taken from the root\CIMV2 namespace, with privileges enabled on the
            // scope's connection.
            ManagementScope scope = new ManagementScope(@"root\CIMV2");
            scope.Options.EnablePrivileges = true;

            try
            {
                WqlEventQuery query = new WqlEventQuery();
                query.EventClassName = DeviceOperationEventName;
                // A WITHIN interval makes WMI poll for these events, so a device change can reach
                // the handler up to about three seconds late.
                query.WithinInterval = new TimeSpan(0, 0, 3);
                // The filter matches USB controller device links, not disks, so any USB device
                // change triggers a rescan; a change that leaves the drive set as it was raises
                // nothing.
                query.Condition = @"TargetInstance ISA 'Win32_USBControllerDevice' ";
                ManagementEventWatcher = new ManagementEventWatcher(scope, query);
                ManagementEventWatcher.EventArrived +=
                    new EventArrivedEventHandler(RemovableDriveEventArrived);
                ManagementEventWatcher.Start();
            }
            catch (ManagementException managementException)
            {
                // A WMI failure while building or starting the watcher is handed to Guard.Throw
                // rather than ignored.
                Guard.Throw(managementException);
            }
        }

        private void StopListeningForRemovableDriveChange()
        {
            // The watcher is null when it was never started, for example under Mono.
            if (ManagementEventWatcher != null)
            {
                ManagementEventWatcher.Stop();
                ManagementEventWatcher.Dispose();
            }
        }
        private void RemovableDriveEventArrived(object sender,
            EventArrivedEventArgs e)
        {
            // Only the event's class name is read; the drive lists come from a fresh scan, not
            // from the event data.
            var propertyValues = e.NewEvent;

            switch (propertyValues.ClassPath.ClassName)
            {
                case DeviceAddedEventName:
                    AddRemovableDrive();
                    break;
                case DeviceRemovedEventName:
                    RemoveRemovableDrive();
                    break;
            }
        }

        private void AddRemovableDrive()
        {
            var drives = DriveInfo.GetDrives();
            var removableDrives = drives.Where(drive => drive.IsReady && drive.DriveType == DriveType.Removable);

            IEnumerable<DriveInfo> foundRemovableDrives;
            lock (m_locker)
            {
                // ToList freezes the diff before AddRange adds the found drives to the same list
                // it was computed against.
                foundRemovableDrives = removableDrives.Except(m_removableDrives, new DriveInfoComparer()).ToList();

                // Example: the cache holds E:\ and a scan finds E:\ and F:\; the diff is F:\,
                // which is appended and announced. DriveInfoComparer matches on type and name, so
                // a drive that is already cached is not reported again.
                if (foundRemovableDrives.Count() > 0)
                {
                    m_removableDrives.AddRange(foundRemovableDrives);
                    // The event is raised while m_locker is still held.
                    OnRemovalbeDriveAdded(foundRemovableDrives);
                }
            }
        }

        private void RemoveRemovableDrive()
        {
            var drives = DriveInfo.GetDrives();
            var removableDrives = drives.Where(drive => drive.IsReady && drive.DriveType == DriveType.Removable);
            List<DriveInfo> foundRemovableDrives;
            lock (m_locker)
            {
                // Reverse diff: cached drives missing from the fresh scan. Example: the cache
                // holds E:\ and F:\ and the scan finds E:\; F:\ is removed and reported. A drive
                // that is merely no longer ready counts as removed too.
                foundRemovableDrives = m_removableDrives.Except(removableDrives, new DriveInfoComparer()).ToList();

                if (foundRemovableDrives.Count > 0)
                {
                    for (int i = 0; i < foundRemovableDrives.Count; i++)
                    {
                        // Remove uses DriveInfo's own equality, not DriveInfoComparer; the items
                        // came from m_removableDrives itself, so they are found by reference.
                        m_removableDrives.Remove(foundRemovableDrives[i]);
                    }

                    OnRemovalbeDriveRemoved(foundRemovableDrives);
                }
            }
        }
        #endregion

        #region IDriveDetector

        public event EventHandler<DrivesChangedEventArgs> RemovableDriveAdded
        {
            add
            {
                // Only the first handler of either event starts the watcher and fills the cache,
                // so the cache exists before any diff runs against it.
                if (!IsListeningToRemovableDriveChanges)
                {
                    ListenToRemovableDriveChanges();
                    FindRemovableDrives();
                }

                m_removableDriveAdded += value;
            }

            remove
            {
                m_removableDriveAdded -= value;

                // The watcher stops only once neither event has a handler left.
                if (!IsListeningToRemovableDriveChanges)
                {
                    StopListeningForRemovableDriveChange();
                }
            }
        }

        public event EventHandler<DrivesChangedEventArgs> RemovableDriveRemoved
        {
            add
            {
                // Same start-up as RemovableDriveAdded: the first handler of either event starts
                // the watcher they share.
                if (!IsListeningToRemovableDriveChanges)
                {
                    ListenToRemovableDriveChanges();
                    FindRemovableDrives();
                }

                m_removableDriveRemoved += value;
            }

            remove
            {
                m_removableDriveRemoved -= value;

                if (!IsListeningToRemovableDriveChanges)
                {
                    StopListeningForRemovableDriveChange();
                }
            }
        }
        #endregion

        #region Event Raisers

        private void OnRemovalbeDriveAdded(IEnumerable<DriveInfo> drivesInfo)
        {
            // Off the invokable's thread, the handler is queued through its BeginInvoke and not
            // called directly; on that thread, it runs inline before this method returns.
            if (Invoker.InvokeRequired)
            {
                if (m_removableDriveAdded != null)
                {
                    Invoker.BeginInvoke(m_removableDriveAdded, this, new DrivesChangedEventArgs(drivesInfo));
                }
            }
            else if (m_removableDriveAdded != null)
            {
                m_removableDriveAdded(this, new DrivesChangedEventArgs(drivesInfo));
            }
        }

        private void OnRemovalbeDriveRemoved(IEnumerable<DriveInfo> drivesInfo)
        {
            if (Invoker.InvokeRequired)
            {
                if (m_removableDriveRemoved != null)
                {
                    Invoker.BeginInvoke(m_removableDriveRemoved, this,
                                new DrivesChangedEventArgs(drivesInfo));
                }
            }
            else if (m_removableDriveRemoved != null)
            {
                m_removableDriveRemoved(this, new DrivesChangedEventArgs(drivesInfo));
            }
        }
        #endregion

        #region IDisposable

        public void Dispose()
        {
            // Dispose does not stop the watcher: it throws an ApplicationException while any
            // handler is attached, so callers must unsubscribe, which stops the watcher, before
            // disposing.
            Guard.ThrowIfTrue(IsListeningToRemovableDriveChanges, new ApplicationException("Must unregister for event RemovableDriveAdded/RemovableDriveRemoved."));
        }
        #endregion
    }
}
