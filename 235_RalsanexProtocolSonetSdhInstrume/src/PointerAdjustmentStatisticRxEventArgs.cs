/*
 * Event arguments for received pointer adjustment statistics. They mirror the statistics class's
 * shape, including the explicit object-typed count members, but hold no statistics. Each int
 * getter and each public long count getter throws NotImplementedException.
 */
using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// For more information on PointerWithNormalNDFSeconds, PointerWithNormalNDFCount,
	/// PointerWithNDFSeconds, PointerDecrementSeconds, PointerIncrementCount,
	/// PointerWithNDFCount, CumulativePointerOffset, PointerIncrementSeconds,
	/// PointerDecrementCount, and CurrentPointerValue, see "API Reference for
	/// Programming Language > PointerAdjustmentStatisticRx" in the Help Files.
	/// </summary>
	[Serializable]
	public class PointerAdjustmentStatisticRxEventArgs : BaseObjectEventArgs, IPointerAdjustmentStatisticRx
	{
		/// <summary>
		/// The constructor only runs the base constructor; no values are stored.
		/// </summary>
		public PointerAdjustmentStatisticRxEventArgs() : base()
		{
			// no code
		}

		public int PointerWithNormalNDFSeconds
		{
			get
			{
				throw new NotImplementedException();
			}
		}

		/// <summary>
		/// Forwards to the public long property, so a read through the interface throws
		/// NotImplementedException as well.
		/// </summary>
		object IPointerAdjustmentStatisticRx.PointerWithNormalNDFCount
		{
			get
			{
				return this.PointerWithNormalNDFCount;
			}
		}

		/// <summary>
		/// Throws on each read; the explicit interface member above depends on this getter.
		/// </summary>
		public long PointerWithNormalNDFCount
		{
			get
			{
				throw new NotImplementedException();
			}
		}

		public int PointerWithNDFSeconds
		{
			get
			{
				throw new NotImplementedException();
			}
		}

		public int PointerDecrementSeconds
		{
			get
			{
				throw new NotImplementedException();
			}
		}

		object IPointerAdjustmentStatisticRx.PointerIncrementCount
		{
			get
			{
				return this.PointerIncrementCount;
			}
		}

		public long PointerIncrementCount
		{
			get
			{
				throw new NotImplementedException();
			}
		}

		object IPointerAdjustmentStatisticRx.PointerWithNDFCount
		{
			get
			{
				return this.PointerWithNDFCount;
			}
		}

		public long PointerWithNDFCount
		{
			get
			{
				throw new NotImplementedException();
			}
		}

		public int CumulativePointerOffset
		{
			get
			{
				throw new NotImplementedException();
			}
		}

		public int PointerIncrementSeconds
		{
			get
			{
				throw new NotImplementedException();
			}
		}

		object IPointerAdjustmentStatisticRx.PointerDecrementCount
		{
			get
			{
				return this.PointerDecrementCount;
			}
		}

		public long PointerDecrementCount
		{
			get
			{
				throw new NotImplementedException();
			}
		}

		/// <summary>
		/// Like every other statistic here, the current pointer value cannot be read from these
		/// arguments.
		/// </summary>
		public int CurrentPointerValue
		{
			get
			{
				throw new NotImplementedException();
			}
		}
	}
}
