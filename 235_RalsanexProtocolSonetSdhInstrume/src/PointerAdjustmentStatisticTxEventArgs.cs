using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// For more information on CurrentPointerValue, see "API Reference for
	/// Programming Language > PointerAdjustmentStatisticTx" in the Help Files.
	/// </summary>
	[Serializable]
	public class PointerAdjustmentStatisticTxEventArgs : BaseObjectEventArgs, IPointerAdjustmentStatisticTx
	{
		/// <summary>
		/// CurrentPointerValue throws NotImplementedException; read it from
		/// PointerAdjustmentStatisticTx instead.
		/// </summary>
		public PointerAdjustmentStatisticTxEventArgs() : base()
		{
			// no code
		}

		public int CurrentPointerValue
		{
			get
			{
				throw new NotImplementedException();
			}
		}
	}
}
