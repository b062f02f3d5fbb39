using Ralsanex.Protocol;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Defines a <code>Report8100Led</code> to be used as a value component in <code>Report8100Line</code>.
	/// </summary>
	public class Report8100Led:
		Report8100LineValue
	{
		#region Constructors

		/// <summary>
		/// Creates a <code>Report8100Led</code> On or Off.<br>
		/// </summary>
		public Report8100Led(bool isOn)
		{
            if (isOn)
            {
                Text = "On";
            }
            else
            {
                Text = "Off";
            }
		}

		#endregion

		#region Additionnal Methods

        /// <summary>
        /// Sets the LED - On or Off.
        /// </summary>
        /// <param name="isOn">
        /// INDICATES IF the LED is On or Off.
        /// </param>
        public void SetLed(bool isOn)
        {
            if (isOn)
            {
                Text = "On";
            }
            else
            {
                Text = "Off";
            }
        }

		#endregion
	}
}
