/*
 * Builds the receive-side member table of a VCAT group report section. It reads the group's member
 * IDs from the receive configuration at the section's XPath, sorts them, fills a twelve-column
 * header row, and then adds one row per member. Each row draws on two per-member queries over the
 * same XML document. An injection query supplies the name and expected sequence indicator, and a
 * statistic query supplies the accepted sequence indicator and five alarms. Every cell's state is
 * read from the query that supplied its value, and the finished table is the single component
 * added to the section.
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
	/// Summary description for ReportSectionVcatGroupRxMembers.
	/// </summary>
	public class ReportSectionVcatGroupRxMembers : Report8100Section
	{
		#region Public Methods

		public ReportSectionVcatGroupRxMembers(XmlDocument inputData, string xPath) : base(inputData, xPath)
		{
			Translator presentationTranslator	= TranslatorManager.GetTranslatorManager().PresentationTranslator;
			Translator sonetTranslator			= TranslatorManager.GetTranslatorManager().SonetTranslator;

			this.Title			= sonetTranslator.GetString("SonetSdh.Vcat.Group.GroupMembers");	

			QueryVcgConfigurationRx vcgQueryConfig = new QueryVcgConfigurationRx(inputData, base.XPath);
			ComVcgMemberList membersData = vcgQueryConfig.GetMembers();

			
			int index			= 0;
			
			ArrayList memberIDs = new ArrayList();
			
			// ComVcgMemberList is read with indices 1 through Count, so a three-member group reads
			// items 1, 2 and 3. An empty list leaves memberIDs empty, and the table then holds
			// only its header cells.
			for (index=1; index<=membersData.Count; index++)
			{
				memberIDs.Add( membersData[index].ToString() );
			}
			
			// Rows follow the order VcgMemberDatapathComparer gives to the ID strings built above,
			// not the order GetMembers returned them in.
			VcgMemberDatapathComparer comparer = new VcgMemberDatapathComparer();
			memberIDs.Sort( comparer );

			// Row 0 is filled below as the header, with one translated label for each of columns 0
			// to 11. Member rows appended later are built with the same twelve cells.
			Report8100Table membersTable = new Report8100Table(1, 12, false, true);
			
			membersTable[0][0] = new Report8100TableRowItem (presentationTranslator.GetString("Protocol.Script.Member"));
			membersTable[0][1] = new Report8100TableRowItem (sonetTranslator.GetString("SonetSdh.Vcat.ExSq"));
			membersTable[0][2] = new Report8100TableRowItem (sonetTranslator.GetString("SonetSdh.Vcat.AcSq"));
			// Columns come in state/seconds pairs for LOM, OOM1, OOM2 and SQM (3-4, 5-6, 7-8,
			// 9-10). The path alarm summary in column 11 has no seconds column.
			membersTable[0][3] = new Report8100TableRowItem (sonetTranslator.GetString("SonetSdh.Alarms.VcgMember.VcgMemberAlarmTypeLom"));
			membersTable[0][4] = new Report8100TableRowItem (presentationTranslator.GetString("Protocol.Statistics.Seconds"));
			membersTable[0][5] = new Report8100TableRowItem (sonetTranslator.GetString("SonetSdh.Alarms.VcgMember.VcgMemberAlarmTypeOom1"));
			membersTable[0][6] = new Report8100TableRowItem (presentationTranslator.GetString("Protocol.Statistics.Seconds"));
			membersTable[0][7] = new Report8100TableRowItem (sonetTranslator.GetString("SonetSdh.Alarms.VcgMember.VcgMemberAlarmTypeOom2"));
			membersTable[0][8] = new Report8100TableRowItem (presentationTranslator.GetString("Protocol.Statistics.Seconds"));
			membersTable[0][9] = new Report8100TableRowItem (sonetTranslator.GetString("SonetSdh.Alarms.Vcat.Group.VcgAlarmTypeSqmSummary"));
			membersTable[0][10] = new Report8100TableRowItem (presentationTranslator.GetString("Protocol.Statistics.Seconds"));
			membersTable[0][11] = new Report8100TableRowItem (sonetTranslator.GetString("SonetSdh.Alarms.Vcat.Group.VcgAlarmTypePathAlarmSummary"));
			
			// The loop counts from 1, so the zero-based ArrayList is read at index-1. The ID
			// string is the key both per-member queries use to find that member in inputData.
			for (index=1; index<=memberIDs.Count; index++)
			{
				QueryVcgMemberInjectionRx vcgQueryInjection = new QueryVcgMemberInjectionRx(inputData, memberIDs[index-1].ToString());
				QueryVcgMemberStatisticRx vcgQueryStatistic = new QueryVcgMemberStatisticRx(inputData, memberIDs[index-1].ToString());
				// Reused for each of the five alarms in turn, so each seconds cell has to be
				// filled before alarm is reassigned.
				IAlarm alarm;

				Report8100TableRow newMemberRow = new Report8100TableRow(12);
				newMemberRow[0]  = new Report8100TableRowItem( vcgQueryInjection.MemberName );
				// The member name is always read-only, while the other cells take their state from
				// the queries.
				newMemberRow[0].State = EObjectState.ObjectStateReadOnly;
				newMemberRow[1]  = new Report8100TableRowItem( vcgQueryInjection.ExpectedSequenceIndicator.ToString() );
				newMemberRow[1].State = vcgQueryInjection.GetMemberState("ExpectedSequenceIndicator");
				newMemberRow[2]  = new Report8100TableRowItem( vcgQueryStatistic.AcceptedSequenceIndicator.ToString() );
				newMemberRow[2].State = vcgQueryStatistic.GetMemberState("AcceptedSequenceIndicator");
				
				alarm = vcgQueryStatistic.GetAlarm( EVcgMemberAlarmType.VcgMemberAlarmTypeLom );
				// HistoryState is cast to long and turned into translated text through
				// EAlarmState, the presentation translator and the "Protocol.State.Led" key.
				newMemberRow[3]  = new Report8100TableRowItem( StringManipulations.GetStringFromEnumValue(typeof(EAlarmState), (long)alarm.HistoryState, presentationTranslator, "Protocol.State.Led") );
				newMemberRow[3].State = vcgQueryStatistic.GetMemberState("AlarmLom");
				newMemberRow[4]	 = new Report8100TableRowItem( alarm.AlarmedSeconds.ToString() );
				// The seconds cell copies the state of its alarm cell, so the two cells of a pair
				// always show the same state.
				newMemberRow[4].State = newMemberRow[3].State;
				
				alarm = vcgQueryStatistic.GetAlarm( EVcgMemberAlarmType.VcgMemberAlarmTypeOom1 );
				newMemberRow[5]  = new Report8100TableRowItem( StringManipulations.GetStringFromEnumValue(typeof(EAlarmState), (long)alarm.HistoryState, presentationTranslator, "Protocol.State.Led") );
				newMemberRow[5].State = vcgQueryStatistic.GetMemberState("AlarmOom1");
				newMemberRow[6]	 = new Report8100TableRowItem( alarm.AlarmedSeconds.ToString() );
				newMemberRow[6].State = newMemberRow[5].State;
				
				alarm = vcgQueryStatistic.GetAlarm( EVcgMemberAlarmType.VcgMemberAlarmTypeOom2 );
				newMemberRow[7]  = new Report8100TableRowItem( StringManipulations.GetStringFromEnumValue(typeof(EAlarmState), (long)alarm.HistoryState, presentationTranslator, "Protocol.State.Led") );
				newMemberRow[7].State = vcgQueryStatistic.GetMemberState("AlarmOom2");
				newMemberRow[8]	 = new Report8100TableRowItem( alarm.AlarmedSeconds.ToString() );
				newMemberRow[8].State = newMemberRow[7].State;
				
				alarm = vcgQueryStatistic.GetAlarm( EVcgMemberAlarmType.VcgMemberAlarmTypeSqm );
				newMemberRow[9]  = new Report8100TableRowItem( StringManipulations.GetStringFromEnumValue(typeof(EAlarmState), (long)alarm.HistoryState, presentationTranslator, "Protocol.State.Led") );
				newMemberRow[9].State = vcgQueryStatistic.GetMemberState("AlarmSqm");
				newMemberRow[10]	 = new Report8100TableRowItem( alarm.AlarmedSeconds.ToString() );
				newMemberRow[10].State = newMemberRow[9].State;
				
				// Only the history state is shown for the path alarm summary, and its
				// AlarmedSeconds is not read.
				alarm = vcgQueryStatistic.GetAlarm( EVcgMemberAlarmType.VcgMemberAlarmTypePathAlarmSummary );
				newMemberRow[11] = new Report8100TableRowItem( StringManipulations.GetStringFromEnumValue(typeof(EAlarmState), (long)alarm.HistoryState, presentationTranslator, "Protocol.State.Led") );
				newMemberRow[11].State = vcgQueryStatistic.GetMemberState("AlarmPathSummary");

				membersTable.AddRow(newMemberRow);
			}
			
			this.AddComponent(membersTable);
		}

		#endregion

	}
}
