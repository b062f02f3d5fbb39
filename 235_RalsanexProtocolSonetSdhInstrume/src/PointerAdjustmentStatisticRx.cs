/*
 * Reads received pointer adjustment statistics from the wrapped COM interface. Seconds values and
 * pointer positions pass through as int. The four counts arrive from COM as objects and are turned
 * into long by Utility.ConvertComCurrencyToInt64. Each count is exposed twice: as a public long,
 * and through an explicit object-typed interface member that returns the boxed long. No value is
 * cached, so each getter is a fresh COM read.
 */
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
	[Services.Script.Recorder.Recordable(false)]
	public class PointerAdjustmentStatisticRx : BaseObject, IPointerAdjustmentStatisticRx
	{
		readonly IPointerAdjustmentStatisticRx comObject;

		internal PointerAdjustmentStatisticRx(IPointerAdjustmentStatisticRx comObject) : base(comObject)
		{
			this.comObject = comObject;
		}

		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			PointerAdjustmentStatisticRxEventArgs eventArgs = new PointerAdjustmentStatisticRxEventArgs();

			OnBaseNotifyUpdate(eventArgs);
		}

		/// <summary>
		/// Read-only pass-through; because each getter calls COM, values read one after another may
		/// come from different moments.
		/// </summary>
		public int PointerWithNormalNDFSeconds
		{
			get
			{
				return this.comObject.PointerWithNormalNDFSeconds;
			}
		}

		/// <summary>
		/// Satisfies the interface's object-typed member by boxing the converted long, so interface
		/// callers get a long and not the raw COM value.
		/// </summary>
		object IPointerAdjustmentStatisticRx.PointerWithNormalNDFCount
		{
			get
			{
				return this.PointerWithNormalNDFCount;
			}
		}

		public long PointerWithNormalNDFCount
		{
			get
			{
				// The COM count is fetched and converted on every read.
				return Utility.ConvertComCurrencyToInt64(this.comObject.PointerWithNormalNDFCount);
			}
		}

		public int PointerWithNDFSeconds
		{
			get
			{
				return this.comObject.PointerWithNDFSeconds;
			}
		}

		public int PointerDecrementSeconds
		{
			get
			{
				return this.comObject.PointerDecrementSeconds;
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
				return Utility.ConvertComCurrencyToInt64(this.comObject.PointerIncrementCount);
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
				return Utility.ConvertComCurrencyToInt64(this.comObject.PointerWithNDFCount);
			}
		}

		/// <summary>
		/// Returned as an int straight from COM, with no currency conversion, unlike the count
		/// properties.
		/// </summary>
		public int CumulativePointerOffset
		{
			get
			{
				return this.comObject.CumulativePointerOffset;
			}
		}

		public int PointerIncrementSeconds
		{
			get
			{
				return this.comObject.PointerIncrementSeconds;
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
				return Utility.ConvertComCurrencyToInt64(this.comObject.PointerDecrementCount);
			}
		}

		public int CurrentPointerValue
		{
			get
			{
				return this.comObject.CurrentPointerValue;
			}
		}
	}
}
