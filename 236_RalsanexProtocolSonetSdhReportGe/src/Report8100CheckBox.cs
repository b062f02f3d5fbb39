using Ralsanex.Protocol;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Defines a <code>Report8100CheckBox</code> to be used as a value component in <code>Report8100Line</code>.
	/// </summary>
	public class Report8100CheckBox:
		Report8100LineValue
	{
		#region Constructors

		/// <summary>
		/// Creates a <code>Report8100CheckBox</code> checked or unchecked.<br>
		/// </summary>
		public Report8100CheckBox(bool isChecked)
		{
            if (isChecked)
            {
                Text = "checked";
            }
            else
            {
                Text = "unchecked";
            }
		}

		#endregion

		#region Additionnal Methods

        /// <summary>
        /// Sets the checkbox - checked or unchecked.
        /// </summary>
        /// <param name="isChecked">
        /// INDICATES IF the checkbox must be checked or not.
        /// </param>
        public void SetcheckBox(bool isChecked)
        {
            if (isChecked)
            {
                Text = "checked";
            }
            else
            {
                Text = "unchecked";
            }
        }

		#endregion
	}
}
