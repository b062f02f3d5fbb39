/*
 * Drives pointer adjustment injection through the wrapped COM interface. The four properties set
 * counts, the new pointer value and the new data flag. The three Send methods trigger actions.
 * Every member forwards straight to COM with no local state. OnNotifyUpdate raises the base event
 * with empty PointerAdjustmentInjectionEventArgs.
 */
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// For more information on SendNewPointerValue, SendPointerDecrement,
	/// SendPointerIncrement, PointerIncrementCount, NewDataFlagStatus,
	/// NewPointerValue, and PointerDecrementCount, see "API Reference for
	/// Programming Language > PointerAdjustmentInjection" in the Help Files.
	/// </summary>
	public class PointerAdjustmentInjection : BaseObject, IPointerAdjustmentInjection
	{
		readonly IPointerAdjustmentInjection comObject;

		internal PointerAdjustmentInjection(IPointerAdjustmentInjection comObject) : base(comObject)
		{
			this.comObject = comObject;
		}

		/// <summary>
		/// Unlike the pattern classes, neither this class nor its members carry Recordable
		/// attributes.
		/// </summary>
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			PointerAdjustmentInjectionEventArgs eventArgs = new PointerAdjustmentInjectionEventArgs();

			OnBaseNotifyUpdate(eventArgs);
		}

		/// <summary>
		/// The Send methods take no arguments and forward one call each to COM; any values they use
		/// must come from the properties set on the COM object beforehand.
		/// </summary>
		public void SendNewPointerValue()
		{
			this.comObject.SendNewPointerValue();
		}

		public void SendPointerDecrement()
		{
			this.comObject.SendPointerDecrement();
		}

		public void SendPointerIncrement()
		{
			this.comObject.SendPointerIncrement();
		}

		/// <summary>
		/// Values pass to COM unchecked, and any range checks happen on the COM side.
		/// </summary>
		public int PointerIncrementCount
		{
			get
			{
				return this.comObject.PointerIncrementCount;
			}
			set
			{
				this.comObject.PointerIncrementCount = value;
			}
		}

		public bool NewDataFlagStatus
		{
			get
			{
				return this.comObject.NewDataFlagStatus;
			}
			set
			{
				this.comObject.NewDataFlagStatus = value;
			}
		}

		public int NewPointerValue
		{
			get
			{
				return this.comObject.NewPointerValue;
			}
			set
			{
				this.comObject.NewPointerValue = value;
			}
		}

		public int PointerDecrementCount
		{
			get
			{
				return this.comObject.PointerDecrementCount;
			}
			set
			{
				this.comObject.PointerDecrementCount = value;
			}
		}
	}
}
