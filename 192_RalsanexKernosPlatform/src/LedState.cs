/*
 * Serializable enumeration of LED states: off, on and blinking.
 */
using System;

namespace Ralsanex.Kernos.Platform
{
	[Serializable]
	public enum LedState
	{
		Off,
		On,
		Blink
	}
}
