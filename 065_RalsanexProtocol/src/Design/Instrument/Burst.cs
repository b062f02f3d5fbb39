using System;
using System.Runtime.InteropServices;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary///
	/// 	Implé©mentation C#.NET pour IBurst.
	/// </summary///
	public class Burst: IBurst
	{
		/// <summary///
		/// 	Constructeur.
		/// </summary///
		/// <param name="counterToCopy"////Object COM à  copier.</param///
		public Burst(IBurst counterToCopy)
		{
			// Both values are read before the release below, because the COM object must not be
			// used after it.
			m_frames = counterToCopy.Frames;
			m_seconds = counterToCopy.Seconds;
			// This releases until the runtime callable wrapper count reaches zero, which detaches
			// the source object for every holder in this process, not just this copy.
			while(Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(counterToCopy) != 0){}
		}
		#region IBurst Members
		#region Attributes
		/// <summary>
		/// Values are snapshots taken at construction and never change afterwards.
		/// </summary>
		public int Frames 
		{
			get 
			{
				return m_frames;
			}
		}
		public double Seconds 
		{
			get 
			{
				return m_seconds;
			}
		}
		#endregion

		#region Operations
		#endregion
		#endregion

		#region Private data

		/// <summary///
		/// 	Frame attribute.
		/// </summary///
		private readonly int m_frames;
		/// <summary///
		/// 	Seconds attribute.
		/// </summary///
		private readonly double m_seconds;
		#endregion
	}
}
