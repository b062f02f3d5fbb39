/*
 * Declares a hidden COM sink for test state events that keeps one public integer cookie, which
 * starts at zero.
 */
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	// Sink helper class.
	[ClassInterface (ClassInterfaceType.None)]
	[TypeLibType (TypeLibTypeFlags.FHidden)]
	public sealed class ITestStateEvents_SinkHelper : ITestStateEvents
	{
		public int m_dwCookie;

		/// <summary>
		/// The internal constructor keeps creation within this assembly.
		/// </summary>
		internal ITestStateEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}
}
