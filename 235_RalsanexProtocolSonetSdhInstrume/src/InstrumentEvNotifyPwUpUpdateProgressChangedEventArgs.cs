/*
 * Carries a power-up operation state to event subscribers; the public constructor sets it once and
 * the read-only property returns it, so the instance never changes.
 */
#region Using directives

using System;

#endregion

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// Implements the InstrumentEvNotifyPwUpUpdateProgressChanged event arguments.
	public class InstrumentEvNotifyPwUpUpdateProgressChangedEventArgs
		: EventArgs

	{

		#region Private fields

		Interop.EPowerUpOperationState	m_powerUpOperationState = Interop.EPowerUpOperationState.PowerUpOperationCompleted;

		#endregion

        #region Construct / Destruct

		/// <summary>
		/// Usable only inside this class; an instance built through it reports
		/// PowerUpOperationCompleted from the field initializer.
		/// </summary>
		private InstrumentEvNotifyPwUpUpdateProgressChangedEventArgs():base()
		{
		}

		public InstrumentEvNotifyPwUpUpdateProgressChangedEventArgs(Interop.EPowerUpOperationState powerUpOperationState) :
			base()
		{
			m_powerUpOperationState  = powerUpOperationState;
		}
		#endregion


		#region Public properties
		
		public Interop.EPowerUpOperationState PowerUpOperationState
		{
			get 
			{
				return m_powerUpOperationState;
			}
		}
		#endregion

	}
}
