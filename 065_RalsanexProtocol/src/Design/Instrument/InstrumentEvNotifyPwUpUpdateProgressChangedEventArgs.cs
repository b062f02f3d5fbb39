/*
 * Carries one power-up operation state to handlers of the power-up progress event. It is
 * serializable so the state can be copied across remoting boundaries.
 */
using System;
using Ralsanex.Protocol.Instrument.Interop;


namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// Summary description for InstrumentEvNotifyPwUpUpdateProgressChangedEventArgs.
	/// </summary>
	[Serializable]
	public class InstrumentEvNotifyPwUpUpdateProgressChangedEventArgs : EventArgs
	{
		EPowerUpOperationState m_powerUpOperationState = EPowerUpOperationState.PowerUpOperationInProgress;
	

		/// <summary>
		/// Private, so callers must supply a state, and the field's InProgress default is always
		/// overwritten.
		/// </summary>
		private InstrumentEvNotifyPwUpUpdateProgressChangedEventArgs()
		{
			
		}

		public InstrumentEvNotifyPwUpUpdateProgressChangedEventArgs(EPowerUpOperationState powerUpOperationState)
		{
			m_powerUpOperationState = powerUpOperationState;
		}

        public EPowerUpOperationState PowerUpOperationState
		{
			get
			{
                return m_powerUpOperationState;
			}
		}
	}
}
