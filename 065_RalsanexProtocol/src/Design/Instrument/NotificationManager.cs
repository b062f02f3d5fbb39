/*
 * Keeps one process-wide registry of InstrumentInterface objects in a Hashtable, reached through
 * the lazily created Instance. Entries are keyed by the interface's Path alone, by Path plus
 * splitter plus wrapper type name, or, when Path is empty, by wrapper type name plus splitter plus
 * the hash code of InterfaceInstance; each GetInstrumentInterface overload rebuilds one of these
 * keys. Both Remove overloads dispose what they take out, and Dispose disposes whatever is left,
 * clears the table and drops the singleton so the next Instance call starts afresh.
 */
using System;
using System.Collections;
using System.Diagnostics;

namespace Ralsanex.Protocol.Design.Instrument
{
    public class NotificationManager : IDisposable
    {
        /// <summary>
        /// Joins the parts of composite keys; a Path containing it is rejected by the two-argument
        /// Add.
        /// </summary>
        public const string HashTableKeySplitter = @"!~!";

        //attribute

        private static NotificationManager s_Instance = null;
        private Hashtable m_hsRegisterNotifyObject = new Hashtable();

        private NotificationManager()
        {
        }

        public static NotificationManager Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new NotificationManager();
                }
                return s_Instance;
            }
        }

        public IEnumerator HashtableEnumerator
        {
            get {return m_hsRegisterNotifyObject.GetEnumerator();}
        }
        


        //methods

        public void Add(InstrumentInterface instrumentInterface)
        {
            // Keyed by Path alone; a second interface whose Path is already present is ignored, so
            // the first registration wins.
            if (!m_hsRegisterNotifyObject.ContainsKey(instrumentInterface.Path))
            {
                m_hsRegisterNotifyObject.Add(instrumentInterface.Path, instrumentInterface);
            }
        }

        public void Add(InstrumentInterface instrumentInterface, Type typeofWrapper)
        {
            String strKey;
            // A null interface, or one without an InterfaceInstance, is skipped without error.
            if (instrumentInterface != null && instrumentInterface.InterfaceInstance != null)
            {
                strKey = String.Empty;
                if (!instrumentInterface.Path.Equals(String.Empty))
                {
                    if (instrumentInterface.Path.IndexOf(NotificationManager.HashTableKeySplitter) == -1)
                    {
                        strKey = instrumentInterface.Path + NotificationManager.HashTableKeySplitter
                            + typeofWrapper.Name;
                    }
                    else
                    {
                        throw new Exception(String.Format("NotificationManager - Instrument Interface Path contains HashTableKeySplitter \"{0}\"", HashTableKeySplitter));
                    }
                }
                else
                {
                    // With an empty Path the key order flips to type name first, e.g.
                    // "MyWrapper!~!12345" for hash code 12345; GetInstrumentInterface(int, Type)
                    // builds the same form from an instance id.
                    strKey = typeofWrapper.Name
                        + NotificationManager.HashTableKeySplitter
                        + instrumentInterface.InterfaceInstance.GetHashCode().ToString();
                }

                if (!m_hsRegisterNotifyObject.ContainsKey(strKey))
                {
                    m_hsRegisterNotifyObject.Add(strKey, instrumentInterface);
                }
            }
        }

        public void Remove(InstrumentInterface instrumentInterface)
        {
            // Searches by value, which scans the table; the break right after Remove stops the
            // foreach before the changed Hashtable's enumerator is advanced again, which would
            // throw InvalidOperationException. Dispose is called only when the object was
            // registered.
            if (m_hsRegisterNotifyObject.ContainsValue(instrumentInterface))
            {
                foreach (DictionaryEntry deEntry in m_hsRegisterNotifyObject)
                {
                    if (deEntry.Value.Equals(instrumentInterface))
                    {
                        m_hsRegisterNotifyObject.Remove(deEntry.Key);
                        break;
                    }
                }
                instrumentInterface.Dispose();
            }
        }

        public void Remove(InstrumentInterface instrumentInterface, Type typeofWrapper)
        {
            String strPath = instrumentInterface != null ? instrumentInterface.Path : null;
            InstrumentInterface instrumentInterfaceToRemove;
            if (instrumentInterface != null && instrumentInterface.InterfaceInstance != null)
            {
                // Rebuilds the Path-first key of the two-argument Add; an entry stored under the
                // empty-Path form (type name, splitter, hash code) does not match this key and
                // stays registered.
                String strKey = strPath + NotificationManager.HashTableKeySplitter + typeofWrapper.Name;
                if (m_hsRegisterNotifyObject.ContainsKey(strKey))
                {
                    instrumentInterfaceToRemove = (InstrumentInterface)m_hsRegisterNotifyObject[strKey];
                    m_hsRegisterNotifyObject.Remove(strKey);
                    instrumentInterfaceToRemove.Dispose();
                }
            }
        }

        public InstrumentInterface GetInstrumentInterface(String strPath)
        {
            InstrumentInterface instrumentInterfaceFound = null;
            // Returns null when the key is absent; a null strPath makes Hashtable throw
            // ArgumentNullException.
            if (m_hsRegisterNotifyObject.ContainsKey(strPath))
            {
                instrumentInterfaceFound = (InstrumentInterface)m_hsRegisterNotifyObject[strPath];
            }
            return instrumentInterfaceFound;
        }

        public InstrumentInterface GetInstrumentInterface(String strPath, Type typeofWrapper)
        {
            String strKey = strPath
                + NotificationManager.HashTableKeySplitter
                + typeofWrapper.Name;

            return GetInstrumentInterface(strKey);

        }

        public InstrumentInterface GetInstrumentInterface(int instanceId, Type typeofWrapper)
        {
            String strKey = typeofWrapper.Name
                + NotificationManager.HashTableKeySplitter
                + instanceId.ToString();

            return GetInstrumentInterface(strKey);

        }

        #region IDisposable Members



        public void Dispose()
        {
            foreach (InstrumentInterface instrumentInterface in m_hsRegisterNotifyObject.Values)
            {
                // Trace.Assert(false) reports every entry still registered at this point before it
                // is disposed.
                Trace.Assert(false, "[" + GetType().Name + "] " +  instrumentInterface.Path + " was not disposed by its owner.");
                instrumentInterface.Dispose();
            }
            m_hsRegisterNotifyObject.Clear();
            // After this the old object's table is null, so any further call on it throws; only a
            // fresh Instance is usable.
            m_hsRegisterNotifyObject = null;

            s_Instance = null;
        }

        #endregion
    }
}
