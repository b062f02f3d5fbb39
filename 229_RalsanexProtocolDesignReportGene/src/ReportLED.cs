namespace Ralsanex.Protocol.Design.ReportGenerator
{
	/// <summary>
	/// Rendered as a VALUE element whose text is "On" or "Off".
	/// </summary>
	public class ReportLed : ReportLineValue
	{
		/// <summary>Constructor.</summary>
		/// <param name="isOn">true for an 'on' led, otherwise false.</param>
		public ReportLed(bool isOn)
		{
			// Overwrites the "---" set by the base constructor.
			if(isOn)
				Text = "On";
			else
				Text = "Off";
		}
		
		/// <summary>Sets the led state,</summary>
		/// <param name="isOn">true for an 'on' led, otherwise false.</param>
		public void SetLed(bool isOn)
		{
			if(isOn)
				Text = "On";
			else
				Text = "Off";
		}
	}
}
