/*
 * Declares a COM event sink that exposes only its event interface to COM and carries a public
 * advise cookie starting at 0.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System.Runtime.InteropServices;

	[ClassInterface(ClassInterfaceType.None)]
	public sealed class ISoftwareOptionConfigurationEvents_SinkHelper : ISoftwareOptionConfigurationEvents
	{
		public int m_dwCookie;

		internal ISoftwareOptionConfigurationEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}
}
