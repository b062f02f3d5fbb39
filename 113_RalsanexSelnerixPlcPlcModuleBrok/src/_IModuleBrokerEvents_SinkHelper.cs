/*
 * Event sink object for the broker event interface, with a public m_dwCookie field that starts at
 * zero.
 */
using System.Runtime.InteropServices;

namespace Ralsanex.Selnerix.Plc.PlcModuleBroker.Interop
{
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IModuleBrokerEvents_SinkHelper : Ralsanex.Selnerix.Plc.Plc.Interop._IModuleBrokerEvents
	{
		public int m_dwCookie;

		internal _IModuleBrokerEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}
}
