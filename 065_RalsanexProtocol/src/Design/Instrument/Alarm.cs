/*
 * Takes a one-time snapshot of an instrument alarm: the constructor copies HistoryState,
 * AlarmedSeconds and CurrentState into read-only fields, then calls ComObjectRelease.Release on
 * the source until it returns 0, so the properties only ever return the copied values.
 */
using System.Runtime.InteropServices;
using Instr = Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// Summary description for Alarm.
	/// </summary>
	public class Alarm : Instr.ComAlarm, Instr.IAlarm
	{
		#region Local attributs
		private readonly Instr.EAlarmState	historyState;
		private readonly int				alarmedSeconds;
		private readonly Instr.EAlarmState	currentState;
		#endregion
		
		#region Constructor

		/// <summary>
		/// All three reads happen before the release loop, and the source is not touched after it.
		/// </summary>
		public Alarm (Instr.IAlarm alarmToCopy)
		{
			historyState = alarmToCopy.HistoryState;
			alarmedSeconds = alarmToCopy.AlarmedSeconds;
			currentState = alarmToCopy.CurrentState;

			// Free object
			while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release (alarmToCopy) != 0);
		}
		#endregion			
		
		#region Properties

		public Instr.EAlarmState HistoryState
		{
			get {return historyState;}
		}

		public int AlarmedSeconds
		{
			get {return alarmedSeconds;}
		}

		public Instr.EAlarmState CurrentState
		{
			get {return currentState;}
		}
		#endregion
	}
}
