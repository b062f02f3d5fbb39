/*
 * Carries a progress update as read-only event data: a percent value and a visibility flag, both
 * set only by the chosen constructor.
 */
using System;


namespace Ralsanex.Kernos.IO.DataConverter
{
	public class ConversionProgressEventArgs : EventArgs
	{
		private bool progressVisible;
		private int percentDone;

		/// <summary>
		/// Leaves progressVisible at its default false, so progress is hidden.
		/// </summary>
		public ConversionProgressEventArgs()
		{
			this.percentDone = 0;
		}

		/// <summary>
		/// Giving a percent also marks progress visible; the value is stored unchecked, so it may
		/// fall outside 0 to 100.
		/// </summary>
		public ConversionProgressEventArgs(int percentDone)
		{
			this.percentDone = percentDone;
			this.progressVisible = true;
		}

		public ConversionProgressEventArgs(bool progressVisible)
		{
			this.percentDone = 0;
			this.progressVisible = progressVisible;
		}

		public int PercentDone
		{ get { return this.percentDone; } }

		public bool ProgressVisible
		{ get { return this.progressVisible; } }
	}
}
