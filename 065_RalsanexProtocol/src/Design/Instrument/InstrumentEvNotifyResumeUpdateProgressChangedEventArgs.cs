/*
 * Carries one resume operation state to handlers of the resume progress event. It is serializable
 * so it can be copied by value across remoting boundaries.
 */
using System;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// Summary description for InstrumentEvNotifyResumeUpdateProgressChangedEventArgs.
	/// </summary>
	[Serializable]
	public class InstrumentEvNotifyResumeUpdateProgressChangedEventArgs : EventArgs
	{
		EResumeOperationState m_resumeOperationState = EResumeOperationState.ResumeOperationIProgress;

		/// <summary>
		/// Private, so every instance is built through the state-taking constructor, and the field
		/// initializer's default is always replaced.
		/// </summary>
		private InstrumentEvNotifyResumeUpdateProgressChangedEventArgs()
		{
			
		}

		public InstrumentEvNotifyResumeUpdateProgressChangedEventArgs(EResumeOperationState resumeOperationState)
		{
			m_resumeOperationState = resumeOperationState;
		}

		/// <summary>
		/// Give the possible value = eOperationState_Saving(0),eOperationState_Restoring(1)
		/// </summary>
        public EResumeOperationState ResumeOperationState
		{
			get
			{
				return m_resumeOperationState;
			}
		}
	}
}
