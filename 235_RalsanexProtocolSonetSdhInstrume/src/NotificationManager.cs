/*
 * Keeps one process-wide registry of instrument interfaces keyed by their Path, created on first
 * access to Instance. Add, GetInstrumentInterface and Remove all find entries by that path, and
 * Remove and Dispose dispose the entries they drop.
 */
using System;
using System.Collections;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Script.Recorder;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	public class NotificationManager : System.IDisposable
	{
		static private NotificationManager s_Instance = null;
		public static NotificationManager Instance
		{
			get
			{
				if ( s_Instance == null )
				{
					s_Instance = new NotificationManager();
                }   
				return s_Instance;
			}
		}
		
		private Hashtable m_hsRegisterNotifyObject = new Hashtable();
		public IEnumerator HashtableEnumerator
		{
			get
			{
				return m_hsRegisterNotifyObject.GetEnumerator();
			}
		}

		private NotificationManager()
		{
		}
		
		public void Add(IInstrumentInterface instrumentInterface)
		{
			// A second interface with an already registered path is ignored and not disposed; a
			// null Path makes the Hashtable throw ArgumentNullException.
			if ( !m_hsRegisterNotifyObject.ContainsKey(instrumentInterface.Path) )
			{
				m_hsRegisterNotifyObject.Add(instrumentInterface.Path, instrumentInterface);
			}
		}
	
		public void Remove(IInstrumentInterface instrumentInterface)
		{
			String strKey = instrumentInterface.Path;
			if ( strKey != null )
			{
				if ( m_hsRegisterNotifyObject.ContainsKey(strKey) )
				{
					// The stored entry is the one disposed, which can be a different object from
					// the argument if both share the same path.
					IInstrumentInterface ii = (IInstrumentInterface)m_hsRegisterNotifyObject[strKey];
					m_hsRegisterNotifyObject.Remove(strKey);
					ii.Dispose();	// release resources
				}
			}
		}
	
		public IInstrumentInterface GetInstrumentInterface(String strPath)
		{
			IInstrumentInterface instrumentInterface = null;
			if ( m_hsRegisterNotifyObject.ContainsKey(strPath) )
			{
				instrumentInterface = (IInstrumentInterface)m_hsRegisterNotifyObject[strPath];
			}
			return instrumentInterface;
		}
		
		// implement IDisposable
		public void Dispose()	// free all unmanaged resources
		{
			foreach ( IInstrumentInterface instrumentInterface in m_hsRegisterNotifyObject.Values )
			{
				instrumentInterface.Dispose();
			}

			m_hsRegisterNotifyObject.Clear();
			// Clearing s_Instance means the next Instance access builds a new, empty manager; this
			// disposed one cannot be used again.
			m_hsRegisterNotifyObject = null;
			s_Instance = null;
		}
	}
}
