/*
 * Event arguments for pointer adjustment injection updates. They are serializable, but apart from
 * what the base class holds they carry no data: every method and accessor here throws
 * NotImplementedException.
 */
using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// For more information on SendNewPointerValue, SendPointerDecrement,
	/// SendPointerIncrement, PointerIncrementCount, NewDataFlagStatus,
	/// NewPointerValue, and PointerDecrementCount, see "API Reference for
	/// Programming Language > PointerAdjustmentInjection" in the Help Files.
	/// </summary>
	[Serializable]
	public class PointerAdjustmentInjectionEventArgs : BaseObjectEventArgs, IPointerAdjustmentInjection
	{
		public PointerAdjustmentInjectionEventArgs() : base()
		{
			// no code
		}

		/// <summary>
		/// All three Send methods throw, so handlers cannot trigger pointer actions through these
		/// arguments.
		/// </summary>
		public void SendNewPointerValue()
		{
			throw new NotImplementedException();
		}

		public void SendPointerDecrement()
		{
			throw new NotImplementedException();
		}

		public void SendPointerIncrement()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Both accessors of each property throw, so reading a count, value or flag from the
		/// arguments fails at run time.
		/// </summary>
		public int PointerIncrementCount
		{
			get
			{
				throw new NotImplementedException();
			}
			set
			{
				throw new NotImplementedException();
			}
		}

		public bool NewDataFlagStatus
		{
			get
			{
				throw new NotImplementedException();
			}
			set
			{
				throw new NotImplementedException();
			}
		}

		public int NewPointerValue
		{
			get
			{
				throw new NotImplementedException();
			}
			set
			{
				throw new NotImplementedException();
			}
		}

		public int PointerDecrementCount
		{
			get
			{
				throw new NotImplementedException();
			}
			set
			{
				throw new NotImplementedException();
			}
		}
	}
}
