/*
 * Serializable enumeration of four usage modes: local, remote and their lockout variants.
 */
using System;

namespace Ralsanex.Kernos.Platform
{
	[Serializable]
	public enum PlatformUsageMode
	{
		Local,
		Remote,
        RemoteLockout,
        LocalLockout
	}
}
