using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.Services.Presentation;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Report section provides details on E1 transmit 
	/// configuration particulars.
	/// </summary>
	public class ReportSectionE1TxConfig : ReportSectionDsnPdhTxConfig
	{
		#region Constructor
		/// <summary>
		/// Constructor 
		/// </summary>
		/// <param name="inputData">Instrument data</param>
		/// <param name="xPath">Not used</param>
		public ReportSectionE1TxConfig(XmlDocument inputData, string xPath)
			:base(inputData, xPath)
		{
		}
		#endregion 

		#region Protected methods
		/// <summary>
		/// Fill-in the report interogating provided data
		/// </summary>
		protected override void setValues()
		{
			// Fills the framing field inherited from the base configuration section.
			Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
			QueryE1ConfigurationTx termConfig = new QueryE1ConfigurationTx(InputData, XPath);

			// Turns the framing enum into text, using its numeric value and the
			// "SonetSdh.Framing.E1" key prefix.
			string framing = StringManipulations.GetStringFromEnumValue(termConfig.Framing.GetType(), (long)termConfig.Framing, sonetTranslator, "SonetSdh.Framing.E1");
		
			m_framing.Text = framing;
			// The status marker is taken from the "Framing" member of the instrument data.
			m_framing.State = termConfig.GetMemberState("Framing");
		}
		#endregion
	}
}
