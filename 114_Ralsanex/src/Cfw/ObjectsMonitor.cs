using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Ralsanex.Kernos;

namespace Ralsanex.Cfw
{
    /// <summary>
    /// Monitor for objects creation and finalizer execution.
    /// </summary>
    public sealed class ObjectsMonitor
    {
        #region Private fields

        /// <summary>
        /// Singleton instance.
        /// </summary>
        private static ObjectsMonitor Instance = new ObjectsMonitor();

        /// <summary>
        /// Is the monitor turned on.
        /// </summary>
        private bool on;

        /// <summary>
        /// Monitor instances by type.
        /// </summary>
        private Dictionary<string, TypeMonitor> typeMonitors;

        #endregion

        private ObjectsMonitor()
        { }

        #region Public methods

        /// <summary>
        /// Turn objects monitor on.
        /// </summary>
        public static void TurnOn()
        {
            // A fresh dictionary is created on every TurnOn, so earlier statistics are discarded.
            Instance.typeMonitors = new Dictionary<string, TypeMonitor>();
            Instance.on = true;
        }

        /// <summary>
        /// Turn objects monitor off.
        /// </summary>
        public static void TurnOff()
        {
            Instance.on = false;
            // Readers copy the reference first and check it for null, so clearing it here makes
            // them return silently.
            Instance.typeMonitors = null;
        }

        /// <summary>
        /// To remove garbage objects.
        /// </summary>
        public static void Refresh()
        {
            Dictionary<string, TypeMonitor> monitors = Instance.typeMonitors;
            if (monitors == null)
                return;

            // Enumerates under the dictionary lock, so it cannot race with RegisterObject adding
            // a new type.
            lock (monitors)
            {
                foreach (TypeMonitor t in monitors.Values)
                    t.Refresh();
            }
        }

        /// <summary>
        /// List of monitored types.
        /// </summary>
        public static void GetTypes(List<string> types)
        {
            Dictionary<string, TypeMonitor> monitors = Instance.typeMonitors;
            if (monitors == null)
                return;

            lock (monitors)
            {
                types.AddRange(monitors.Keys);
            }
        }


        /// <summary>
        /// Information for one type.
        /// </summary>
        public static void GetTypeInfo(string type, StringBuilder info)
        {
            Dictionary<string, TypeMonitor> monitors = Instance.typeMonitors;
            if (monitors == null)
                return;

            TypeMonitor tm;
            bool found;
            lock (monitors)
            {
                found = monitors.TryGetValue(type, out tm);
            }
            if (found)
            {
                info.AppendLine("Alive: " + tm.AliveCount);
                info.AppendLine("Garbaged: " + tm.Garbaged);
            }
        }

        /// <summary>
        /// Register an object construction.
        /// </summary>
        public static void RegisterObject(object obj)
        {
            // Registration is a no-op while the monitor is off; objects created before TurnOn are
            // never counted.
            if (!Instance.on) return;

            if (obj != null)
            {
                Dictionary<string, TypeMonitor> monitors = Instance.typeMonitors;
                if (monitors != null)
                {
                    // Types are keyed by full name, so generic instantiations are tracked
                    // separately.
                    string t = obj.GetType().FullName;
                    TypeMonitor tm;
                    // Only lookup and insertion are guarded by the dictionary lock; the
                    // TypeMonitor has its own lock for adding the object.
                    lock (monitors)
                    {
                        if (!monitors.TryGetValue(t, out tm))
                        {
                            tm = new TypeMonitor();
                            monitors.Add(t, tm);
                        }

                    }

                    tm.AddObject(obj);
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Information about an object.
    /// </summary>
    internal sealed class ObjectInfo
    {
        private string stack;
        private DateTime registerTime;

        internal ObjectInfo(object obj)
        {
            registerTime = DateTime.Now;
            // The stack trace is interned because many objects are created from the same call
            // site; this keeps one copy per distinct trace.
            stack = string.Intern(Environment.StackTrace);
        }

        internal string Stack
        {
            get { return stack; }
        }

        internal DateTime RegisterTime
        {
            get { return registerTime; }
        }
    }

    /// <summary>
    /// Storage for alive objects informations of one type.
    /// </summary>
    internal sealed class TypeMonitor
    {
        #region Private fields

        /// <summary>
        /// Weak keys let monitored objects be collected; entries are only removed when Refresh
        /// runs, because auto-collection is disabled below.
        /// </summary>
        private WeakDictionary<object, ObjectInfo> objects = new WeakDictionary<object, ObjectInfo>();
        private long internalCount = 0;
        private int aliveCount = 0;
        private int garbaged = 0;
        #endregion

        internal TypeMonitor()
        {
            objects.AutoCollect = WeakDictionnaryAutoCollectRule.None;
        }

        #region Properties

        public int AliveCount
        {
            get { return aliveCount; }
        }

        public int Garbaged
        {
            get { return garbaged; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Add an object in the alive objects dictionnary.
        /// </summary>
        public void AddObject(object obj)
        {
            lock (this)
            {
                aliveCount++;
                objects.Add(obj, new ObjectInfo(obj));
            }

            // Collected entries are purged every 100 registrations, e.g. on the 100th, 200th and
            // 300th call, which keeps the dictionary bounded without scanning on each add.
            if ((++internalCount) % 100 == 0)
                Refresh();
        }

        /// <summary>
        /// To remove garbage objects.
        /// </summary>
        public void Refresh()
        {
            IList<ObjectInfo> removedInfo;
            int removedItems;
            lock (this)
            {
                // Each removed entry moves one object from the alive count to the garbaged count,
                // so AliveCount plus Garbaged equals the number of registrations.
                removedInfo = objects.RemoveCollectedEntries();
                removedItems = removedInfo.Count;
                aliveCount -= removedItems;
                garbaged += removedItems;
            }
        }

        #endregion
    }
}
