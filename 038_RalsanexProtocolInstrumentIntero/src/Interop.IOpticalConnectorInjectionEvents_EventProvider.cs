/*
 * Declares a hidden COM sink class with no class interface, whose only state is an Advise cookie
 * that starts at zero.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
	using System.Runtime.InteropServices;

	using CultureInfo = System.Globalization.CultureInfo;

	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IOpticalConnectorInjectionEvents_SinkHelper : IOpticalConnectorInjectionEvents {

		public int m_dwCookie;

		internal IOpticalConnectorInjectionEvents_SinkHelper() {
			m_dwCookie=0;
		}

	}
}
