/*
 * Holds a bandwidth rate as four doubles copied from an interop IBandwidthRate, after which the
 * interop object may be released. The getters read only the copied fields and never touch the
 * source again.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Design.Instrument
{
	public   class BandwidthRate : Ralsanex.Protocol.Instrument.Interop.ComBandwidthRate, Ralsanex.Protocol.Instrument.Interop.IBandwidthRate
	{

		/// <summary>
		/// All four values are read before the release loop, because the source is not used
		/// afterwards. When releaseComObject is true, Release is called repeatedly until it returns
		/// zero.
		/// </summary>
		public BandwidthRate( Ralsanex.Protocol.Instrument.Interop.IBandwidthRate bandwidthRateToCopy, bool releaseComObject ) 
		{
			this.m_bps = bandwidthRateToCopy.Bps;
			this.m_fps = bandwidthRateToCopy.Fps;
			this.m_ifg = bandwidthRateToCopy.Ifg;
			this.m_percent = bandwidthRateToCopy.Percent;
			if ( releaseComObject )
			{
				while ( Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release ( bandwidthRateToCopy ) != 0 )
				{
				}
			}
		}

		/// <summary>
		/// Constructs a new instance from an Interop device.
		/// </summary>
		public BandwidthRate( Ralsanex.Protocol.Instrument.Interop.IBandwidthRate bandwidthRateToCopy ) : this ( bandwidthRateToCopy, true )
		{
		}



		/// <summary>
		/// Readonly, so only the constructor can set it. The 0.0 initializer is always overwritten
		/// there.
		/// </summary>
		private readonly double m_bps = 0.0;
		public double Bps {
			get { 
				return this.m_bps; 
			}
		} 

		private readonly double m_fps = 0.0;
		public double Fps {
			get { 
				return this.m_fps; 
			}
		} 

		private readonly double m_ifg = 0.0;
		public double Ifg {
			get { 
				return this.m_ifg; 
			}
		} 

		private readonly double m_percent = 0.0;
		public double Percent {
			get { 
				return this.m_percent; 
			}
		} 

	}
}
