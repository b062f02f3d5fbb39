/*
 * Fills the transmit-side line (multiplex section) overhead report components from XML input data,
 * one class per report section. Each class overrides setValues and, inside it, builds a query
 * object over InputData and XPath, then copies each value into a display component's Text and its
 * validity into State. The line-overhead class reads a key setting first, because that setting
 * decides the number base, length and mask used for every overhead byte after it. The
 * synchronization status message class translates one enum value, using a key that depends on
 * whether the path is SDH or SONET.
 */
using System; 
using System.Xml;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.Services.Presentation;

using Translator = Ralsanex.Kernos.Globalization.Translator;

using Ralsanex.Protocol.SonetSdh.Instrument8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

using Ralsanex.Protocol.Services.Script.Recorder;

using Ralsanex.Kernos.Shell.Configuration.Compatibility;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100 {
	#region Report8100SectionLineMultiplexOhTxLineOverhead
	/// <summary>
	/// Report section for the transmitted line overhead bytes of one timeslot; the component fields
	/// it fills (m_b2, m_d4 and so on) come from the base class.
	/// </summary>
	public class ReportSectionLineMultiplexOhTxLineOverhead : ReportSectionLineMultiplexOhBaseLineOverhead {

		#region Constructors-Destructors
		/// <summary>
		/// Every instance passes true as the fourth base argument; the timeslot and settings page
		/// path are handed on to the base, and setValues reads them back as m_timeslotId and
		/// m_keySettingsPagePath.
		/// </summary>
		public ReportSectionLineMultiplexOhTxLineOverhead(XmlDocument inputData, string xPath, int timeslotId, string keySettingsPagePath) : base(inputData, xPath, timeslotId, true, keySettingsPagePath) {
		}
		#endregion
		#region Protected Methods
        /// <summary>
        /// Name of the key setting entry whose boolean value switches every byte below from
        /// hexadecimal to binary display.
        /// </summary>
        private const string keySettingName = "LineOhTx_Binary";
		/// <summary>
		/// Reads all overhead bytes for m_timeslotId through a single query and formats each one
		/// with the same base, length and mask, so the bytes all display the same way.
		/// </summary>
		protected override void setValues() {
            // Translator
			Translator translator = TranslatorManager.GetTranslatorManager().SonetTranslator;
			// Query Data
			QueryMultiplexSectionOhInjection query = new QueryMultiplexSectionOhInjection(InputData, XPath, m_timeslotId);
			// unsigned byte conversion
            int base8100 = SuiConversion.BaseHexadecimal;
		    int _length = StringManipulations.Hexadecimal2Length;
		    Report8100ComponentText.ReportStringFormat stringFormat = Report8100ComponentText.ReportStringFormat.Normal;

            //New key setting
            QueryKeySettings cache = new QueryKeySettings(InputData, m_keySettingsPagePath, keySettingName);
            // The setting is read from the page at m_keySettingsPagePath in the same input
            // document as the overhead data.
            Boolean cacheValue = cache.GetBoolValue();
            if (cacheValue == true) {
                base8100 = SuiConversion.BaseBinary;
                _length = StringManipulations.Binary4x2Length;
                stringFormat = Report8100ComponentText.ReportStringFormat.Binary4x2;
            }
            // Mask and Text both follow the one flag chosen above, so a change to the display
            // format has to change the conversion base, the length and this mask together.
            m_b2.Mask = stringFormat;
            // The query returns each byte in decimal; ConvertBase turns it into base8100 with
            // _length as its length argument, and State comes from the query member that matches
            // the byte.
            m_b2.Text = SuiConversion.ConvertBase(query.GetOhByte(EMultiplexSectionOhByte.MultSectionOhByteB2), SuiConversion.BaseDecimal, base8100, _length);
            m_b2.State = query.GetMemberState("OhByteB2");

            m_d10.Mask = stringFormat;
            m_d10.Text = SuiConversion.ConvertBase(query.GetOhByte(EMultiplexSectionOhByte.MultSectionOhByteD10), SuiConversion.BaseDecimal, base8100, _length);
            m_d10.State = query.GetMemberState("OhByteD10");

            m_d11.Mask = stringFormat;
            m_d11.Text = SuiConversion.ConvertBase(query.GetOhByte(EMultiplexSectionOhByte.MultSectionOhByteD11), SuiConversion.BaseDecimal, base8100, _length);
            m_d11.State = query.GetMemberState("OhByteD11");

            m_d12.Mask = stringFormat;
            m_d12.Text = SuiConversion.ConvertBase(query.GetOhByte(EMultiplexSectionOhByte.MultSectionOhByteD12), SuiConversion.BaseDecimal, base8100, _length);
            m_d12.State = query.GetMemberState("OhByteD12");

            m_d4.Mask = stringFormat;
            m_d4.Text = SuiConversion.ConvertBase(query.GetOhByte(EMultiplexSectionOhByte.MultSectionOhByteD4), SuiConversion.BaseDecimal, base8100, _length);
            m_d4.State = query.GetMemberState("OhByteD4");

            m_d5.Mask = stringFormat;
            m_d5.Text = SuiConversion.ConvertBase(query.GetOhByte(EMultiplexSectionOhByte.MultSectionOhByteD5), SuiConversion.BaseDecimal, base8100, _length);
            m_d5.State = query.GetMemberState("OhByteD5");

            m_d6.Mask = stringFormat;
            m_d6.Text = SuiConversion.ConvertBase(query.GetOhByte(EMultiplexSectionOhByte.MultSectionOhByteD6), SuiConversion.BaseDecimal, base8100, _length);
            m_d6.State = query.GetMemberState("OhByteD6");

            m_d7.Mask = stringFormat;
            m_d7.Text = SuiConversion.ConvertBase(query.GetOhByte(EMultiplexSectionOhByte.MultSectionOhByteD7), SuiConversion.BaseDecimal, base8100, _length);
            m_d7.State = query.GetMemberState("OhByteD7");

            m_d8.Mask = stringFormat;
            m_d8.Text = SuiConversion.ConvertBase(query.GetOhByte(EMultiplexSectionOhByte.MultSectionOhByteD8), SuiConversion.BaseDecimal, base8100, _length);
            m_d8.State = query.GetMemberState("OhByteD8");

            m_d9.Mask = stringFormat;
            m_d9.Text = SuiConversion.ConvertBase(query.GetOhByte(EMultiplexSectionOhByte.MultSectionOhByteD9), SuiConversion.BaseDecimal, base8100, _length);
            m_d9.State = query.GetMemberState("OhByteD9");

            m_e2.Mask = stringFormat;
            m_e2.Text = SuiConversion.ConvertBase(query.GetOhByte(EMultiplexSectionOhByte.MultSectionOhByteE2), SuiConversion.BaseDecimal, base8100, _length);
            m_e2.State = query.GetMemberState("OhByteE2");

            m_h1.Mask = stringFormat;
            m_h1.Text = SuiConversion.ConvertBase(query.GetOhByte(EMultiplexSectionOhByte.MultSectionOhByteH1), SuiConversion.BaseDecimal, base8100, _length);
            m_h1.State = query.GetMemberState("OhByteH1");
            
            m_h2.Mask = stringFormat;
            m_h2.Text = SuiConversion.ConvertBase(query.GetOhByte(EMultiplexSectionOhByte.MultSectionOhByteH2), SuiConversion.BaseDecimal, base8100, _length);
            m_h2.State = query.GetMemberState("OhByteH2");
            
            m_h3.Mask = stringFormat;
            m_h3.Text = SuiConversion.ConvertBase(query.GetOhByte(EMultiplexSectionOhByte.MultSectionOhByteH3), SuiConversion.BaseDecimal, base8100, _length);
            m_h3.State = query.GetMemberState("OhByteH3");

            m_k1.Mask = stringFormat;
            m_k1.Text = SuiConversion.ConvertBase(query.GetOhByte(EMultiplexSectionOhByte.MultSectionOhByteK1), SuiConversion.BaseDecimal, base8100, _length);
            m_k1.State = query.GetMemberState("OhByteK1");

            m_k2.Mask = stringFormat;
            m_k2.Text = SuiConversion.ConvertBase(query.GetOhByte(EMultiplexSectionOhByte.MultSectionOhByteK2), SuiConversion.BaseDecimal, base8100, _length);
            m_k2.State = query.GetMemberState("OhByteK2");

            // m_m0 shows the combined Z2M0M1 byte and m_s1 shows the Z1S1 byte, each with its
            // state taken under that combined member name.
            m_m0.Mask = stringFormat;
            m_m0.Text = SuiConversion.ConvertBase(query.GetOhByte(EMultiplexSectionOhByte.MultSectionOhByteZ2M0M1), SuiConversion.BaseDecimal, base8100, _length);
            m_m0.State = query.GetMemberState("OhByteZ2M0M1");

            m_s1.Mask = stringFormat;
            m_s1.Text = SuiConversion.ConvertBase(query.GetOhByte(EMultiplexSectionOhByte.MultSectionOhByteZ1S1), SuiConversion.BaseDecimal, base8100, _length);
            m_s1.State = query.GetMemberState("OhByteZ1S1");

			// SS bits are filled only for timeslot 1; for every other timeslot, m_ssBit is not
			// touched by this method.
			if(m_timeslotId == 1) {
				// The enum value is cast to long and translated under the "SonetSdh.Line.SsBits"
				// key prefix.
				string SsBits = StringManipulations.GetStringFromEnumValue(query.SsBits.GetType(), (long) query.SsBits, translator, "SonetSdh.Line.SsBits");
				m_ssBit.Text = SsBits;
				m_ssBit.State = query.GetMemberState("SsBits");
			}
		}
		#endregion
	}
	#endregion
	#region Report8100SectionLineMultiplexOhTxSynchronizationStatusMessage
	/// <summary>
	/// Report section for the transmitted synchronization status message, shown by its translated
	/// enum name.
	/// </summary>
	public class ReportSectionLineMultiplexOhTxSynchronizationStatusMessage : ReportSectionLineMultiplexOhBaseSynchronizationStatusMessage {

		#region Constructors-Destructors
		public ReportSectionLineMultiplexOhTxSynchronizationStatusMessage(XmlDocument inputData, string xPath) : base(inputData, xPath) {
		}
		#endregion
		#region Protected Methods
		/// <summary>
		/// Selects the translation key node from the path type, then reads and translates the
		/// message value and sets its state.
		/// </summary>
		protected override void setValues() {
			// SONET is the default; the key suffix switches to "SDHNode" only when IsSdh reports
			// an SDH path.
			string sdhNode = "SONETNode";
			// Check is the data located in the SDH node
			if (DataPathBuilder.IsSdh(XPath)) {
				sdhNode = "SDHNode";
			}
			// Translator
			Translator translator = TranslatorManager.GetTranslatorManager().SonetTranslator;
			// Query Data 
			// Synchronization Status Messages are only in timeslot 1 (4.)
			QueryMultiplexSectionOhInjection query = new QueryMultiplexSectionOhInjection(InputData, XPath, 1);
			// Synchronization Status Messages
			string synchStatusMessage = StringManipulations.GetStringFromEnumValue(query.SynchStatusMessage.GetType(), (long) query.SynchStatusMessage, translator, "SonetSdh.SynchStatusMessage." + sdhNode);
			m_message.Text = synchStatusMessage;
			m_message.State = query.GetMemberState("SynchStatusMessage");
		}
		#endregion
	}
	#endregion
}
