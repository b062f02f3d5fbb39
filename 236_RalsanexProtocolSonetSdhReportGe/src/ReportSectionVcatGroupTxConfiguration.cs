/*
 * Builds the transmit configuration subsection of a VCAT group report as a three-row, two-column
 * item/value table read from the transmit group configuration at the given XPath. Row 0 holds the
 * headers, row 1 the group type together with its size, and row 2 the LCAS setting as a check box.
 */
using System.Xml;

using Ralsanex.Kernos.Globalization;
using Ralsanex.Kernos.Shell;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.Instrument8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Summary description for ReportSectionVcatGroupTxConfiguration.
	/// </summary>
	public class ReportSectionVcatGroupTxConfiguration : Report8100Section
	{
		#region Public Methods

		public ReportSectionVcatGroupTxConfiguration(XmlDocument inputData, string xPath) : base(inputData, xPath)
		{
			Translator presentationTranslator	= TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator sonetTranslator			= TranslatorManager.GetTranslatorManager().SonetTranslator;

			this.Title							= presentationTranslator.GetString("Protocol.Common.Configuration");

			QueryVcgConfigurationTx vcgQueryConfig = new QueryVcgConfigurationTx(inputData, xPath);
			
			Report8100Table configurationTable = new Report8100Table(3, 2, false, true);
			
			configurationTable[0][0] = new Report8100TableRowItem (presentationTranslator.GetString("Protocol.Common.Item"));
			configurationTable[0][1] = new Report8100TableRowItem (presentationTranslator.GetString("Protocol.Common.Value"));

			// The translated group-type text serves as a format string, with GroupSize as argument
			// {0}. For a text of "X-{0}" and a size of 4, the cell reads "X-4". A text without {0}
			// shows no size.
			string vcatGroupTypeString = StringManipulations.GetStringFromEnumValue(typeof(EVcgMemberType), (long)vcgQueryConfig.GroupType, sonetTranslator, "SonetSdh.Vcat.GroupType");
			configurationTable[1][0] = new Report8100TableRowItem ( sonetTranslator.GetString("SonetSdh.Vcat.Group.VcatGroup") );
			configurationTable[1][1] = new Report8100TableRowItem( string.Format(vcatGroupTypeString, vcgQueryConfig.GroupSize) );
			// State here is set on whole rows rather than on single cells as in the members
			// tables. The group row is read-only.
			configurationTable[1].State = EObjectState.ObjectStateReadOnly;
			
			configurationTable[2][0] = new Report8100TableRowItem ( sonetTranslator.GetString("SonetSdh.Vcat.Group.EnableLcas") );
			// A check-box item rather than text, so the boolean LcasStatus appears as checked or
			// unchecked.
			configurationTable[2][1] = new Report8100TableRowCheckBoxItem( vcgQueryConfig.LcasStatus );
			configurationTable[2].State = vcgQueryConfig.GetMemberState("LcasStatus");

			this.AddComponent(configurationTable);
		}

		#endregion
	}
}
