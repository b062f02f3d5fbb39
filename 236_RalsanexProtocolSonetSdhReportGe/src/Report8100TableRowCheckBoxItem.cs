using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Kernos.Globalization;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Defines a checkBox <code>Report8100TableRowItem</code> used to create a table.
	/// </summary>
	public class Report8100TableRowCheckBoxItem:
		Report8100TableRowItem
	{
		#region Constructors

		/// <summary>
		/// Creates a <code>Report8100TableRowCheckBoxItem</code> checked or unchecked.
		/// </summary>
		public Report8100TableRowCheckBoxItem(bool isChecked)
		{
            SetcheckBox(isChecked);
		}
		#endregion

        #region Additionnal Methods

        /// <summary>
        /// Sets the CheckBox - checked or unchecked.
        /// </summary>
        /// <param name="isChecked">
        /// INDICATES IF the checkbox is checked or unchecked.
        /// </param>
        public void SetcheckBox(bool isChecked)
        {
            TranslatorManager tManager = TranslatorManager.GetTranslatorManager();
            Translator lTranslator = tManager.PresentationTranslator;

            if (isChecked)
            {
                Text = lTranslator.GetString("Protocol.Injection.Generation.Enabled");
            }
            else
            {
                Text = lTranslator.GetString("Protocol.Injection.Generation.Disabled");
            }
        }
        #endregion
    }
}
