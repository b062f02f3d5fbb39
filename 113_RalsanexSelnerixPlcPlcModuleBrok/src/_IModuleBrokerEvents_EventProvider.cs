/*
 * Treats the runtime-callable wrapper as a connection point container and finds the connection
 * point for the event interface that the fixed IID identifies. It also keeps a list for event sink
 * helpers.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Ralsanex.Selnerix.Plc.PlcModuleBroker.Interop
{
	internal sealed partial class _IModuleBrokerEvents_EventProvider : _IModuleBrokerEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private UCOMIConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Init must run before m_ConnectionPoint or m_aEventSinkHelpers are used, because the
		/// constructor sets neither of them.
		/// </summary>
		void Init()
		{
			UCOMIConnectionPoint tmpConnectionPoint = null;
			Guid tmpIID = new Guid(0xCAC05E36, 0xEAAE, 0x40BC, 0x88, 0x60, 0x23, 0x77, 0x52, 0xC3, 0x5E, 0x44);
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
			m_ConnectionPoint = (UCOMIConnectionPoint) tmpConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		public _IModuleBrokerEvents_EventProvider(Object RCW)
		{
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer)RCW;
		}

		/// <summary>
		/// SuppressFinalize comes after the explicit Finalize call, so the garbage collector does
		/// not run the cleanup a second time.
		/// </summary>
		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}
}
