/*
 * Implements IRFC2544ThroughputTestThresholdInjectionEvents with a cookie field and offers COM no
 * class interface.
 */
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop {
	[ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None), TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	public sealed class IRFC2544ThroughputTestThresholdInjectionEvents_SinkHelper : IRFC2544ThroughputTestThresholdInjectionEvents
	{
		public int m_dwCookie = 0;

		/// <summary>
		/// The internal constructor keeps creation inside this assembly.
		/// </summary>
		internal IRFC2544ThroughputTestThresholdInjectionEvents_SinkHelper() {}
	}
}
