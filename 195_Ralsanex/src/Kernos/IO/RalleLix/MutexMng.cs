using System;

namespace Ralsanex.Kernos.IO.RalleLix
{
	/// <summary>
	/// Report Interference Management Class.
	/// Implements mutex protection of system wide services resources.
	/// </summary>
	internal static class MutexMng
	{
		#region members

		/// <summary>
		/// Global Mutex enabling processes to write or respond to power off inteference events.
		/// </summary>
		private static IntPtr globalMutex = SafeNativeMethods.CreateFullLocalAccessMutex(0, "Global\\RalleLixMutex");

		/// <summary>
		/// Local Mutex enabling processes to write or respond to power off interference events.
		/// </summary>
		private static IntPtr localMutex = SafeNativeMethods.CreateFullLocalAccessMutex(0, "RalsanexModulePowerStateMutex");

		/// <summary>
		/// Local Mutex providing mutual exclusion to the ID Eeprom data contents.
		/// </summary>
		private static IntPtr eepromMutex = SafeNativeMethods.CreateFullLocalAccessMutex(0, "DorlerexIdEepromMutex");

		#endregion

		#region public service access methods

		/// <summary>
		/// Method used to acquire the power state mutex.
		/// </summary>
		public static void AcquirePowerStateMutex()
		{
			// WaitForMultipleObjects with both handles waits until both mutexes are owned
			// together, so neither is held alone while waiting for the other. uint.MaxValue is the
			// Win32 INFINITE timeout.
			IntPtr[] mutexes = new IntPtr[] { localMutex, globalMutex };
			SafeNativeMethods.WaitForMultipleObjectsException(mutexes, uint.MaxValue);
		}

		/// <summary>
		/// Method used to release the power state mutex.
		/// </summary>
		public static void ReleasePowerStateMutex()
		{
			// Release in the reverse order of the acquire array; both must be released by the
			// thread that acquired them.
			SafeNativeMethods.ReleaseMutexException(globalMutex);
			SafeNativeMethods.ReleaseMutexException(localMutex);
		}

		/// <summary>
		/// Method used to acquire the Eeprom Content mutex.
		/// </summary>
		public static void AcquireEepromMutex()
		{
			// There is no timeout: a holder that never releases blocks every other caller forever.
			SafeNativeMethods.WaitForSingleObjectException(eepromMutex, uint.MaxValue);
		}

		/// <summary>
		/// Method used to release the Eeprom Content mutex.
		/// </summary>
		public static void ReleaseEepromMutex()
		{
			SafeNativeMethods.ReleaseMutexException(eepromMutex);
		}

		#endregion
	}
}
