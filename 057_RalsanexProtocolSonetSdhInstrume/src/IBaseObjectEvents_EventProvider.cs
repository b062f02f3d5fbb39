/*
 * Turns a COM object's notifications into a .NET NotifyUpdate event. Each added handler gets its
 * own sink helper, which is advised on a connection point. The connection point is looked up
 * lazily on the first add and released when the last helper is removed. Add and remove share that
 * point and the helper list under a lock on this instance.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region IBaseObjectEvents_EventProvider
	[ClassInterface(ClassInterfaceType.None)]
	internal sealed class IBaseObjectEvents_EventProvider : IBaseObjectEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList  m_aEventSinkHelpers;
		private UCOMIConnectionPoint		  m_ConnectionPoint;
		
		private void Init()
		{
			UCOMIConnectionPoint tmp;

			Guid tmpEvent = new Guid( new byte[]{ 0xFE, 0x0C, 0x5E, 0x2A, 0x61, 0xD1, 0xF5, 0x4F, 0xB5, 0x38, 0x08, 0xAA, 0x6C, 0xE8, 0x2C, 0xC6 } );
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpEvent, out tmp);
			m_ConnectionPoint = (UCOMIConnectionPoint)tmp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}		
		public event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate
		{
			add
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					// A null point means nothing is subscribed yet, or everything was removed, so
					// Init looks the point up again and starts a new list.
					if ( m_ConnectionPoint == (UCOMIConnectionPoint) null)
					{
						Init();
					}
					IBaseObjectEvents_SinkHelper tmpSinkHelper = new IBaseObjectEvents_SinkHelper();
					int tmpCookie;
					// The cookie from Advise identifies this sink and is kept so that remove can
					// pass it to Unadvise.
					this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
					tmpSinkHelper.m_dwCookie = tmpCookie;
					tmpSinkHelper.m_NotifyUpdateDelegate = value;
					m_aEventSinkHelpers.Add(tmpSinkHelper);
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}

			remove
			{
				System.Threading.Monitor.Enter(this);
				try
				{
					int tmpIdx = 0;
					int tmpCnt = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
						
					while ( tmpIdx < tmpCnt )
					{
						IBaseObjectEvents_SinkHelper tmpSinkHelper = (IBaseObjectEvents_SinkHelper) m_aEventSinkHelpers[tmpIdx];
						// Only the first helper whose delegate is equal to the value is removed. A
						// handler with no match changes nothing, and a null list gives a count of
						// 0, which skips the loop.
						if ( (tmpSinkHelper.m_NotifyUpdateDelegate != null) && (tmpSinkHelper.m_NotifyUpdateDelegate.Equals(value)) )
						{
							m_aEventSinkHelpers.RemoveAt(tmpIdx);
							this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
							// tmpCnt is the count taken before RemoveAt. With handlers A and B,
							// removing A keeps the point, while removing B releases it and clears
							// both fields.
							if (tmpCnt == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						tmpIdx++;
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}
		public IBaseObjectEvents_EventProvider(object container)
		{
			m_ConnectionPointContainer = ((UCOMIConnectionPointContainer) container);
		}

		public void Dispose()
		{
			this.Finalize();
			GC.SuppressFinalize(this);
		}
	}
	#endregion
}
