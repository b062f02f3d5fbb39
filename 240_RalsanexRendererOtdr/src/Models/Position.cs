/*
 * Flag values marking an element as first, middle or last. The values can be combined.
 */
using System;
using Ralsanex.Renderer.Otdr.Interfaces;

namespace Ralsanex.Renderer.Otdr.Models
{
	[Flags]
	public enum Position
	{
		Middle = 0x01,
		First = 0x02,
		Last = 0x04
	}
}
