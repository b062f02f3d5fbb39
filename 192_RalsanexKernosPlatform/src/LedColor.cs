/*
 * Serializable enumeration of three LED colors: green, yellow and red.
 */
using System;

namespace Ralsanex.Kernos.Platform
{
	[Serializable]
	public enum LedColor
	{
		Green,
		Yellow,
		Red
	}
}
