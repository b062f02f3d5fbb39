/*
 * Whiteboard key whose equality depends only on its type. All instances are equal and share one
 * hash code, so callers can create a new key for every lookup.
 */
using System;
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;

namespace Ralsanex.Protocol.Instrument.TFClockSync
{
	internal class ExternalTimingRxWhiteboardKey : IWhiteboardKey
	{
		#region IWhiteboardKey Members

		public bool Equals(IWhiteboardKey other)
		{
			return (other is ExternalTimingRxWhiteboardKey);
		}

		#endregion

		#region IEquatable

		public override bool Equals(Object obj)
		{
			var y = (IWhiteboardKey)obj;
			return this.Equals(y);
		}

		public override int GetHashCode()
		{
			return typeof(ExternalTimingRxWhiteboardKey).GetHashCode();
		}

		#endregion
	}
}
