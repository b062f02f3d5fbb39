using System.Xml;
using Ralsanex.Kernos.Globalization;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Declared nowhere; written from its subclass ReportSectionLineMultiplexOhTxSynchronizationStatusMessage
	/// (Line.cs): one line with the synchronization status message, which subclasses fill in setValues.
	/// </summary>
	public abstract class ReportSectionLineMultiplexOhBaseSynchronizationStatusMessage : Report8100Section
	{
		protected Report8100LineValue m_message;

		protected ReportSectionLineMultiplexOhBaseSynchronizationStatusMessage(XmlDocument inputData, string xPath) :
			base (inputData, xPath)
		{
			Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;

			Title = sonetTranslator.GetString("SonetSdh.SynchStatusMessage");

			m_message = new Report8100LineValue("");
			AddComponent(new Report8100Line(sonetTranslator.GetString("SonetSdh.SynchStatusMessage"), m_message));

			setValues();
		}

		protected virtual void setValues() {
			return;
		}
	}
}
