/*
 * Carries a firmware update report to event subscribers: the constructor stores an operation state
 * and a progress value, and read-only properties return them, so an instance never changes after
 * construction.
 */
#region Using directives

using System;

#endregion

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{ 
	/// Implements the EvNotifyFwUpdateProgressChanged event arguments.
	public class InstrumentEvNotifyFwUpdateProgressChangedEventArgs: EventArgs

	{
		#region Private fields

		private Interop.EOperationState	m_operationState = Interop.EOperationState.OperationInProgress;
		private  int	m_progress = 0;
		
		#endregion

        #region Construct / Destruct

		private InstrumentEvNotifyFwUpdateProgressChangedEventArgs():base()
		{
		}

		public InstrumentEvNotifyFwUpdateProgressChangedEventArgs(int progress, Interop.EOperationState operationState) : base()
		{
			// Progress is stored as given, with no range check.
			m_operationState  = operationState;
			m_progress = progress;
		}
		#endregion

		#region Public properties
		
		public Interop.EOperationState OperationState
		{
			get 
			{
				return m_operationState;
			}
		}
		public  int Progress
		{
			get 
			{
				return m_progress;
			}
		}
		#endregion

	}
}
