using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// The object whose events the event sinks connect to: the COM object as its server gives it through its
	/// IUnknown. For a native server this is the same runtime wrapper; for a managed server in the process it is
	/// the server's own object, whose events the runtime serves directly.
	/// </summary>
	internal static class ComEventSource
	{
		internal static T Get<T>(T comObject) where T : class
		{
			if (comObject == null || !Marshal.IsComObject(comObject))
				return comObject;

			IntPtr unknown = Marshal.GetIUnknownForObject(comObject);
			try
			{
				return Marshal.GetObjectForIUnknown(unknown) as T ?? comObject;
			}
			finally
			{
				Marshal.Release(unknown);
			}
		}
	}
}
