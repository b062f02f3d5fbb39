/*
 * Carries a new instrument state to event subscribers; the public constructor stores it and the
 * read-only InstrumentState property returns it unchanged.
 */
#region Using directives

using System;
using Ralsanex.Kernos.Instrument.InstrumentDef.Interop;

#endregion

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// Implements the EvStateChanged event arguments.
	public class InstrumentEvStateChangedEventArgs : EventArgs
	{
		#region Private fields

		private EInstrumentState	m_instrumentState = EInstrumentState.Uninitialized;

		#endregion

        #region Construct / Destruct

		/// <summary>
		/// Usable only inside the class; an instance built here reports Uninitialized.
		/// </summary>
		private InstrumentEvStateChangedEventArgs():base()
		{
		}

		public InstrumentEvStateChangedEventArgs(EInstrumentState instrumentState) :
			base()
		{
			m_instrumentState  = instrumentState;
		}
		#endregion

		#region Public properties
		
		public EInstrumentState InstrumentState
		{
			get 
			{
				return m_instrumentState;
			}
		}

		#endregion

	}
}
