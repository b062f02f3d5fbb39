/*
 * Carries a direction vector and an integer duration for a scroll. Both are fixed by the
 * constructor and are read-only afterwards.
 */
using System;
using Ralsanex.Renderer.Animation;

namespace Ralsanex.Renderer.Otdr.EventArgs
{
	public class ScrollEventArgs : System.EventArgs
	{
		public ScrollEventArgs(Vector direction, int duration)
		{
			this.Direction = direction;
			this.Duration = duration;
		}

		public Vector Direction { get; private set; }
		public int Duration { get; private set; }
	}
}
