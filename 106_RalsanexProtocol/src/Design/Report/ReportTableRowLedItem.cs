namespace Ralsanex.Protocol.Design.Report
{
	using System;

	using Ralsanex.Protocol.Design.Presentation;
	using Ralsanex.Protocol.Instrument.Interop;

	/// <summary>
	/// Cell indicating the presence and colour of a led.
	/// </summary>
	public sealed class ReportTableRowLedItem : ReportTableRowItem
	{
		/// <summary>
		/// Creates a row item displaying the specified alarm state.
		/// </summary>
		/// <param name="state">The alarm state to display.</param>
		public ReportTableRowLedItem(EAlarmState state)
		{
			this.SetLed(state);
		}

		/// <summary>
		/// Creates a row item displaying the specified led state.
		/// </summary>
		/// <param name="state">The led state to display.</param>
		public ReportTableRowLedItem(bool state)
		{
			SetLed(state);
		}

		/// <summary>
		/// Creates a row item displaying the inactive alarm state.
		/// </summary>
		public ReportTableRowLedItem()
		{
			// Shows the same text as SetLed(ALARM_STATE_INACTIVE), so a default cell reads as an
			// inactive alarm.
			this.Text = TranslatorManager.Instance.GetString(LanguageDesign.ID, "Design.State.Led.AlarmStateInactive");
		}

		/// <summary>
		/// Displays the specified alarm state.
		/// </summary>
		/// <param name="state">The alarm state to display.</param>
		public void SetLed(EAlarmState state)
		{
			// Enum values other than these three leave Text unchanged, so the cell keeps whatever
			// it showed before.
			switch (state)
			{
				case EAlarmState.AlarmStateInactive:
					{
						this.Text = TranslatorManager.Instance.GetString(LanguageDesign.ID, "Design.State.Led.AlarmStateInactive");
						break;
					}
				case EAlarmState.AlarmStateAbsent:
					{
						// Disabled is shown with the "absent" text, not a text of its own.
						this.Text = TranslatorManager.Instance.GetString(LanguageDesign.ID, "Design.State.Led.AlarmStateAbsent");
						break;
					}
				case EAlarmState.AlarmStatePresent:
					{
						this.Text = TranslatorManager.Instance.GetString(LanguageDesign.ID, "Design.State.Led.AlarmStatePresent");
						break;
					}
			}
		}

		/// <summary>
		/// Displays the specified led state.
		/// </summary>
		/// <param name="state">The led state to display.</param>
		public void SetLed(Boolean state)
		{
			// Uses presence texts, not alarm texts, so a bool cell reads differently from an
			// EAlarmState cell.
			if (state== true)
			{
				this.Text = TranslatorManager.Instance.GetString(LanguageDesign.ID, "Design.State.Led.PresenceActive");
			}
			else
			{
				this.Text = TranslatorManager.Instance.GetString(LanguageDesign.ID, "Design.State.Led.PresenceInactive");
			}
		}
	}
}
