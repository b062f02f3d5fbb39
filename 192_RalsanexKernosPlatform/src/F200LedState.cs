/*
 * Serializable enumeration of four LED states: fail, warning, pass and off.
 */
using System;

namespace Ralsanex.Kernos.Platform
{
	[Serializable]
	public enum F200LedState
	{
		Fail,
		Warning,
		Pass,
		Off
	}
}
