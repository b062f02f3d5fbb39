/*
 * Builds the transmit member table of a VCAT group report. Member IDs come from the transmit group
 * configuration and are sorted with VcgMemberDatapathComparer. Each ID yields a four-column row:
 * name, sequence indicator, injected alarm type and whether alarm generation is on. Each row is
 * filled from a single injection query over inputData keyed by the member ID, and every cell
 * except the name takes its state from that query.
 */
using System;
using System.Xml;
using System.Collections;

using Ralsanex.Kernos.Globalization;
using Ralsanex.Kernos.Shell;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.Instrument8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// Summary description for ReportSectionVcatGroupTxMembers.
	/// </summary>
	public class ReportSectionVcatGroupTxMembers : Report8100Section
	{
		#region Public Methods

		public ReportSectionVcatGroupTxMembers(XmlDocument inputData, string xPath) : base(inputData, xPath)
		{
			Translator presentationTranslator	= TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator sonetTranslator			= TranslatorManager.GetTranslatorManager().SonetTranslator;

			this.Title			= sonetTranslator.GetString("SonetSdh.Vcat.Group.GroupMembers");			
			

			QueryVcgConfigurationTx vcgQueryConfig = new QueryVcgConfigurationTx(inputData, xPath);
			ComVcgMemberList membersData = vcgQueryConfig.GetMembers();

			
			int index			= 0;
			
			ArrayList memberIDs = new ArrayList();
			
			// Reads ComVcgMemberList with indices 1 through Count, as the receive table does. An
			// empty group leaves only the header cells.
			for (index=1; index<=membersData.Count; index++)
			{
				memberIDs.Add( membersData[index].ToString() );
			}
			
			VcgMemberDatapathComparer comparer = new VcgMemberDatapathComparer();
			memberIDs.Sort( comparer );
			
			//Add header row
			Report8100Table membersTable = new Report8100Table(1, 4, false, true);
			
			membersTable[0][0] = new Report8100TableRowItem ( presentationTranslator.GetString("Protocol.Script.Member") );
			membersTable[0][1] = new Report8100TableRowItem ( sonetTranslator.GetString("SonetSdh.Vcat.Sq") );
			// The header joins two translated words with one space, so "A" and "B" become "A B".
			membersTable[0][2] = new Report8100TableRowItem ( string.Format("{0} {1}", presentationTranslator.GetString("Protocol.Injection.AlarmGeneration"), presentationTranslator.GetString("Protocol.Common.Type")) );
			membersTable[0][3] = new Report8100TableRowItem ( presentationTranslator.GetString("Protocol.Presentation.OnOff") );
			
			//Add a row for each member
			for (index=1; index<=memberIDs.Count; index++)
			{
				// The zero-based ArrayList is read at index-1 because the loop counts from 1.
				QueryVcgMemberInjection vcgQueryInjection = new QueryVcgMemberInjection(inputData, memberIDs[index-1].ToString());

				Report8100TableRow newMemberRow = new Report8100TableRow(4);
				newMemberRow[0]  = new Report8100TableRowItem( vcgQueryInjection.MemberName );
				newMemberRow[0].State = EObjectState.ObjectStateReadOnly;
				newMemberRow[1]  = new Report8100TableRowItem( vcgQueryInjection.SequenceIndicator.ToString() );
				newMemberRow[1].State = vcgQueryInjection.GetMemberState("SequenceIndicator");
				
				// The enum type comes from the runtime type of AlarmType rather than a fixed
				// typeof, so the lookup follows whatever enum value the property returns. The
				// value is translated with the sonet translator under "SonetSdh.Alarms.VcgMember".
				string alarmTypeString = StringManipulations.GetStringFromEnumValue(vcgQueryInjection.AlarmType.GetType(), (long)vcgQueryInjection.AlarmType, sonetTranslator, "SonetSdh.Alarms.VcgMember");
				newMemberRow[2]  = new Report8100TableRowItem( alarmTypeString );
				newMemberRow[2].State = vcgQueryInjection.GetMemberState("AlarmType");

				// Only a status of true picks the Enabled key; false gives the Disabled key.
				string resourceKey = (vcgQueryInjection.AlarmGenerationStatus == true)? "Protocol.Injection.Generation.Enabled" : "Protocol.Injection.Generation.Disabled";
				newMemberRow[3]  = new Report8100TableRowItem( presentationTranslator.GetString(resourceKey) );
				newMemberRow[3].State = vcgQueryInjection.GetMemberState("AlarmGenerationStatus");

				membersTable.AddRow(newMemberRow);
			}
			
			this.AddComponent(membersTable);
		}

		#endregion

	}
}
