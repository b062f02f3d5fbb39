using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// For more information on CurrentPointerValue, see "API Reference for
	/// Programming Language > PointerAdjustmentStatisticTx" in the Help Files.
	/// </summary>
	[Services.Script.Recorder.Recordable(false)]
	public class PointerAdjustmentStatisticTx : BaseObject, IPointerAdjustmentStatisticTx
	{
		readonly IPointerAdjustmentStatisticTx comObject;

		/// <summary>
		/// Exposes only the current transmit pointer value; each read goes to the instrument.
		/// </summary>
		internal PointerAdjustmentStatisticTx(IPointerAdjustmentStatisticTx comObject) : base(comObject)
		{
			this.comObject = comObject;
		}

		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			// The event arguments carry no values; handlers must read the current state from this
			// object.
			PointerAdjustmentStatisticTxEventArgs eventArgs = new PointerAdjustmentStatisticTxEventArgs();

			OnBaseNotifyUpdate(eventArgs);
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
