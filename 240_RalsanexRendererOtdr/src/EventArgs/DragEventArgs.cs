/*
 * Carries a control direction and an integer distance for a drag. Both are set once by the
 * constructor and are read-only afterwards.
 */
using System;
using Ralsanex.Renderer.Layers;

namespace Ralsanex.Renderer.Otdr.EventArgs
{
	public class DragEventArgs : System.EventArgs
	{
		public DragEventArgs(ControlDirection direction, int distance)
		{
			this.Direction = direction;
			this.Distance = distance;
		}

		public ControlDirection Direction { get; private set; }
		public int Distance { get; private set; }
	}
}
