using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// Releases the runtime wrapper of an object the instrument handed over. A native server's objects come as COM
	/// objects; a managed server in the process (the 8500G2axs demo instrument under Mono) hands its objects over as
	/// themselves, and there is no wrapper to release.
	/// </summary>
	internal static class ComObjectRelease
	{
		internal static int Release(object comObject)
		{
			return Marshal.IsComObject(comObject) ? Marshal.ReleaseComObject(comObject) : 0;
		}

		/// <summary>
		/// The object behind a created COM object's wrapper: a managed server in the process is reached as itself
		/// (Mono's callable wrapper of it cannot pass a byte array back); a native server's object stays the wrapper.
		/// </summary>
		internal static object InProcess(object comObject)
		{
			IntPtr unknown = Marshal.GetIUnknownForObject(comObject);
			try
			{
				return Marshal.GetObjectForIUnknown(unknown);
			}
			finally
			{
				Marshal.Release(unknown);
			}
		}
	}
}
