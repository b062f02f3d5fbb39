/*
 * Declares a hidden COM sink for configuration events whose only state is a public integer cookie,
 * which starts at zero.
 */
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	// Sink helper class.
	[ClassInterface (ClassInterfaceType.None)]
	[TypeLibType (TypeLibTypeFlags.FHidden)]
	public sealed class IRFC2544ConfigurationEvents_SinkHelper : 
			IRFC2544ConfigurationEvents
	{
		/// <summary>
		/// The field is public, so code outside the class can overwrite it.
		/// </summary>
		public int m_dwCookie;

		internal IRFC2544ConfigurationEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}
}
