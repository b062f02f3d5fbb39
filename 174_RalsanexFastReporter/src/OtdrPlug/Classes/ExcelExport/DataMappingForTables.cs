/*
 * Builds, for each known table in a report DataSet, a dictionary from that table's column names to
 * the text of the datasource field each column is taken from. MapFields is the only public entry
 * point. It checks the DataSet for each table name it knows and passes the table to a matching
 * private filler. Each filler creates its own inner dictionary, files it in the shared outer
 * dictionary under the table's name, and adds entries mostly only for columns the table really
 * has. Target texts are mostly dot-joined paths built from localized resource strings, with
 * literal "Trace A To B" or "Trace B To A" prefixes for directional columns. An empty string marks
 * a column with no source field. The one shared instance holds no state between calls, but
 * OtdrCalculatedColumns adds a column to the table it receives.
 */
using System.Collections.Generic;
using System.Data;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Common.Properties;
using res = Ralsanex.FastReporter.Otdr.Properties.Resource;
using Ralsanex.FastReporter.OtdrOlm;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
	/// <summary>
	/// Class responsible for mapping the data tables to the datasource fields
	/// </summary>
	internal sealed class DataMappingForTables : IMapReportFields
	{
		/// <summary>
		/// The single instance, created eagerly when the class is first used. The constructor is
		/// private, so this is the only object of the type. The class has no instance fields, so
		/// sharing it carries no data from one MapFields call into the next.
		/// </summary>
		private static readonly DataMappingForTables ClassInstance = new DataMappingForTables();

		#region Methods

		/// <summary>
		/// The private constructor
		/// </summary>
		private DataMappingForTables()
		{ }

		/// <summary>
		/// Returns the class instance
		/// </summary>
		/// <returns></returns>
		internal static DataMappingForTables GetInstance()
		{
			// Returns the same ClassInstance on every call. Callers reach MapFields through this
			// method, since the constructor cannot be called from outside.
			return ClassInstance;
		}

		/// <summary>
		/// Fills the Event section dictionary
		/// </summary>
		/// <param name="tableFields">Data tables' fields</param>
		/// <param name="table">A reference for the table that is suppose to be investigated for mapping</param>
		private void EventTable(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
		{
			// Maps the event/section table. Section columns target "OtdrSectionTable." plus a
			// resource text, event columns target "OtdrEventTable." plus a resource or a fixed
			// field name, and the sub-event ID targets "OtdrSubEventsTable.". Pass/fail statuses,
			// comments, markers, cumulative values and thresholds map to an empty string. Unlike
			// most fillers here, this one files its inner dictionary in tableFields only after
			// every column has been examined, at the end of the method.
			Dictionary<string, string> columnMapping = new Dictionary<string, string>();

			
			// Each block checks the column first and only then adds its key. A table that lacks a
			// column therefore never gets an entry for it. An empty target string marks a column
			// that exists in the table but has no source field to read from.
			if (table.Columns.Contains("SectionID"))
			{
				columnMapping.Add("SectionID", string.Empty);
			}

			if (table.Columns.Contains("Attenuation"))
			{
				// The undirected column and its A-to-B and B-to-A variants all receive the
				// identical target "OtdrSectionTable." + res.Attenuation. The target alone
				// therefore does not tell the directions apart; only the key does. The same
				// pattern holds for length, loss, position, reflectance and event loss below.
				columnMapping.Add("Attenuation", "OtdrSectionTable." + res.Attenuation);
			}

			if (table.Columns.Contains("AttenuationPassFailStatus"))
			{
				columnMapping.Add("AttenuationPassFailStatus", string.Empty);
			}

			if (table.Columns.Contains("AttenuationAtoB"))
			{
				columnMapping.Add("AttenuationAtoB", "OtdrSectionTable." + res.Attenuation);
			}

			if (table.Columns.Contains("AttenuationAtoBPassFailStatus"))
			{
				columnMapping.Add("AttenuationAtoBPassFailStatus", string.Empty);
			}

			if (table.Columns.Contains("AttenuationBtoA"))
			{
				columnMapping.Add("AttenuationBtoA", "OtdrSectionTable." + res.Attenuation);
			}

			if (table.Columns.Contains("AttenuationBtoAPassFailStatus"))
			{
				columnMapping.Add("AttenuationBtoAPassFailStatus", string.Empty);
			}
			
			if (table.Columns.Contains("SectionLength"))
			{
				// Length uses res.Length as the field segment. The undirected and both directional
				// columns again share one target. Editing that resource text changes all three
				// targets at once.
				columnMapping.Add("SectionLength", "OtdrSectionTable." + res.Length);
			}

			if (table.Columns.Contains("SectionLengthAtoB"))
			{
				columnMapping.Add("SectionLengthAtoB", "OtdrSectionTable." + res.Length);
			}

			if (table.Columns.Contains("SectionLengthBToA"))
			{
				columnMapping.Add("SectionLengthBToA", "OtdrSectionTable." + res.Length);
			}

			if (table.Columns.Contains("SectionLoss"))
			{
				columnMapping.Add("SectionLoss", "OtdrSectionTable." + res.Loss);
			}

			if (table.Columns.Contains("SectionLossAtoB"))
			{
				columnMapping.Add("SectionLossAtoB", "OtdrSectionTable." + res.Loss);
			}

			if (table.Columns.Contains("SectionLossBtoA"))
			{
				columnMapping.Add("SectionLossBtoA", "OtdrSectionTable." + res.Loss);
			}

			if (table.Columns.Contains("SectionNumber"))
			{
				// Unlike the neighbouring section entries, this target is the fixed text
				// "OtdrSectionTable.Section ID" rather than a resource lookup. It therefore stays
				// the same whatever the resource strings hold.
				columnMapping.Add("SectionNumber", "OtdrSectionTable.Section ID");
			}

			if (table.Columns.Contains("CumulativeSectionLength"))
			{
				columnMapping.Add("CumulativeSectionLength", string.Empty);
			}

			if (table.Columns.Contains("CumulativeSectionLengthPerMeasurement"))
			{
				columnMapping.Add("CumulativeSectionLengthPerMeasurement", string.Empty);
			}

			if (table.Columns.Contains("Diagnostics"))
			{
				columnMapping.Add("Diagnostics", string.Empty);
			}

			// Added with no column check, so every event mapping contains HiddenSectionNumber even
			// when the table has no such column. Because no other line in this method adds this
			// key, Dictionary.Add does not throw on a duplicate here.
			columnMapping.Add("HiddenSectionNumber", string.Empty);

			if (table.Columns.Contains("EventComment"))
			{
				columnMapping.Add("EventComment", string.Empty);
			}
			if (table.Columns.Contains("EventCommentAtoB"))
			{
				columnMapping.Add("EventCommentAtoB", string.Empty);
			}
			if (table.Columns.Contains("EventCommentBtoA"))
			{
				columnMapping.Add("EventCommentBtoA", string.Empty);
			}
			if (table.Columns.Contains("SectionComment"))
			{
				columnMapping.Add("SectionComment", string.Empty);
			}
			if (table.Columns.Contains("SectionCommentAtoB"))
			{
				// Unlike SectionComment, which maps to an empty string, the directional section
				// comment columns map to a target equal to their own column name.
				columnMapping.Add("SectionCommentAtoB", "SectionCommentAtoB");
			}
			if (table.Columns.Contains("SectionCommentBtoA"))
			{
				columnMapping.Add("SectionCommentBtoA", "SectionCommentBtoA");
			}

			if (table.Columns.Contains("Direction"))
			{
				columnMapping.Add("Direction", string.Empty);
			}

			if (table.Columns.Contains("EventID"))
			{
				// EventID and EventSectionID both point at "OtdrEventTable.Event ID". If a table
				// carries both columns, two keys share one source field.
				columnMapping.Add("EventID", "OtdrEventTable.Event ID");
			}

			if (table.Columns.Contains("EventSectionID"))
			{
				columnMapping.Add("EventSectionID", "OtdrEventTable.Event ID");
			}
			
			// Like HiddenSectionNumber, IsEvent is always present in this mapping, whether or not
			// the table has the column.
			columnMapping.Add("IsEvent", string.Empty);

			if (table.Columns.Contains("Wavelength"))
			{
				columnMapping.Add("Wavelength", string.Empty);
			}

			if (table.Columns.Contains("UniqueID"))
			{
				columnMapping.Add("UniqueID", string.Empty);
			}

			if (table.Columns.Contains("MainOrReferenceTrace"))
			{
				columnMapping.Add("MainOrReferenceTrace", string.Empty);
			}

			if (table.Columns.Contains("MeasurementType"))
			{
				columnMapping.Add("MeasurementType", string.Empty);
			}

			if (table.Columns.Contains("EventIcon"))
			{
				columnMapping.Add("EventIcon", string.Empty);
			}
			
			// The keys contain hyphens and digits and are used exactly as the DataTable column
			// names are spelled. Contains and Add see them as plain strings.
			if (table.Columns.Contains("DeltaAvgLoss1310-1550"))
			{
				columnMapping.Add("DeltaAvgLoss1310-1550", string.Empty);
			}
			if (table.Columns.Contains("DeltaAvgLoss1310-1625"))
			{
				columnMapping.Add("DeltaAvgLoss1310-1625", string.Empty);
			}
			if (table.Columns.Contains("DeltaAvgLoss1550-1625"))
			{
				columnMapping.Add("DeltaAvgLoss1550-1625", string.Empty);
			}

			if (table.Columns.Contains("IsEventReflective"))
			{
				columnMapping.Add("IsEventReflective", string.Empty);
			}
			
			if (table.Columns.Contains("CumulativeLoss"))
			{
				columnMapping.Add("CumulativeLoss", string.Empty);
			}
			if (table.Columns.Contains("CumulativeLossAtoB"))
			{
				columnMapping.Add("CumulativeLossAtoB", string.Empty);
			}
			if (table.Columns.Contains("CumulativeLossBtoA"))
			{
				columnMapping.Add("CumulativeLossBtoA", string.Empty);
			}

			if (table.Columns.Contains("EventAddedByUser"))
			{
				columnMapping.Add("EventAddedByUser", string.Empty);
			}

			if (table.Columns.Contains("EventLoss"))
			{
				columnMapping.Add("EventLoss", "OtdrEventTable." + res.Loss);
			}

			if (table.Columns.Contains("EventLossPassFailStatus"))
			{
				columnMapping.Add("EventLossPassFailStatus", string.Empty);
			}

			if (table.Columns.Contains("EventLossAtoB"))
			{
				columnMapping.Add("EventLossAtoB", "OtdrEventTable." + res.Loss);
			}

			if (table.Columns.Contains("EventLossAtoBPassFailStatus"))
			{
				columnMapping.Add("EventLossAtoBPassFailStatus", string.Empty);
			}

			if (table.Columns.Contains("EventLossBtoA"))
			{
				columnMapping.Add("EventLossBtoA", "OtdrEventTable." + res.Loss);
			}

			if (table.Columns.Contains("EventLossBtoAPassFailStatus"))
			{
				columnMapping.Add("EventLossBtoAPassFailStatus", string.Empty);
			}

			if (table.Columns.Contains("EventModifiedByUser"))
			{
				columnMapping.Add("EventModifiedByUser", string.Empty);
			}

			if (table.Columns.Contains("EventNumber"))
			{
				// EventNumber brings two entries: its own key mapped to
				// "OtdrEventTable.EventPosition", and HiddenEventNumber with an empty target.
				// Worked example: a table whose only columns are Attenuation and EventNumber
				// yields five keys: Attenuation, HiddenSectionNumber, IsEvent, EventNumber and
				// HiddenEventNumber.
				columnMapping.Add("EventNumber", "OtdrEventTable.EventPosition");
				columnMapping.Add("HiddenEventNumber", string.Empty);
			}

			if (table.Columns.Contains("EventPassFailStatus"))
			{
				columnMapping.Add("EventPassFailStatus", string.Empty);
			}

			if (table.Columns.Contains("EventType"))
			{
				columnMapping.Add("EventType", "OtdrEventTable.Event Type");
			}

			if (table.Columns.Contains("MacrobendEvent"))
			{
				columnMapping.Add("MacrobendEvent", string.Empty);
			}

			if (table.Columns.Contains("MarkerAPositionAtoB"))
			{
				columnMapping.Add("MarkerAPositionAtoB", string.Empty);
			}
			if (table.Columns.Contains("MarkerBPositionAtoB"))
			{
				columnMapping.Add("MarkerBPositionAtoB", string.Empty);
			}
			if (table.Columns.Contains("MarkerAPositionBtoA"))
			{
				columnMapping.Add("MarkerAPositionBtoA", string.Empty);
			}
			if (table.Columns.Contains("MarkerBPositionBtoA"))
			{
				columnMapping.Add("MarkerBPositionBtoA", string.Empty);
			}

			if (table.Columns.Contains("Position"))
			{
				// All three position columns map to "OtdrEventTable." + res.Position. The
				// direction is carried only by the key.
				columnMapping.Add("Position", "OtdrEventTable." + res.Position);
			}

			if (table.Columns.Contains("PositionAtoB"))
			{
				columnMapping.Add("PositionAtoB", "OtdrEventTable." + res.Position);
			}

			if (table.Columns.Contains("PositionBtoA"))
			{
				columnMapping.Add("PositionBtoA", "OtdrEventTable." + res.Position);
			}

			if (table.Columns.Contains("Reflectance"))
			{
				columnMapping.Add("Reflectance", "OtdrEventTable." + res.Reflectance);
			}
			if (table.Columns.Contains("ReflectancePassFailStatus"))
			{
				columnMapping.Add("ReflectancePassFailStatus", string.Empty);
			}

			if (table.Columns.Contains("ReflectanceAtoB"))
			{
				columnMapping.Add("ReflectanceAtoB", "OtdrEventTable." + res.Reflectance);
			}
			if (table.Columns.Contains("ReflectanceAtoBPassFailStatus"))
			{
				columnMapping.Add("ReflectanceAtoBPassFailStatus", string.Empty);
			}

			if (table.Columns.Contains("ReflectanceBtoA"))
			{
				columnMapping.Add("ReflectanceBtoA", "OtdrEventTable." + res.Reflectance);
			}
			if (table.Columns.Contains("ReflectanceBtoAPassFailStatus"))
			{
				columnMapping.Add("ReflectanceBtoAPassFailStatus", string.Empty);
			}

			if (table.Columns.Contains("SubEventID"))
			{
				// This is the only target in this method under the "OtdrSubEventsTable." prefix.
				// The sub-marker columns that follow have no source field.
				columnMapping.Add("SubEventID", "OtdrSubEventsTable.Sub Event ID");
			}

			if (table.Columns.Contains("SubMarkerAPositionAtoB"))
			{
				columnMapping.Add("SubMarkerAPositionAtoB", string.Empty);
			}
			if (table.Columns.Contains("SubMarkerBPositionAtoB"))
			{
				columnMapping.Add("SubMarkerBPositionAtoB", string.Empty);
			}
			if (table.Columns.Contains("SubMarkerAPositionBtoA"))
			{
				columnMapping.Add("SubMarkerAPositionBtoA", string.Empty);
			}
			if (table.Columns.Contains("SubMarkerBPositionBtoA"))
			{
				columnMapping.Add("SubMarkerBPositionBtoA", string.Empty);
			}

			if (table.Columns.Contains("MacrobendDelta"))
			{
				columnMapping.Add("MacrobendDelta", string.Empty);
			}
			
			if (table.Columns.Contains("SpanStatus"))
			{
				columnMapping.Add("SpanStatus", string.Empty);
			}

			if (table.Columns.Contains("LossThresholds"))
			{
				columnMapping.Add("LossThresholds", string.Empty);
			}

			if (table.Columns.Contains("ReflectanceThresholds"))
			{
				columnMapping.Add("ReflectanceThresholds", string.Empty);
			}
			// Filing the dictionary last gives the same result as filing it first, because the
			// outer dictionary stores a reference to the same object. If any Add above threw, this
			// line is never reached and the table gets no entry at all.
			tableFields.Add(table.TableName, columnMapping);
		}

		
		/// <summary>
		/// Automatically fills the General Information dictionary
		/// </summary>
		/// <param name="tableFields">Data tables dictionary to fill</param>
		///<param name="table">A reference for the table that is suppose to be investigated for mapping</param>
		private void GeneralInformation(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
		{
			// Maps the identification table. Undirected columns build targets as identification +
			// "." + group + "." + field. Directional columns replace the first segment with the
			// literal "Trace A To B Identification" or "Trace B To A Identification". Cable,
			// fiber, location and comment columns are delegated to helper methods that add to the
			// same columnMapping.
			Dictionary<string, string> columnMapping = new Dictionary<string, string>();
			// The three resource texts are read once and reused in every target built below. They
			// are also passed to the Fill helpers.
			var identification = Resources.Identification;
			var generalIdentification = Resources.GeneralIdentification;
			var identifiers = Resources.Identifiers;

			// The inner dictionary is filed under the table's name before any columns are added.
			// Later Adds still show up in tableFields, because only a reference is stored.
			tableFields.Add(table.TableName, columnMapping);

			if (table.Columns.Contains("FileName"))
			{
				// Worked example: if identification held "I" and generalIdentification held "G",
				// this target would be "I.G.FileName", a three-part dotted path.
				columnMapping.Add("FileName", identification + "." + generalIdentification + ".FileName");
			}
			if (table.Columns.Contains("FileNameAtoB"))
			{
				// Directional variant: the first segment is the literal text "Trace A To B
				// Identification", while the group segment still comes from the resource. With G
				// as above, the result is "Trace A To B Identification.G.FileName".
				columnMapping.Add("FileNameAtoB", "Trace A To B Identification." + generalIdentification + ".FileName");
			}
			if (table.Columns.Contains("FileNameBtoA"))
			{
				columnMapping.Add("FileNameBtoA", "Trace B To A Identification." + generalIdentification + ".FileName");
			}
			if (table.Columns.Contains("TestDate"))
			{
				columnMapping.Add("TestDate", identification + "." + generalIdentification + ".Test date");
			}
			if (table.Columns.Contains("TestDateAtoB"))
			{
				columnMapping.Add("TestDateAtoB", "Trace A To B Identification." + generalIdentification + ".Test date");
			}
			if (table.Columns.Contains("TestDateBtoA"))
			{
				columnMapping.Add("TestDateBtoA", "Trace B To A Identification." + generalIdentification + ".Test date");
			}
			if (table.Columns.Contains("TestTime"))
			{
				columnMapping.Add("TestTime", identification + "." + generalIdentification + ".Test time");
			}
			if (table.Columns.Contains("TestTimeAtoB"))
			{
				columnMapping.Add("TestTimeAtoB", "Trace A To B Identification." + generalIdentification + ".Test time");
			}
			if (table.Columns.Contains("TestTimeBtoA"))
			{
				columnMapping.Add("TestTimeBtoA", "Trace B To A Identification." + generalIdentification + ".Test time");
			}
			if (table.Columns.Contains("JobID"))
			{
				columnMapping.Add("JobID", identification + "." + generalIdentification + ".Job ID");
			}
			if (table.Columns.Contains("JobIDAtoB"))
			{
				columnMapping.Add("JobIDAtoB", "Trace A To B Identification." + generalIdentification + ".Job ID");
			}
			if (table.Columns.Contains("JobIDBtoA"))
			{
				columnMapping.Add("JobIDBtoA", "Trace B To A Identification." + generalIdentification + ".Job ID");
			}
			if (table.Columns.Contains("Customer"))
			{
				columnMapping.Add("Customer", identification + "." + generalIdentification + ".Customer");
			}
			if (table.Columns.Contains("CustomerAtoB"))
			{
				columnMapping.Add("CustomerAtoB", "Trace A To B Identification." + generalIdentification + ".Customer");
			}
			if (table.Columns.Contains("CustomerBtoA"))
			{
				columnMapping.Add("CustomerBtoA", "Trace B To A Identification." + generalIdentification + ".Customer");
			}

			if (table.Columns.Contains("Company"))
			{
				columnMapping.Add("Company", identification + "." + generalIdentification + ".Company");
			}

			if (table.Columns.Contains("CompanyAtoB"))
			{
				columnMapping.Add("CompanyAtoB", "Trace A To B Identification." + generalIdentification + ".Company");
			}

			if (table.Columns.Contains("CompanyBtoA"))
			{
				columnMapping.Add("CompanyBtoA", "Trace B To A Identification." + generalIdentification + ".Company");
			}

			// The Location A and B resource texts are used as the group segment for the
			// directional operator columns. They are also passed on to FillLocationA and
			// FillLocationB.
			var locationA = Resources.LocationA;
			var locationB = Resources.LocationB;

			if (table.Columns.Contains("OperatorA"))
			{
				// The undirected operator columns sit under the general identification group.
				// Their A-to-B and B-to-A variants below use the location group instead, so
				// undirected and directional paths differ in their middle segment.
				columnMapping.Add("OperatorA", identification + "." + generalIdentification + ".Operator A");
			}

			if (table.Columns.Contains("OperatorAAtoB"))
			{
				columnMapping.Add("OperatorAAtoB", "Trace A To B Identification." + locationA + ".Operator A");
			}
			if (table.Columns.Contains("OperatorABtoA"))
			{
				columnMapping.Add("OperatorABtoA", "Trace B To A Identification." + locationA + ".Operator A");
			}
			if (table.Columns.Contains("OperatorB"))
			{
				columnMapping.Add("OperatorB", identification + "." + generalIdentification + ".Operator B");
			}

			if (table.Columns.Contains("OperatorBAtoB"))
			{
				columnMapping.Add("OperatorBAtoB", "Trace A To B Identification." + locationB + ".Operator B");
			}
			if (table.Columns.Contains("OperatorBBtoA"))
			{
				columnMapping.Add("OperatorBBtoA", "Trace B To A Identification." + locationB + ".Operator B");
			}

			// The five helpers each add their own distinct keys into the shared columnMapping.
			// Their order therefore does not change the result, and none of them can collide with
			// a key added in this method.
			FillCableId(generalIdentification, identifiers, identification, table, columnMapping);
			FillFiberId(generalIdentification, identifiers, identification, table, columnMapping);
			FillLocationA(identifiers, identification, table, columnMapping, locationA);
			FillLocationB(identifiers, identification, table, columnMapping, locationB);
			FillComments(identification, table, columnMapping);

			if (table.Columns.Contains("LocationAUnitModel"))
			{
				// This reads Resources.LocationA directly rather than through the locationA local.
				// The resulting path is identification, then the location group, then "Unit
				// model".
				columnMapping.Add("LocationAUnitModel", identification + "." + Resources.LocationA + ".Unit model");
			}

			if (table.Columns.Contains("LocationBUnitModel"))
			{
				columnMapping.Add("LocationBUnitModel", identification + "." + Resources.LocationB + ".Unit model");
			}
			
			if (table.Columns.Contains("LocationAUnitSerialNumber"))
			{
				columnMapping.Add("LocationAUnitSerialNumber", identification + "." + Resources.LocationA + ".Unit Serial Number");
			}

			if (table.Columns.Contains("LocationBUnitSerialNumber"))
			{
				columnMapping.Add("LocationBUnitSerialNumber", identification + "." + Resources.LocationB + ".Unit Serial Number");
			}

			if (table.Columns.Contains("LocationACalibrationDate"))
			{
				// The calibration dates use the literal segments "Location A" and "Location B"
				// rather than the location resources, so these two targets do not follow changes
				// to those resource texts.
				columnMapping.Add("LocationACalibrationDate", identification + ".Location A.Calibration date A");
			}

			if (table.Columns.Contains("LocationBCalibrationDate"))
			{
				columnMapping.Add("LocationBCalibrationDate", identification + ".Location B.Calibration date B");
			}

			if (table.Columns.Contains("Direction"))
			{
				// Direction maps to a target equal to its own column name. It is not a dotted
				// path.
				columnMapping.Add("Direction", "Direction");
			}
			
			if (table.Columns.Contains("NumberOfFiber"))
			{
				columnMapping.Add("NumberOfFiber", string.Empty);
			}
			if (table.Columns.Contains("MeasurementPassFailStatus"))
			{
				columnMapping.Add("MeasurementPassFailStatus", string.Empty);
			}
			if (table.Columns.Contains("GoogleFileName"))
			{
				// All three file-name variants with this prefix map to the undirected
				// identification FileName path. This differs from FileNameAtoB and FileNameBtoA,
				// which use the Trace prefixes.
				columnMapping.Add("GoogleFileName", identification + "." + generalIdentification + ".FileName");
			}
			if (table.Columns.Contains("GoogleFileNameAtoB"))
			{
				columnMapping.Add("GoogleFileNameAtoB", identification + "." + generalIdentification + ".FileName");
			}

			if (table.Columns.Contains("GoogleFileNameBtoA"))
			{
				columnMapping.Add("GoogleFileNameBtoA", identification + "." + generalIdentification + ".FileName");
			}
			// Two differently spelled column names are each checked on their own. A table holding
			// both would get two keys, each with an empty target.
			if (table.Columns.Contains("Indentifiers"))
			{
				columnMapping.Add("Indentifiers", string.Empty);
			}
			if (table.Columns.Contains("Identifiers"))
			{
				columnMapping.Add("Identifiers", string.Empty);
			}
		}

		private static void FillLocationB(string identifiers, string identification, DataTable table, Dictionary<string, string> columnMapping, string locationB)
		{
			// The undirected LocationB column sits under the identifiers group, while the
			// directional variants sit under the location-B group with a Trace prefix. The
			// locationB argument is the resource text read in GeneralInformation.
			if (table.Columns.Contains("LocationB"))
			{
				columnMapping.Add("LocationB", identification + "." + identifiers + ".LocationB");
			}

			if (table.Columns.Contains("LocationBAtoB"))
			{
				columnMapping.Add("LocationBAtoB", "Trace A To B Identification." + locationB + ".LocationB");
			}

			if (table.Columns.Contains("LocationBBtoA"))
			{
				columnMapping.Add("LocationBBtoA", "Trace B To A Identification." + locationB + ".LocationB");
			}
		}

		private static void FillLocationA(string identifiers, string identification, DataTable table, Dictionary<string, string> columnMapping, string locationA)
		{
			// Mirrors FillLocationB for location A. The undirected column uses the identifiers
			// group, and the two directional columns use the location-A group text passed in by
			// the caller.
			if (table.Columns.Contains("LocationA"))
			{
				columnMapping.Add("LocationA", identification + "." + identifiers + ".LocationA");
			}

			if (table.Columns.Contains("LocationAAtoB"))
			{
				columnMapping.Add("LocationAAtoB", "Trace A To B Identification." + locationA + ".LocationA");
			}

			if (table.Columns.Contains("LocationABtoA"))
			{
				columnMapping.Add("LocationABtoA", "Trace B To A Identification." + locationA + ".LocationA");
			}
		}

		private static void FillComments(string identification, DataTable table, Dictionary<string, string> columnMapping)
		{
			// The additional-information resource is read inside each branch, so it is looked up
			// only when one of the comment columns exists. Every target ends in the field
			// "Comments".
			if (table.Columns.Contains("Comments"))
			{
				var additionalInformation = Resources.AdditionalInformation;
				columnMapping.Add("Comments", identification + "." + additionalInformation + ".Comments");
			}

			if (table.Columns.Contains("CommentsAtoB"))
			{
				var additionalInformation = Resources.AdditionalInformation;
				columnMapping.Add("CommentsAtoB", "Trace A To B Identification." + additionalInformation + ".Comments");
			}

			if (table.Columns.Contains("CommentsBtoA"))
			{
				var additionalInformation = Resources.AdditionalInformation;
				columnMapping.Add("CommentsBtoA", "Trace B To A Identification." + additionalInformation + ".Comments");
			}
		}

		private void FillCableId(string generalIdentification, string identifiers, string identification, DataTable table, Dictionary<string, string> columnMapping)
		{
			// The undirected CableID is placed under the identifiers group. Its directional
			// variants use the general identification group instead. So the undirected and
			// directional cable IDs resolve to different middle segments.
			if (table.Columns.Contains("CableID"))
			{
				columnMapping.Add("CableID", identification + "." + identifiers + ".CableID");
			}

			if (table.Columns.Contains("CableIDAtoB"))
			{
				columnMapping.Add("CableIDAtoB", "Trace A To B Identification." + generalIdentification + ".CableID");
			}

			if (table.Columns.Contains("CableIDBtoA"))
			{
				columnMapping.Add("CableIDBtoA", "Trace B To A Identification." + generalIdentification + ".CableID");
			}

		}

		private void FillFiberId(string generalIdentification, string identifiers, string identification, DataTable table, Dictionary<string, string> columnMapping)
		{
			// Same layout as FillCableId. The undirected FiberID goes under identifiers, and the
			// A-to-B and B-to-A columns go under general identification with the Trace prefixes.
			if (table.Columns.Contains("FiberID"))
			{
				columnMapping.Add("FiberID", identification + "." + identifiers + ".FiberID");
			}

			if (table.Columns.Contains("FiberIDAtoB"))
			{
				columnMapping.Add("FiberIDAtoB", "Trace A To B Identification." + generalIdentification + ".FiberID");
			}

			if (table.Columns.Contains("FiberIDBtoA"))
			{
				columnMapping.Add("FiberIDBtoA", "Trace B To A Identification." + generalIdentification + ".FiberID");
			}
		}

		/// <summary>
		/// Automatically fills the Custom Identifiers sheet
		/// </summary>
		/// <param name="tableFields">Data tables dictionary to fill</param>
		///<param name="table">A reference for the table that is suppose to be investigated for mapping</param>
		private void CustomIdentifiers(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
		{
			// Maps up to five custom identifier slots. Each slot has a Name and a Value column,
			// each in undirected, A-to-B and B-to-A forms. All targets start with the identifiers
			// resource text, and the filler registers its dictionary before adding any keys.
			Dictionary<string, string> columnMapping = new Dictionary<string, string>();
			var identifiers = Resources.Identifiers;

			tableFields.Add(table.TableName, columnMapping);

			if (table.Columns.Contains("Identifier1Name"))
			{
				// Column numbering starts at 1 and target numbering at 0. Worked example:
				// Identifier3NameAtoB maps to identifiers + ".Identifiers2.Name". Unlike other
				// tables here, the direction suffix does not change the target, so all three forms
				// of a slot share one path.
				columnMapping.Add("Identifier1Name", identifiers + ".Identifiers0.Name");
			}

			if (table.Columns.Contains("Identifier1Value"))
			{
				columnMapping.Add("Identifier1Value", identifiers + ".Identifiers0.Value");
			}
			if (table.Columns.Contains("Identifier1NameAtoB"))
			{
				columnMapping.Add("Identifier1NameAtoB", identifiers + ".Identifiers0.Name");
			}

			if (table.Columns.Contains("Identifier1ValueAtoB"))
			{
				columnMapping.Add("Identifier1ValueAtoB", identifiers + ".Identifiers0.Value");
			}
			if (table.Columns.Contains("Identifier1NameBtoA"))
			{
				columnMapping.Add("Identifier1NameBtoA", identifiers + ".Identifiers0.Name");
			}

			if (table.Columns.Contains("Identifier1ValueBtoA"))
			{
				columnMapping.Add("Identifier1ValueBtoA", identifiers + ".Identifiers0.Value");
			}
			if (table.Columns.Contains("Identifier2Name"))
			{
				columnMapping.Add("Identifier2Name", identifiers + ".Identifiers1.Name");
			}

			if (table.Columns.Contains("Identifier2Value"))
			{
				columnMapping.Add("Identifier2Value", identifiers + ".Identifiers1.Value");
			}
			if (table.Columns.Contains("Identifier2NameAtoB"))
			{
				columnMapping.Add("Identifier2NameAtoB", identifiers + ".Identifiers1.Name");
			}

			if (table.Columns.Contains("Identifier2ValueAtoB"))
			{
				columnMapping.Add("Identifier2ValueAtoB", identifiers + ".Identifiers1.Value");
			}
			if (table.Columns.Contains("Identifier2NameBtoA"))
			{
				columnMapping.Add("Identifier2NameBtoA", identifiers + ".Identifiers1.Name");
			}

			if (table.Columns.Contains("Identifier2ValueBtoA"))
			{
				columnMapping.Add("Identifier2ValueBtoA", identifiers + ".Identifiers1.Value");
			}
			if (table.Columns.Contains("Identifier3Name"))
			{
				columnMapping.Add("Identifier3Name", identifiers + ".Identifiers2.Name");
			}

			if (table.Columns.Contains("Identifier3Value"))
			{
				columnMapping.Add("Identifier3Value", identifiers + ".Identifiers2.Value");
			}
			if (table.Columns.Contains("Identifier3NameAtoB"))
			{
				columnMapping.Add("Identifier3NameAtoB", identifiers + ".Identifiers2.Name");
			}

			if (table.Columns.Contains("Identifier3ValueAtoB"))
			{
				columnMapping.Add("Identifier3ValueAtoB", identifiers + ".Identifiers2.Value");
			}
			if (table.Columns.Contains("Identifier3NameBtoA"))
			{
				columnMapping.Add("Identifier3NameBtoA", identifiers + ".Identifiers2.Name");
			}

			if (table.Columns.Contains("Identifier3ValueBtoA"))
			{
				columnMapping.Add("Identifier3ValueBtoA", identifiers + ".Identifiers2.Value");
			}

			if (table.Columns.Contains("Identifier4Name"))
			{
				columnMapping.Add("Identifier4Name", identifiers + ".Identifiers3.Name");
			}

			if (table.Columns.Contains("Identifier4Value"))
			{
				columnMapping.Add("Identifier4Value", identifiers + ".Identifiers3.Value");
			}
			if (table.Columns.Contains("Identifier4NameAtoB"))
			{
				columnMapping.Add("Identifier4NameAtoB", identifiers + ".Identifiers3.Name");
			}

			if (table.Columns.Contains("Identifier4ValueAtoB"))
			{
				columnMapping.Add("Identifier4ValueAtoB", identifiers + ".Identifiers3.Value");
			}
			if (table.Columns.Contains("Identifier4NameBtoA"))
			{
				columnMapping.Add("Identifier4NameBtoA", identifiers + ".Identifiers3.Name");
			}

			if (table.Columns.Contains("Identifier4ValueBtoA"))
			{
				columnMapping.Add("Identifier4ValueBtoA", identifiers + ".Identifiers3.Value");
			}
			if (table.Columns.Contains("Identifier5Name"))
			{
				columnMapping.Add("Identifier5Name", identifiers + ".Identifiers4.Name");
			}

			if (table.Columns.Contains("Identifier5Value"))
			{
				columnMapping.Add("Identifier5Value", identifiers + ".Identifiers4.Value");
			}
			if (table.Columns.Contains("Identifier5NameAtoB"))
			{
				columnMapping.Add("Identifier5NameAtoB", identifiers + ".Identifiers4.Name");
			}

			if (table.Columns.Contains("Identifier5ValueAtoB"))
			{
				columnMapping.Add("Identifier5ValueAtoB", identifiers + ".Identifiers4.Value");
			}
			if (table.Columns.Contains("Identifier5NameBtoA"))
			{
				columnMapping.Add("Identifier5NameBtoA", identifiers + ".Identifiers4.Name");
			}

			if (table.Columns.Contains("Identifier5ValueBtoA"))
			{
				columnMapping.Add("Identifier5ValueBtoA", identifiers + ".Identifiers4.Value");
			}
		}

		/// <summary>
		/// Automatically fills the Summary tabs
		/// </summary>
		/// <param name="tableFields">Data tables dictionary to fill</param>
		///<param name="table">A reference for the table that is suppose to be investigated for mapping</param>
		private void Summary(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
		{
			// Maps the summary table. Undirected targets start with the res.Summary text, and
			// directional ones start with the literal "Trace A To B Summary" or "Trace B To A
			// Summary". The second segment selects a group: "2" for fiber parameters and
			// thresholds, "1" for acquisition settings, "Additional Fields", or the res.Results
			// text for measured results.
			string summary = res.Summary;
			string summaryResults = res.Results;

			Dictionary<string, string> columnMapping = new Dictionary<string, string>();
			tableFields.Add(table.TableName, columnMapping);

			if (table.Columns.Contains("IOR"))
			{
				// With summary text S, this yields "S.2.IOR". The A-to-B variant below yields
				// "Trace A To B Summary.2.IOR".
				columnMapping.Add("IOR", summary + ".2.IOR");
			}

			if (table.Columns.Contains("IORAtoB"))
			{
				columnMapping.Add("IORAtoB", "Trace A To B Summary.2.IOR");
			}

			if (table.Columns.Contains("IORBtoA"))
			{
				columnMapping.Add("IORBtoA", "Trace B To A Summary.2.IOR");
			}

			if (table.Columns.Contains("Backscatter"))
			{
				columnMapping.Add("Backscatter", summary + ".2.Backscatter");
			}

			if (table.Columns.Contains("BackscatterAtoB"))
			{
				columnMapping.Add("BackscatterAtoB", "Trace A To B Summary.2.Backscatter");
			}

			if (table.Columns.Contains("BackscatterBtoA"))
			{
				columnMapping.Add("BackscatterBtoA", "Trace B To A Summary.2.Backscatter");
			}

			if (table.Columns.Contains("HelixFactor"))
			{
				columnMapping.Add("HelixFactor", summary + ".2.HelixFactor");
			}

			if (table.Columns.Contains("HelixFactorAtoB"))
			{
				columnMapping.Add("HelixFactorAtoB", "Trace A To B Summary.2.HelixFactor");
			}

			if (table.Columns.Contains("HelixFactorBtoA"))
			{
				columnMapping.Add("HelixFactorBtoA", "Trace B To A Summary.2.HelixFactor");
			}

			if (table.Columns.Contains("SpliceLossThreshold"))
			{
				columnMapping.Add("SpliceLossThreshold", summary + ".2.Splice loss threshold");
			}

			if (table.Columns.Contains("SpliceLossThresholdAtoB"))
			{
				columnMapping.Add("SpliceLossThresholdAtoB", "Trace A To B Summary.2.Splice loss threshold");
			}
			
			if (table.Columns.Contains("SpliceLossThresholdBtoA"))
			{
				columnMapping.Add("SpliceLossThresholdBtoA", "Trace B To A Summary.2.Splice loss threshold");
			}

			if (table.Columns.Contains("ReflectanceThreshold"))
			{
				columnMapping.Add("ReflectanceThreshold", summary + ".2.Reflectance threshold");
			}

			if (table.Columns.Contains("ReflectanceThresholdAtoB"))
			{
				columnMapping.Add("ReflectanceThresholdAtoB", "Trace A To B Summary.2.Reflectance threshold");
			}
			
			if (table.Columns.Contains("ReflectanceThresholdBtoA"))
			{
				columnMapping.Add("ReflectanceThresholdBtoA", "Trace B To A Summary.2.Reflectance threshold");
			}

			if (table.Columns.Contains("EndOfFiberThreshold"))
			{
				columnMapping.Add("EndOfFiberThreshold", summary + ".2.End-of-fiber threshold");
			}

			if (table.Columns.Contains("EndOfFiberThresholdAtoB"))
			{
				columnMapping.Add("EndOfFiberThresholdAtoB", "Trace A To B Summary.2.End-of-fiber threshold");
			}
			
			if (table.Columns.Contains("EndOfFiberThresholdBtoA"))
			{
				columnMapping.Add("EndOfFiberThresholdBtoA", "Trace B To A Summary.2.End-of-fiber threshold");
			}
			
			if (table.Columns.Contains("SplitterDetectionThreshold"))
			{
				// This column exists in some tables but has no source field. It maps to an empty
				// string and has no directional variants.
				columnMapping.Add("SplitterDetectionThreshold", string.Empty);
			}
			
			if (table.Columns.Contains("Wavelength"))
			{
				// Wavelength and RealWavelength further down both target summary +
				// ".1.Wavelength". Wavelength_FiberSize instead uses the "WavelengthAndFiberCode"
				// field.
				columnMapping.Add("Wavelength", summary + ".1.Wavelength");
			}

			if (table.Columns.Contains("Wavelength_FiberSize"))
			{
				columnMapping.Add("Wavelength_FiberSize", summary + ".1.WavelengthAndFiberCode");
			}

			if (table.Columns.Contains("Wavelength_FiberSizeAtoB"))
			{
				columnMapping.Add("Wavelength_FiberSizeAtoB", "Trace A To B Summary.1.WavelengthAndFiberCode");
			}

			if (table.Columns.Contains("Wavelength_FiberSizeBtoA"))
			{
				columnMapping.Add("Wavelength_FiberSizeBtoA", "Trace B To A Summary.1.WavelengthAndFiberCode");
			}

			if (table.Columns.Contains("RealWavelength"))
			{
				columnMapping.Add("RealWavelength", summary + ".1.Wavelength");
			}

			if (table.Columns.Contains("Range"))
			{
				columnMapping.Add("Range", summary + ".1.Range");
			}

			if (table.Columns.Contains("RangeAtoB"))
			{
				columnMapping.Add("RangeAtoB", "Trace A To B Summary.1.Range");
			}

			if (table.Columns.Contains("RangeBtoA"))
			{
				columnMapping.Add("RangeBtoA", "Trace B To A Summary.1.Range");
			}

			if (table.Columns.Contains("PulseByTime"))
			{
				// The pulse-by-time and pulse-by-distance values come from the "Additional Fields"
				// group rather than a numbered group.
				columnMapping.Add("PulseByTime", summary + ".Additional Fields.PulseByTime");
			}

			if (table.Columns.Contains("PulseByTimeAtoB"))
			{
				columnMapping.Add("PulseByTimeAtoB", "Trace A To B Summary.Additional Fields.PulseByTime");
			}

			if (table.Columns.Contains("PulseByTimeBtoA"))
			{
				columnMapping.Add("PulseByTimeBtoA", "Trace B To A Summary.Additional Fields.PulseByTime");
			}

			if (table.Columns.Contains("PulseByDistance"))
			{
				columnMapping.Add("PulseByDistance", summary + ".Additional Fields.PulseByDistance");
			}

			if (table.Columns.Contains("PulseByDistanceAtoB"))
			{
				columnMapping.Add("PulseByDistanceAtoB", "Trace A To B Summary.Additional Fields.PulseByDistance");
			}

			if (table.Columns.Contains("PulseByDistanceBtoA"))
			{
				columnMapping.Add("PulseByDistanceBtoA", "Trace B To A Summary.Additional Fields.PulseByDistance");
			}

			if (table.Columns.Contains("Duration"))
			{
				columnMapping.Add("Duration", summary + ".1.Duration");
			}

			if (table.Columns.Contains("DurationAtoB"))
			{
				columnMapping.Add("DurationAtoB", "Trace A To B Summary.1.Duration");
			}

			if (table.Columns.Contains("DurationBtoA"))
			{
				columnMapping.Add("DurationBtoA", "Trace B To A Summary.1.Duration");
			}

			if (table.Columns.Contains("HighResolution"))
			{
				// HighResolution and Resolution exist only in undirected form here. No A-to-B or
				// B-to-A keys are checked for them.
				columnMapping.Add("HighResolution", summary + ".1.High Resolution");
			}

			if (table.Columns.Contains("Resolution"))
			{
				columnMapping.Add("Resolution", summary + ".1.Resolution");
			}

			if (table.Columns.Contains("SpanLength"))
			{
				// Results come from the group named by res.Results. With summary text S and
				// results text R, this gives "S.R.Span length".
				columnMapping.Add("SpanLength", summary + "." + summaryResults + ".Span length");
			}

			if (table.Columns.Contains("SpanLengthAtoB"))
			{
				columnMapping.Add("SpanLengthAtoB", "Trace A To B Summary." + summaryResults + ".Span length");
			}

			if (table.Columns.Contains("SpanLengthBtoA"))
			{
				columnMapping.Add("SpanLengthBtoA", "Trace B To A Summary." + summaryResults + ".Span length");
			}

			if (table.Columns.Contains("SpanLengthPassFailStatus"))
			{
				// Each pass/fail status column shares the target of its value column, for example
				// SpanLengthPassFailStatus and SpanLength both map to "S.R.Span length". The key
				// alone marks it as a status.
				columnMapping.Add("SpanLengthPassFailStatus", summary + "." + summaryResults + ".Span length");
			}

			if (table.Columns.Contains("SpanLengthAtoBPassFailStatus"))
			{
				columnMapping.Add("SpanLengthAtoBPassFailStatus", "Trace A To B Summary." + summaryResults + ".Span length");
			}

			if (table.Columns.Contains("SpanLengthBtoAPassFailStatus"))
			{
				columnMapping.Add("SpanLengthBtoAPassFailStatus", "Trace B To A Summary." + summaryResults + ".Span length");
			}

			if (table.Columns.Contains("SpanLoss"))
			{
				columnMapping.Add("SpanLoss", summary + "." + summaryResults + ".Span loss");
			}

			if (table.Columns.Contains("SpanLossAtoB"))
			{
				columnMapping.Add("SpanLossAtoB", "Trace A To B Summary." + summaryResults + ".Span loss");
			}

			if (table.Columns.Contains("SpanLossBtoA"))
			{
				columnMapping.Add("SpanLossBtoA", "Trace B To A Summary." + summaryResults + ".Span loss");
			}

			if (table.Columns.Contains("SpanLossPassFailStatus"))
			{
				columnMapping.Add("SpanLossPassFailStatus", summary + "." + summaryResults + ".Span loss");
			}

			if (table.Columns.Contains("SpanLossAtoBPassFailStatus"))
			{
				columnMapping.Add("SpanLossAtoBPassFailStatus", "Trace A To B Summary." + summaryResults + ".Span loss");
			}

			if (table.Columns.Contains("SpanLossBtoAPassFailStatus"))
			{
				columnMapping.Add("SpanLossBtoAPassFailStatus", "Trace B To A Summary." + summaryResults + ".Span loss");
			}

			if (table.Columns.Contains("AverageLoss"))
			{
				columnMapping.Add("AverageLoss", summary + "." + summaryResults + ".Average loss");
			}

			if (table.Columns.Contains("AverageLossAtoB"))
			{
				columnMapping.Add("AverageLossAtoB", "Trace A To B Summary." + summaryResults + ".Average loss");
			}

			if (table.Columns.Contains("AverageLossBtoA"))
			{
				columnMapping.Add("AverageLossBtoA", "Trace B To A Summary." + summaryResults + ".Average loss");
			}

			if (table.Columns.Contains("AverageSpliceLoss"))
			{
				columnMapping.Add("AverageSpliceLoss", summary + "." + summaryResults + ".Average splice loss");
			}

			if (table.Columns.Contains("AverageSpliceLossAtoB"))
			{
				columnMapping.Add("AverageSpliceLossAtoB", "Trace A To B Summary." + summaryResults + ".Average splice loss");
			}

			if (table.Columns.Contains("AverageSpliceLossBtoA"))
			{
				columnMapping.Add("AverageSpliceLossBtoA", "Trace B To A Summary." + summaryResults + ".Average splice loss");
			}

			if (table.Columns.Contains("MaxSpliceLoss"))
			{
				columnMapping.Add("MaxSpliceLoss", summary + "." + summaryResults + ".Maximum splice loss");
			}

			if (table.Columns.Contains("MaxSpliceLossAtoB"))
			{
				columnMapping.Add("MaxSpliceLossAtoB", "Trace A To B Summary." + summaryResults + ".Maximum splice loss");
			}

			if (table.Columns.Contains("MaxSpliceLossBtoA"))
			{
				columnMapping.Add("MaxSpliceLossBtoA", "Trace B To A Summary." + summaryResults + ".Maximum splice loss");
			}
			
			if (table.Columns.Contains("SpanORL"))
			{
				// Span ORL follows the same six-column pattern as span length and span loss: value
				// and pass/fail status, each in undirected, A-to-B and B-to-A form, with one
				// shared target per direction.
				columnMapping.Add("SpanORL", summary + "." + summaryResults + ".Span ORL");
			}

			if (table.Columns.Contains("SpanORLAtoB"))
			{
				columnMapping.Add("SpanORLAtoB", "Trace A To B Summary." + summaryResults + ".Span ORL");
			}

			if (table.Columns.Contains("SpanORLBtoA"))
			{
				columnMapping.Add("SpanORLBtoA", "Trace B To A Summary." + summaryResults + ".Span ORL");
			}

			if (table.Columns.Contains("SpanORLPassFailStatus"))
			{
				columnMapping.Add("SpanORLPassFailStatus", summary + "." + summaryResults + ".Span ORL");
			}

			if (table.Columns.Contains("SpanORLAtoBPassFailStatus"))
			{
				columnMapping.Add("SpanORLAtoBPassFailStatus", "Trace A To B Summary." + summaryResults + ".Span ORL");
			}

			if (table.Columns.Contains("SpanORLBtoAPassFailStatus"))
			{
				columnMapping.Add("SpanORLBtoAPassFailStatus", "Trace B To A Summary." + summaryResults + ".Span ORL");
			}

			if (table.Columns.Contains("FiberCoreSize"))
			{
				// The FiberCoreSize columns read the "FiberSize" field of group "2". The key name
				// and the target field name differ.
				columnMapping.Add("FiberCoreSize", summary + ".2.FiberSize");
			}

			if (table.Columns.Contains("FiberCoreSizeAtoB"))
			{
				columnMapping.Add("FiberCoreSizeAtoB", "Trace A To B Summary.2.FiberSize");
			}

			if (table.Columns.Contains("FiberCoreSizeBtoA"))
			{
				columnMapping.Add("FiberCoreSizeBtoA", "Trace B To A Summary.2.FiberSize");
			}

			if (table.Columns.Contains("Pulse"))
			{
				columnMapping.Add("Pulse", summary + ".1.Pulse");
			}

			if (table.Columns.Contains("PulseAtoB"))
			{
				columnMapping.Add("PulseAtoB", "Trace A To B Summary.1.Pulse");
			}

			if (table.Columns.Contains("PulseBtoA"))
			{
				columnMapping.Add("PulseBtoA", "Trace B To A Summary.1.Pulse");
			}

			if (table.Columns.Contains("NumberOfEvents"))
			{
				// NumberOfEvents has only an undirected form. Its target field is spelled
				// "Numberofevents" and is used as written.
				columnMapping.Add("NumberOfEvents", summary + ".Additional Fields.Numberofevents");
			}

			// columns that don't have a direct mapping
			if (table.Columns.Contains("FiberType"))
			{
				columnMapping.Add("FiberType", string.Empty);
			}

			if (table.Columns.Contains("LaunchFiberLength"))
			{
				columnMapping.Add("LaunchFiberLength", string.Empty);
			}

			if (table.Columns.Contains("ReceiveFiberLength"))
			{
				columnMapping.Add("ReceiveFiberLength", string.Empty);
			}

			if (table.Columns.Contains("PassFailStatusImage"))
			{
				columnMapping.Add("PassFailStatusImage", string.Empty);
			}

			if (table.Columns.Contains("MeasurementPassFailStatus"))
			{
				columnMapping.Add("MeasurementPassFailStatus", string.Empty);
			}
			if (table.Columns.Contains("MaxSpliceLossExcludingSpans"))
			{
				columnMapping.Add("MaxSpliceLossExcludingSpans", string.Empty);
			}
			if (table.Columns.Contains("MaxSpliceLossExcludingSpansBtoA"))
			{
				columnMapping.Add("MaxSpliceLossExcludingSpansBtoA", string.Empty);
			}
			if (table.Columns.Contains("MaxSpliceLossExcludingSpansAtoB"))
			{
				columnMapping.Add("MaxSpliceLossExcludingSpansAtoB", string.Empty);
			}
			if (table.Columns.Contains("NumberOfSplices"))
			{
				columnMapping.Add("NumberOfSplices", string.Empty);
			}
			if (table.Columns.Contains("NumberOfConnectors"))
			{
				columnMapping.Add("NumberOfConnectors", string.Empty);
			}

			if (table.Columns.Contains("LoopbackStatus"))
			{
				columnMapping.Add("LoopbackStatus", string.Empty);
			}
			if (table.Columns.Contains("LoopbackLoopLength"))
			{
				columnMapping.Add("LoopbackLoopLength", string.Empty);
			}

			// Although these follow the block of columns with no source field, the link-length,
			// acquisition, analysis and macrobend-threshold columns do map into the results group.
			if (table.Columns.Contains("LinkLength"))
			{
				columnMapping.Add("LinkLength", summary + "." + summaryResults + ".LinkLength");
			}

			if (table.Columns.Contains("LinkLengthPassFailStatus"))
			{
				columnMapping.Add("LinkLengthPassFailStatus", summary + "." + summaryResults + ".LinkLength");
			}

			if (table.Columns.Contains("AcquisitionStatus"))
			{
				columnMapping.Add("AcquisitionStatus", summary + "." + summaryResults + ".Acquisition status");
			}

			if (table.Columns.Contains("AnalysisVersion"))
			{
				columnMapping.Add("AnalysisVersion", summary + "." + summaryResults + ".AnalysisVersion");
			}

			if (table.Columns.Contains("MacrobendThreshold"))
			{
				// The key MacrobendThreshold maps to the field "MacrobendDetectionThreshold". The
				// column name and the source field name are not the same.
				columnMapping.Add("MacrobendThreshold", summary + "." + summaryResults + ".MacrobendDetectionThreshold");
			}
			
			if (table.Columns.Contains("NoOfEventsModifiedByUser"))
			{
				// The last check in this filler. Like the others, it adds the key only when the
				// column is present, here with an empty target.
				columnMapping.Add("NoOfEventsModifiedByUser", string.Empty);
			}
		}

		private static void DynamicElementThreshold(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
		{

			// Registers a mapping for the dynamic element thresholds table. Every column it
			// recognizes gets an empty target, so only the set of keys carries information. It is
			// static, like a few other fillers, which makes no difference because the class holds
			// no instance state.
			Dictionary<string, string> columnMapping = new Dictionary<string, string>();
			tableFields.Add(table.TableName, columnMapping);
			if (table.Columns.Contains("ThresholdName"))
			{
				columnMapping.Add("ThresholdName", string.Empty);
			}
			if (table.Columns.Contains("Wavelength"))
			{
				columnMapping.Add("Wavelength", string.Empty);
			}
			if (table.Columns.Contains("FailValue"))
			{
				columnMapping.Add("FailValue", string.Empty);
			}
			if (table.Columns.Contains("IsApply"))
			{
				columnMapping.Add("IsApply", string.Empty);
			}
			if (table.Columns.Contains("HiddenThresholdName"))
			{
				columnMapping.Add("HiddenThresholdName", string.Empty);
			}
		}
		
		/// <summary>
		/// Automatically fills the Threshold sheet
		/// </summary>
		/// <param name="tableFields">Column mapping to fill</param>
		/// <param name="table">The Threshold data</param>
		private void Thresholds(Dictionary<string, Dictionary<string, string>> tableFields,
			DataTable table)
		{
			// Maps the unidirectional thresholds table. Each target is a single resource label
			// with no dots. All Apply, Fail and Warning columns of one kind, in every direction,
			// share that label. Wavelength maps to the literal "Wavelength".
			Dictionary<string, string> columnMapping = new Dictionary<string, string>();
			tableFields.Add(table.TableName, columnMapping);
			if (table.Columns.Contains("Wavelength"))
			{
				columnMapping.Add("Wavelength", "Wavelength");
			}

			if (table.Columns.Contains("SpliceLossApply"))
			{
				// Worked example: SpliceLossApply, SpliceLossFail, SpliceLossWarning and their six
				// directional variants all map to res.UniDirSpliceLoss. A table with all ten
				// splice columns plus Wavelength yields eleven keys, but only two distinct target
				// values.
				columnMapping.Add("SpliceLossApply", res.UniDirSpliceLoss);
			}

			if (table.Columns.Contains("SpliceLossFail"))
			{
				columnMapping.Add("SpliceLossFail", res.UniDirSpliceLoss);
			}

			if (table.Columns.Contains("SpliceLossWarning"))
			{
				columnMapping.Add("SpliceLossWarning", res.UniDirSpliceLoss);
			}

			if (table.Columns.Contains("SpliceLossApplyAtoB"))
			{
				columnMapping.Add("SpliceLossApplyAtoB", res.UniDirSpliceLoss);
			}

			if (table.Columns.Contains("SpliceLossFailAtoB"))
			{
				columnMapping.Add("SpliceLossFailAtoB", res.UniDirSpliceLoss);
			}

			if (table.Columns.Contains("SpliceLossWarningAtoB"))
			{
				columnMapping.Add("SpliceLossWarningAtoB", res.UniDirSpliceLoss);
			}

			if (table.Columns.Contains("SpliceLossApplyBtoA"))
			{
				columnMapping.Add("SpliceLossApplyBtoA", res.UniDirSpliceLoss);
			}

			if (table.Columns.Contains("SpliceLossFailBtoA"))
			{
				columnMapping.Add("SpliceLossFailBtoA", res.UniDirSpliceLoss);
			}

			if (table.Columns.Contains("SpliceLossWarningBtoA"))
			{
				columnMapping.Add("SpliceLossWarningBtoA", res.UniDirSpliceLoss);
			}

			if (table.Columns.Contains("ConnectorLossApply"))
			{
				columnMapping.Add("ConnectorLossApply", res.UniDirConnectorLoss);
			}

			if (table.Columns.Contains("ConnectorLossFail"))
			{
				columnMapping.Add("ConnectorLossFail", res.UniDirConnectorLoss);
			}

			if (table.Columns.Contains("ConnectorLossWarning"))
			{
				columnMapping.Add("ConnectorLossWarning", res.UniDirConnectorLoss);
			}

			if (table.Columns.Contains("ConnectorLossApplyAtoB"))
			{
				columnMapping.Add("ConnectorLossApplyAtoB", res.UniDirConnectorLoss);
			}

			if (table.Columns.Contains("ConnectorLossFailAtoB"))
			{
				columnMapping.Add("ConnectorLossFailAtoB", res.UniDirConnectorLoss);
			}

			if (table.Columns.Contains("ConnectorLossWarningAtoB"))
			{
				columnMapping.Add("ConnectorLossWarningAtoB", res.UniDirConnectorLoss);
			}

			if (table.Columns.Contains("ConnectorLossApplyBtoA"))
			{
				columnMapping.Add("ConnectorLossApplyBtoA", res.UniDirConnectorLoss);
			}

			if (table.Columns.Contains("ConnectorLossFailBtoA"))
			{
				columnMapping.Add("ConnectorLossFailBtoA", res.UniDirConnectorLoss);
			}

			if (table.Columns.Contains("ConnectorLossWarningBtoA"))
			{
				columnMapping.Add("ConnectorLossWarningBtoA", res.UniDirConnectorLoss);
			}

			// Splitter loss is checked only in undirected form. No A-to-B or B-to-A splitter keys
			// are ever added.
			if (table.Columns.Contains("SplitterLossApply"))
			{
				columnMapping.Add("SplitterLossApply", res.SplitterLoss);
			}

			if (table.Columns.Contains("SplitterLossFail"))
			{
				columnMapping.Add("SplitterLossFail", res.SplitterLoss);
			}

			if (table.Columns.Contains("SplitterLossWarning"))
			{
				columnMapping.Add("SplitterLossWarning", res.SplitterLoss);
			}

			if (table.Columns.Contains("ReflectanceApply"))
			{
				columnMapping.Add("ReflectanceApply", res.ReflectanceThreshold);
			}

			if (table.Columns.Contains("ReflectanceFail"))
			{
				columnMapping.Add("ReflectanceFail", res.ReflectanceThreshold);
			}

			if (table.Columns.Contains("ReflectanceWarning"))
			{
				columnMapping.Add("ReflectanceWarning", res.ReflectanceThreshold);
			}

			if (table.Columns.Contains("ReflectanceApplyAtoB"))
			{
				columnMapping.Add("ReflectanceApplyAtoB", res.ReflectanceThreshold);
			}

			if (table.Columns.Contains("ReflectanceFailAtoB"))
			{
				columnMapping.Add("ReflectanceFailAtoB", res.ReflectanceThreshold);
			}

			if (table.Columns.Contains("ReflectanceWarningAtoB"))
			{
				columnMapping.Add("ReflectanceWarningAtoB", res.ReflectanceThreshold);
			}

			if (table.Columns.Contains("ReflectanceApplyBtoA"))
			{
				columnMapping.Add("ReflectanceApplyBtoA", res.ReflectanceThreshold);
			}

			if (table.Columns.Contains("ReflectanceFailBtoA"))
			{
				columnMapping.Add("ReflectanceFailBtoA", res.ReflectanceThreshold);
			}

			if (table.Columns.Contains("ReflectanceWarningBtoA"))
			{
				columnMapping.Add("ReflectanceWarningBtoA", res.ReflectanceThreshold);
			}

			if (table.Columns.Contains("FiberSectionAttenuationApply"))
			{
				columnMapping.Add("FiberSectionAttenuationApply", res.FiberSectionAttenuation);
			}

			if (table.Columns.Contains("FiberSectionAttenuationFail"))
			{
				columnMapping.Add("FiberSectionAttenuationFail", res.FiberSectionAttenuation);
			}

			if (table.Columns.Contains("FiberSectionAttenuationWarning"))
			{
				columnMapping.Add("FiberSectionAttenuationWarning", res.FiberSectionAttenuation);
			}

			// Minimum fiber section length has only Fail columns, undirected and in both
			// directions. There are no Apply or Warning columns for it, unlike the other threshold
			// kinds.
			if (table.Columns.Contains("MinimumFiberSectionLengthFail"))
			{
				columnMapping.Add("MinimumFiberSectionLengthFail", res.MinimumFiberSectionLength);
			}

			if (table.Columns.Contains("MinimumFiberSectionLengthFailAtoB"))
			{
				columnMapping.Add("MinimumFiberSectionLengthFailAtoB", res.MinimumFiberSectionLength);
			}

			if (table.Columns.Contains("MinimumFiberSectionLengthFailBtoA"))
			{
				columnMapping.Add("MinimumFiberSectionLengthFailBtoA", res.MinimumFiberSectionLength);
			}

			if (table.Columns.Contains("FiberSectionAttenuationApplyAtoB"))
			{
				columnMapping.Add("FiberSectionAttenuationApplyAtoB", res.FiberSectionAttenuation);
			}

			if (table.Columns.Contains("FiberSectionAttenuationFailAtoB"))
			{
				columnMapping.Add("FiberSectionAttenuationFailAtoB", res.FiberSectionAttenuation);
			}

			if (table.Columns.Contains("FiberSectionAttenuationWarningAtoB"))
			{
				columnMapping.Add("FiberSectionAttenuationWarningAtoB", res.FiberSectionAttenuation);
			}

			if (table.Columns.Contains("FiberSectionAttenuationApplyBtoA"))
			{
				columnMapping.Add("FiberSectionAttenuationApplyBtoA", res.FiberSectionAttenuation);
			}

			if (table.Columns.Contains("FiberSectionAttenuationFailBtoA"))
			{
				columnMapping.Add("FiberSectionAttenuationFailBtoA", res.FiberSectionAttenuation);
			}

			if (table.Columns.Contains("FiberSectionAttenuationWarningBtoA"))
			{
				columnMapping.Add("FiberSectionAttenuationWarningBtoA", res.FiberSectionAttenuation);
			}

			// Span loss, span length and span ORL each follow the full nine-column pattern: Apply,
			// Fail and Warning, times undirected, A-to-B and B-to-A. Each kind maps to one
			// resource label.
			if (table.Columns.Contains("SpanLossApply"))
			{
				columnMapping.Add("SpanLossApply", res.SpanLoss);
			}

			if (table.Columns.Contains("SpanLossFail"))
			{
				columnMapping.Add("SpanLossFail", res.SpanLoss);
			}

			if (table.Columns.Contains("SpanLossWarning"))
			{
				columnMapping.Add("SpanLossWarning", res.SpanLoss);
			}

			if (table.Columns.Contains("SpanLossApplyAtoB"))
			{
				columnMapping.Add("SpanLossApplyAtoB", res.SpanLoss);
			}

			if (table.Columns.Contains("SpanLossFailAtoB"))
			{
				columnMapping.Add("SpanLossFailAtoB", res.SpanLoss);
			}

			if (table.Columns.Contains("SpanLossWarningAtoB"))
			{
				columnMapping.Add("SpanLossWarningAtoB", res.SpanLoss);
			}

			if (table.Columns.Contains("SpanLossApplyBtoA"))
			{
				columnMapping.Add("SpanLossApplyBtoA", res.SpanLoss);
			}

			if (table.Columns.Contains("SpanLossFailBtoA"))
			{
				columnMapping.Add("SpanLossFailBtoA", res.SpanLoss);
			}

			if (table.Columns.Contains("SpanLossWarningBtoA"))
			{
				columnMapping.Add("SpanLossWarningBtoA", res.SpanLoss);
			}

			if (table.Columns.Contains("SpanLengthApply"))
			{
				columnMapping.Add("SpanLengthApply", res.SpanLength);
			}

			if (table.Columns.Contains("SpanLengthFail"))
			{
				columnMapping.Add("SpanLengthFail", res.SpanLength);
			}

			if (table.Columns.Contains("SpanLengthWarning"))
			{
				columnMapping.Add("SpanLengthWarning", res.SpanLength);
			}

			if (table.Columns.Contains("SpanLengthApplyAtoB"))
			{
				columnMapping.Add("SpanLengthApplyAtoB", res.SpanLength);
			}

			if (table.Columns.Contains("SpanLengthFailAtoB"))
			{
				columnMapping.Add("SpanLengthFailAtoB", res.SpanLength);
			}

			if (table.Columns.Contains("SpanLengthWarningAtoB"))
			{
				columnMapping.Add("SpanLengthWarningAtoB", res.SpanLength);
			}

			if (table.Columns.Contains("SpanLengthApplyBtoA"))
			{
				columnMapping.Add("SpanLengthApplyBtoA", res.SpanLength);
			}

			if (table.Columns.Contains("SpanLengthFailBtoA"))
			{
				columnMapping.Add("SpanLengthFailBtoA", res.SpanLength);
			}

			if (table.Columns.Contains("SpanLengthWarningBtoA"))
			{
				columnMapping.Add("SpanLengthWarningBtoA", res.SpanLength);
			}

			if (table.Columns.Contains("SpanORLApply"))
			{
				columnMapping.Add("SpanORLApply", res.SpanORL);
			}

			if (table.Columns.Contains("SpanORLFail"))
			{
				columnMapping.Add("SpanORLFail", res.SpanORL);
			}

			if (table.Columns.Contains("SpanORLWarning"))
			{
				columnMapping.Add("SpanORLWarning", res.SpanORL);
			}

			if (table.Columns.Contains("SpanORLApplyAtoB"))
			{
				columnMapping.Add("SpanORLApplyAtoB", res.SpanORL);
			}

			if (table.Columns.Contains("SpanORLFailAtoB"))
			{
				columnMapping.Add("SpanORLFailAtoB", res.SpanORL);
			}

			if (table.Columns.Contains("SpanORLWarningAtoB"))
			{
				columnMapping.Add("SpanORLWarningAtoB", res.SpanORL);
			}

			if (table.Columns.Contains("SpanORLApplyBtoA"))
			{
				columnMapping.Add("SpanORLApplyBtoA", res.SpanORL);
			}

			if (table.Columns.Contains("SpanORLFailBtoA"))
			{
				columnMapping.Add("SpanORLFailBtoA", res.SpanORL);
			}

			if (table.Columns.Contains("SpanORLWarningBtoA"))
			{
				columnMapping.Add("SpanORLWarningBtoA", res.SpanORL);
			}
		}

		/// <summary>
		/// Automatically fills the Macrobend tolerances sheet
		/// </summary>
		/// <param name="tableFields">Data source fields in tables</param>
		///<param name="table">A reference for the table that is suppose to be investigated for mapping</param>
		private void MacrobendTolerances(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
		{
			// Maps the macrobend tolerances table. The WavelengthPair column is renamed to the
			// target "Wavelength", while Tolerance maps to its own name. This filler registers its
			// dictionary before adding any keys.
			Dictionary<string, string> columnMapping = new Dictionary<string, string>();
			tableFields.Add(table.TableName, columnMapping);

			if (table.Columns.Contains("WavelengthPair"))
			{
				columnMapping.Add("WavelengthPair", "Wavelength");
			}

			if (table.Columns.Contains("Tolerance"))
			{
				columnMapping.Add("Tolerance", "Tolerance");
			}
		}

		/// <summary>
		/// Automatically fills the Events Summary tabs
		/// </summary>
		/// <param name="tableFields">Data tables fields</param>
		///<param name="table">A reference for the table that is suppose to be investigated for mapping</param>
		private void EventsSummary(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
		{
			// Every target here starts with the constant "OtdrEventTable." prefix. Start and end,
			// and undirected and directional, all collapse onto four targets: "Refl.",
			// "ReflStatus", "Loss" and "LossStatus". A table with all 24 span columns plus
			// Wavelength yields 25 keys, but only five distinct target values, counting the empty
			// one.
			const string firstString = "OtdrEventTable.";
			Dictionary<string, string> columnMapping = new Dictionary<string, string>();

			tableFields.Add(table.TableName, columnMapping);

			if (table.Columns.Contains("SpanStartReflectance"))
			{
				// The target text "OtdrEventTable.Refl." ends with a period. Splitting it on dots
				// therefore gives "OtdrEventTable", "Refl" and an empty last part.
				columnMapping.Add("SpanStartReflectance", firstString + "Refl.");
			}
			if (table.Columns.Contains("SpanStartReflectancePassFailStatus"))
			{
				columnMapping.Add("SpanStartReflectancePassFailStatus", firstString + "ReflStatus");
			}

			if (table.Columns.Contains("SpanEndReflectance"))
			{
				columnMapping.Add("SpanEndReflectance", firstString + "Refl.");
			}
			if (table.Columns.Contains("SpanEndReflectancePassFailStatus"))
			{
				columnMapping.Add("SpanEndReflectancePassFailStatus", firstString + "ReflStatus");
			}

			if (table.Columns.Contains("SpanStartReflectanceAtoB"))
			{
				columnMapping.Add("SpanStartReflectanceAtoB", firstString + "Refl.");
			}
			if (table.Columns.Contains("SpanStartReflectanceAtoBPassFailStatus"))
			{
				columnMapping.Add("SpanStartReflectanceAtoBPassFailStatus", firstString + "ReflStatus");
			}

			if (table.Columns.Contains("SpanStartReflectanceBtoA"))
			{
				columnMapping.Add("SpanStartReflectanceBtoA", firstString + "Refl.");
			}
			if (table.Columns.Contains("SpanStartReflectanceBtoAPassFailStatus"))
			{
				columnMapping.Add("SpanStartReflectanceBtoAPassFailStatus", firstString + "ReflStatus");
			}

			if (table.Columns.Contains("SpanEndReflectanceAtoB"))
			{
				columnMapping.Add("SpanEndReflectanceAtoB", firstString + "Refl.");
			}
			if (table.Columns.Contains("SpanEndReflectanceBtoA"))
			{
				columnMapping.Add("SpanEndReflectanceBtoA", firstString + "Refl.");
			}
			
			if (table.Columns.Contains("SpanEndReflectanceAtoBPassFailStatus"))
			{
				columnMapping.Add("SpanEndReflectanceAtoBPassFailStatus", firstString + "ReflStatus");
			}
			if (table.Columns.Contains("SpanEndReflectanceBtoAPassFailStatus"))
			{
				columnMapping.Add("SpanEndReflectanceBtoAPassFailStatus", firstString + "ReflStatus");
			}

			if (table.Columns.Contains("Wavelength"))
			{
				// Wavelength has no source field in this table. The loss block that follows
				// repeats the reflectance pattern with the "Loss" and "LossStatus" targets.
				columnMapping.Add("Wavelength", string.Empty);
			}
			if (table.Columns.Contains("SpanStartLoss"))
			{
				columnMapping.Add("SpanStartLoss", firstString + "Loss");
			}
			if (table.Columns.Contains("SpanStartLossPassFailStatus"))
			{
				columnMapping.Add("SpanStartLossPassFailStatus", firstString + "LossStatus");
			}

			if (table.Columns.Contains("SpanEndLoss"))
			{
				columnMapping.Add("SpanEndLoss", firstString + "Loss");
			}
			if (table.Columns.Contains("SpanEndLossPassFailStatus"))
			{
				columnMapping.Add("SpanEndLossPassFailStatus", firstString + "LossStatus");
			}

			if (table.Columns.Contains("SpanStartLossAtoB"))
			{
				columnMapping.Add("SpanStartLossAtoB", firstString + "Loss");
			}
			if (table.Columns.Contains("SpanStartLossAtoBPassFailStatus"))
			{
				columnMapping.Add("SpanStartLossAtoBPassFailStatus", firstString + "LossStatus");
			}

			if (table.Columns.Contains("SpanStartLossBtoA"))
			{
				columnMapping.Add("SpanStartLossBtoA", firstString + "Loss");
			}
			if (table.Columns.Contains("SpanStartLossBtoAPassFailStatus"))
			{
				columnMapping.Add("SpanStartLossBtoAPassFailStatus", firstString + "LossStatus");
			}

			if (table.Columns.Contains("SpanEndLossAtoB"))
			{
				columnMapping.Add("SpanEndLossAtoB", firstString + "Loss");
			}
			if (table.Columns.Contains("SpanEndLossAtoBPassFailStatus"))
			{
				columnMapping.Add("SpanEndLossAtoBPassFailStatus", firstString + "LossStatus");
			}

			if (table.Columns.Contains("SpanEndLossBtoA"))
			{
				columnMapping.Add("SpanEndLossBtoA", firstString + "Loss");
			}
			if (table.Columns.Contains("SpanEndLossBtoAPassFailStatus"))
			{
				columnMapping.Add("SpanEndLossBtoAPassFailStatus", firstString + "LossStatus");
			}
		}

		/// <summary>
		/// Automatically fills the Events Statistics tab
		/// </summary>
		/// <param name="tableFields">Data tables fields</param>
		///<param name="table">A reference for the table that is suppose to be investigated for mapping</param>
		private void EventsStatistics(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
		{
			// Maps the events statistics table. All four recognized columns map to an empty
			// string. The key "Occurences" must match the column name exactly as spelled, or that
			// column is left out.
			Dictionary<string, string> columnMapping = new Dictionary<string, string>();

			tableFields.Add(table.TableName, columnMapping);
			
			if (table.Columns.Contains("Minimum"))
			{
				columnMapping.Add("Minimum", string.Empty);
			}

			if (table.Columns.Contains("Maximum"))
			{
				columnMapping.Add("Maximum", string.Empty);
			}

			if (table.Columns.Contains("Average"))
			{
				columnMapping.Add("Average", string.Empty);
			}
			
			if (table.Columns.Contains("Occurences"))
			{
				columnMapping.Add("Occurences", string.Empty);
			}
		}

		/// <summary>
		/// Automatically fills the OTDR Settings sheet
		/// </summary>
		/// <param name="tableFields">Column mapping to fill</param>
		/// <param name="table">The OTDR settings data</param>
		private void OtdrSettings(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
		{
			// Maps the OTDR settings table. Each of its four recognized columns maps to an empty
			// string, so the result only records which of them exist.
			Dictionary<string, string> columnMapping = new Dictionary<string, string>();
			tableFields.Add(table.TableName, columnMapping);
			if (table.Columns.Contains("IncludeSpanEnd"))
			{
				columnMapping.Add("IncludeSpanEnd", string.Empty);
			}
			if (table.Columns.Contains("IncludeSpanStart"))
			{
				columnMapping.Add("IncludeSpanStart", string.Empty);
			}
			if (table.Columns.Contains("PulseUnit"))
			{
				columnMapping.Add("PulseUnit", string.Empty);
			}
			if (table.Columns.Contains("UniqueID"))
			{
				columnMapping.Add("UniqueID", string.Empty);
			}
		}

		/// <summary>
		/// Automatically fills the Macrobend table
		/// </summary>
		/// <param name="tableFields">Data columns fields</param>
		///<param name="table">A reference for the table that is suppose to be investigated for mapping</param>
		private void Macrobend(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
		{
			// Maps the macrobend table. Some targets differ from their keys only in letter case or
			// wording: FiberID maps to "FiberId", Wavelength1 to "WaveLength1" and EventLoss1 to
			// "Loss1". Position maps to itself.
			Dictionary<string, string> columnMapping = new Dictionary<string, string>();
			tableFields.Add(table.TableName, columnMapping);

			if (table.Columns.Contains("FiberID"))
			{
				columnMapping.Add("FiberID", "FiberId");
			}
			if (table.Columns.Contains("Position"))
			{
				columnMapping.Add("Position", "Position");
			}
			if (table.Columns.Contains("Wavelength1"))
			{
				columnMapping.Add("Wavelength1", "WaveLength1");
			}
			if (table.Columns.Contains("EventLoss1"))
			{
				columnMapping.Add("EventLoss1", "Loss1");
			}
			if (table.Columns.Contains("EventLoss2"))
			{
				columnMapping.Add("EventLoss2", "Loss2");
			}
			if (table.Columns.Contains("Wavelength2"))
			{
				columnMapping.Add("Wavelength2", "WaveLength2");
			}
		}

		/// <summary>
		/// Automatically fills the Span Details table
		/// </summary>
		/// <param name="tableFields">Data columns fields</param>
		///<param name="table">A reference for the table that is suppose to be investigated for mapping</param>
		private void SpanDetails(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
		{
			// Maps the span details table. The position columns map to the shorter targets
			// "SpanStart" and "SpanEnd".
			Dictionary<string, string> columnMapping = new Dictionary<string, string>();
			tableFields.Add(table.TableName, columnMapping);

			if (table.Columns.Contains("SpanStartPosition"))
			{
				columnMapping.Add("SpanStartPosition", "SpanStart");
			}
			if (table.Columns.Contains("SpanEndPosition"))
			{
				columnMapping.Add("SpanEndPosition", "SpanEnd");
			}
		}

		/// <summary>
		/// Automatically fills the EventsTableCalculatedColumns table
		/// </summary>
		/// <param name="tableFields">Data columns fields</param>
		/// <param name="table">A reference for the table that is suppose to be investigated for mapping</param>
		private void OtdrCalculatedColumns(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
		{
			// Maps the calculated event-table columns. Every recognized column gets an empty
			// target. This filler also changes the table it receives, as described at the next
			// step.
			Dictionary<string, string> columnMapping = new Dictionary<string, string>();
			tableFields.Add(table.TableName, columnMapping);
			
			// Adds an int "Wavelength" column to the incoming table itself.
			// DataColumnCollection.Add throws DuplicateNameException if the table already has a
			// column of that name, so the table must arrive without one. Because the add happens
			// first, the Wavelength check at the end of this method always succeeds.
			table.Columns.Add("Wavelength", typeof(int));
			if (table.Columns.Contains("AverageAttenuation"))
			{
				columnMapping.Add("AverageAttenuation", string.Empty);
			}

			if (table.Columns.Contains("AverageConnectorLoss"))
			{
				columnMapping.Add("AverageConnectorLoss", string.Empty);
			}

			if (table.Columns.Contains("AverageSectionLoss"))
			{
				columnMapping.Add("AverageSectionLoss", string.Empty);
			}

			if (table.Columns.Contains("AverageSpliceLoss"))
			{
				columnMapping.Add("AverageSpliceLoss", string.Empty);
			}

			if (table.Columns.Contains("MaximumAttenuation"))
			{
				columnMapping.Add("MaximumAttenuation", string.Empty);
			}

			if (table.Columns.Contains("MaximumEventLoss"))
			{
				columnMapping.Add("MaximumEventLoss", string.Empty);
			}

			if (table.Columns.Contains("MaximumSectionLoss"))
			{
				columnMapping.Add("MaximumSectionLoss", string.Empty);
			}

			if (table.Columns.Contains("MinimumAttenuation"))
			{
				columnMapping.Add("MinimumAttenuation", string.Empty);
			}

			if (table.Columns.Contains("Wavelength"))
			{
				// Always reached with the Wavelength column present, because of the column added
				// at the start. The mapping for this table therefore always contains a Wavelength
				// key.
				columnMapping.Add("Wavelength", string.Empty);
			}
		}

		/// <summary>
		/// Maps every known table of the data set to its datasource fields
		/// </summary>
		/// <param name="ds">The data set holding the report tables</param>
		/// <returns>The column mapping of each table found</returns>
		public Dictionary<string, Dictionary<string, string>> MapFields(DataSet ds)
		{
			// A new outer dictionary is created on every call, so results from earlier calls are
			// never mixed in. An empty DataSet, or one holding none of the names below, yields an
			// empty dictionary. A null ds throws when ds.Tables is read.
			Dictionary<string, Dictionary<string, string>> tableFields = new Dictionary<string, Dictionary<string, string>>();

			// Each name is checked with Tables.Contains before indexing, because the
			// DataTableCollection indexer returns null for an absent name and the filler would
			// then fail on table.Columns. Tables with names not listed here get no mapping.
			if (ds.Tables.Contains("Identification"))
			{
				// Each known name is looked up once, and every filler files its result under that
				// table's TableName. The outer keys are therefore distinct, and Dictionary.Add
				// does not throw on a repeat within one call.
				GeneralInformation(tableFields, ds.Tables["Identification"]);
			}
			if (ds.Tables.Contains("CustomIdentifiers"))
			{
				CustomIdentifiers(tableFields, ds.Tables["CustomIdentifiers"]);
			}
			if (ds.Tables.Contains("OTDRSummary"))
			{
				Summary(tableFields, ds.Tables["OTDRSummary"]);
			}
			if (ds.Tables.Contains("OTDRLinkDetails"))
			{
				OtdrLinkDetails(tableFields, ds.Tables["OTDRLinkDetails"]);
			}
			if (ds.Tables.Contains("OTDRThresholds"))
			{
				Thresholds(tableFields, ds.Tables["OTDRThresholds"]);
			}
			if (ds.Tables.Contains("DynamicElementThresholds"))
			{
				DynamicElementThreshold(tableFields, ds.Tables["DynamicElementThresholds"]);
			}
			if (ds.Tables.Contains("OTDRBidirThresholds"))
			{
				OtdrBidirThresholds(tableFields, ds.Tables["OTDRBidirThresholds"]);
			}
			if (ds.Tables.Contains("OTDREventTable"))
			{
				EventTable(tableFields, ds.Tables["OTDREventTable"]);
			}
			if (ds.Tables.Contains("OTDRMacrobendTolerances"))
			{
				MacrobendTolerances(tableFields, ds.Tables["OTDRMacrobendTolerances"]);
			}
			if (ds.Tables.Contains("OTDRSettings"))
			{
				OtdrSettings(tableFields, ds.Tables["OTDRSettings"]);
			}
			if (ds.Tables.Contains("OTDRMacrobend"))
			{
				Macrobend(tableFields, ds.Tables["OTDRMacrobend"]);
			}
			if (ds.Tables.Contains("OtdrEventsSummary"))
			{
				EventsSummary(tableFields, ds.Tables["OtdrEventsSummary"]);
			}
			if (ds.Tables.Contains("OtdrEventTableCalculatedColumns"))
			{
				// This call also changes the DataSet, by adding a Wavelength column to that table.
				// A second MapFields call on the same DataSet would hit that column when the
				// filler tries to add it again.
				OtdrCalculatedColumns(tableFields, ds.Tables["OtdrEventTableCalculatedColumns"]);
			}
			if (ds.Tables.Contains("OTDRGraph"))
			{
				OtdrGraphColumns(tableFields, ds.Tables["OTDRGraph"]);
			}
			if (ds.Tables.Contains("OTDRGraphPerWavelength"))
			{
				OtdrGraphPerWavelengthColumns(tableFields, ds.Tables["OTDRGraphPerWavelength"]);
			}
			if (ds.Tables.Contains("OTDRElementsTable"))
			{
				OtdrElementsTable(tableFields, ds.Tables["OTDRElementsTable"]);
			}
			if (ds.Tables.Contains("OTDRMarkers"))
			{
				OtdrMarkersColumns(tableFields, ds.Tables["OTDRMarkers"]);
			}
			if (ds.Tables.Contains("OTDREventMatchingTolerances"))
			{
				OtdrEventMatchingTolerances(tableFields, ds.Tables["OTDREventMatchingTolerances"]);
			}
			if (ds.Tables.Contains("OTDRSpanDetails"))
			{
				SpanDetails(tableFields, ds.Tables["OTDRSpanDetails"]);
			}
			if (ds.Tables.Contains("OTDREventsStatistics"))
			{
				EventsStatistics(tableFields, ds.Tables["OTDREventsStatistics"]);
			}
			if (ds.Tables.Contains("OTDRDWDM"))
			{
				OtdrDwdm(tableFields, ds.Tables["OTDRDWDM"]);
			}
			if (ds.Tables.Contains("OTDRLinkThresholds"))
			{
				OtdrLinkThresholds(tableFields, ds.Tables["OTDRLinkThresholds"]);
			}
			if (ds.Tables.Contains("OTDRDiagnostics"))
			{
				DiagnosticInfo(tableFields, ds.Tables["OTDRDiagnostics"]);
			}
			if (ds.Tables.Contains("OTDRPowerTable"))
			{
				OtdrPowerTable(tableFields, ds.Tables["OTDRPowerTable"]);
			}
			if (ds.Tables.Contains("OTDRPowerThresholds"))
			{
				OtdrPowerThresholds(tableFields, ds.Tables["OTDRPowerThresholds"]);
			}

			// The returned dictionary holds one inner mapping per recognized table found in ds.
			// Each inner mapping is keyed by column name, and its values are target texts or empty
			// strings.
			return tableFields;
		}

		/// <summary>
		/// Automatically fills the power thresholds table
		/// </summary>
		/// <param name="tableFields">Data columns fields</param>
		/// <param name="table">A reference for the table that is suppose to be investigated for mapping</param>
		private static void OtdrPowerThresholds(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
		{
			// Maps the power thresholds table. MaxPower and MaxPowerApply share the
			// Resources.MaximumPower label, and MinPower and MinPowerApply share
			// Resources.MinimumPower. The dictionary is filed in tableFields only after all
			// columns have been checked.
			Dictionary<string, string> columnMapping = new Dictionary<string, string>();

			if (table.Columns.Contains("Wavelength"))
			{
				columnMapping.Add("Wavelength", string.Empty);
			}
			if (table.Columns.Contains("MaxPower"))
			{
				columnMapping.Add("MaxPower", Resources.MaximumPower);
			}
			if (table.Columns.Contains("MaxPowerApply"))
			{
				columnMapping.Add("MaxPowerApply", Resources.MaximumPower);
			}
			if (table.Columns.Contains("MinPower"))
			{
				columnMapping.Add("MinPower", Resources.MinimumPower);
			}
			if (table.Columns.Contains("MinPowerApply"))
			{
				columnMapping.Add("MinPowerApply", Resources.MinimumPower);
			}
			tableFields.Add(table.TableName, columnMapping);
		}

		/// <summary>
		/// Automatically fills the power table
		/// </summary>
		/// <param name="tableFields">Data columns fields</param>
		/// <param name="table">A reference for the table that is suppose to be investigated for mapping</param>
		private static void OtdrPowerTable(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
		{
			// Maps the power table and files the dictionary at the end. The two power targets hold
			// a "{0}" composite-format placeholder that is left unfilled here.
			Dictionary<string, string> columnMapping = new Dictionary<string, string>();

			if (table.Columns.Contains("Power"))
			{
				// Worked example: with a Power text P and a wavelength unit U, the target is "P
				// {0} U", with spaces on both sides of the placeholder.
				columnMapping.Add("Power", Resources.Power + " {0} " + OtdrOlmConstants.WavelengthUnit);
			}
			if (table.Columns.Contains("PowerPassFail"))
			{
				// Unlike the Power target, this one has no space before "{0}". With unit U the
				// text is "VerdictPower{0} U".
				columnMapping.Add("PowerPassFail", "VerdictPower{0} " + OtdrOlmConstants.WavelengthUnit);
			}
			if (table.Columns.Contains("Wavelength"))
			{
				columnMapping.Add("Wavelength", string.Empty);
			}
			if (table.Columns.Contains("WavelengthWithPowerStandards"))
			{
				columnMapping.Add("WavelengthWithPowerStandards", string.Empty);
			}
			tableFields.Add(table.TableName, columnMapping);
		}

		/// <summary>
		/// Automatically fills the diagnostics table
		/// </summary>
		/// <param name="tableFields">Data columns fields</param>
		/// <param name="table">A reference for the table that is suppose to be investigated for mapping</param>
		private static void DiagnosticInfo(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
		{
			// Maps the diagnostics table. Only its Diagnostics column is recognized, and it has no
			// source field.
			Dictionary<string, string> columnMapping = new Dictionary<string, string>();
			tableFields.Add(table.TableName, columnMapping);

			if (table.Columns.Contains("Diagnostics"))
			{
				columnMapping.Add("Diagnostics", string.Empty);
			}
		}

		/// <summary>
		/// Automatically fills the graph per wavelength table
		/// </summary>
		/// <param name="tableFields">Data columns fields</param>
		/// <param name="table">A reference for the table that is suppose to be investigated for mapping</param>
		private void OtdrGraphPerWavelengthColumns(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
		{
			// Maps the per-wavelength graph table. Every recognized column maps to an empty
			// string. Note that OtdrGraphColumns maps the same graph column names to themselves.
			Dictionary<string, string> columnMapping = new Dictionary<string, string>();
			tableFields.Add(table.TableName, columnMapping);

			if (table.Columns.Contains("Wavelength"))
			{
				columnMapping.Add("Wavelength", string.Empty);
			}
			if (table.Columns.Contains("GraphFromApplication"))
			{
				columnMapping.Add("GraphFromApplication", string.Empty);
			}
			if (table.Columns.Contains("GraphFull"))
			{
				columnMapping.Add("GraphFull", string.Empty);
			}
			if (table.Columns.Contains("GraphWithYSpacing"))
			{
				columnMapping.Add("GraphWithYSpacing", string.Empty);
			}
		}

		/// <summary>
		/// Automatically fills the elements table
		/// </summary>
		/// <param name="tableFields">Data columns fields</param>
		/// <param name="table">A reference for the table that is suppose to be investigated for mapping</param>
		private void OtdrElementsTable(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
		{
			// Maps the elements table. All nineteen recognized columns map to an empty string, so
			// the mapping lists only which of them exist.
			Dictionary<string, string> columnMapping = new Dictionary<string, string>();
			tableFields.Add(table.TableName, columnMapping);

			if (table.Columns.Contains("Wavelength"))
			{
				columnMapping.Add("Wavelength", string.Empty);
			}
			if (table.Columns.Contains("ElementLoss"))
			{
				columnMapping.Add("ElementLoss", string.Empty);
			}
			if (table.Columns.Contains("ElementLossPassFailStatus"))
			{
				columnMapping.Add("ElementLossPassFailStatus", string.Empty);
			}
			if (table.Columns.Contains("ElementModifiedByUser"))
			{
				columnMapping.Add("ElementModifiedByUser", string.Empty);
			}
			if (table.Columns.Contains("ElementOrSection"))
			{
				columnMapping.Add("ElementOrSection", string.Empty);
			}
			if (table.Columns.Contains("ElementOrSectionNumber"))
			{
				columnMapping.Add("ElementOrSectionNumber", string.Empty);
			}
			if (table.Columns.Contains("ElementPassFailStatus"))
			{
				columnMapping.Add("ElementPassFailStatus", string.Empty);
			}
			if (table.Columns.Contains("ElementReflectancePassFailStatus"))
			{
				columnMapping.Add("ElementReflectancePassFailStatus", string.Empty);
			}
			if (table.Columns.Contains("Direction"))
			{
				columnMapping.Add("Direction", string.Empty);
			}
			if (table.Columns.Contains("ElementComment"))
			{
				columnMapping.Add("ElementComment", string.Empty);
			}
			if (table.Columns.Contains("Diagnostic"))
			{
				columnMapping.Add("Diagnostic", string.Empty);
			}
			if (table.Columns.Contains("ElementReflectance"))
			{
				columnMapping.Add("ElementReflectance", string.Empty);
			}
			if (table.Columns.Contains("SectionAttenuation"))
			{
				columnMapping.Add("SectionAttenuation", string.Empty);
			}
			if (table.Columns.Contains("SectionLoss"))
			{
				columnMapping.Add("SectionLoss", string.Empty);
			}
			if (table.Columns.Contains("SpanStatus"))
			{
				columnMapping.Add("SpanStatus", string.Empty);
			}
			if (table.Columns.Contains("SectionAttenuationPassFailStatus"))
			{
				columnMapping.Add("SectionAttenuationPassFailStatus", string.Empty);
			}
			if (table.Columns.Contains("Type"))
			{
				columnMapping.Add("Type", string.Empty);
			}
			if (table.Columns.Contains("Position"))
			{
				columnMapping.Add("Position", string.Empty);
			}
			if (table.Columns.Contains("ElementNumber"))
			{
				columnMapping.Add("ElementNumber", string.Empty);
			}
		}

		/// <summary>
		/// Automatically fills the link thresholds table
		/// </summary>
		/// <param name="tableFields">Data columns fields</param>
		/// <param name="table">A reference for the table that is suppose to be investigated for mapping</param>
		private void OtdrLinkThresholds(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
		{
			// Maps the link thresholds table. The value and Apply columns of each kind share one
			// resource label: MaxLinkLoss, MinLinkLength and MaxLinkOrl. Wavelength is the only
			// entry with an empty target.
			Dictionary<string, string> columnMapping = new Dictionary<string, string>();
			tableFields.Add(table.TableName, columnMapping);

			if (table.Columns.Contains("MaxLinkLoss"))
			{
				columnMapping.Add("MaxLinkLoss", Resources.MaxLinkLoss);
			}
			if (table.Columns.Contains("MaxLinkLossApply"))
			{
				columnMapping.Add("MaxLinkLossApply", Resources.MaxLinkLoss);
			}
			if (table.Columns.Contains("MinLinkLength"))
			{
				columnMapping.Add("MinLinkLength", Resources.MinLinkLength);
			}
			if (table.Columns.Contains("MinLinkLengthApply"))
			{
				columnMapping.Add("MinLinkLengthApply", Resources.MinLinkLength);
			}
			if (table.Columns.Contains("Wavelength"))
			{
				columnMapping.Add("Wavelength", string.Empty);
			}
			if (table.Columns.Contains("MaxLinkORL"))
			{
				columnMapping.Add("MaxLinkORL", Resources.MaxLinkOrl);
			}
			if (table.Columns.Contains("MaxLinkORLApply"))
			{
				columnMapping.Add("MaxLinkORLApply", Resources.MaxLinkOrl);
			}
		}

		/// <summary>
		/// Automatically fills the link details table
		/// </summary>
		/// <param name="tableFields">Data columns fields</param>
		/// <param name="table">A reference for the table that is suppose to be investigated for mapping</param>
		private void OtdrLinkDetails(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
		{
			// Maps the link details table. The loss, ORL and their pass/fail columns all share the
			// two-part target res.Summary + ".Results", so the key alone tells them apart.
			Dictionary<string, string> columnMapping = new Dictionary<string, string>();
			tableFields.Add(table.TableName, columnMapping);

			if (table.Columns.Contains("LinkLoss"))
			{
				// This target has only two segments, and it uses the literal "Results" rather than
				// the res.Results text used in Summary.
				columnMapping.Add("LinkLoss", res.Summary + ".Results");
			}
			if (table.Columns.Contains("LinkORL"))
			{
				columnMapping.Add("LinkORL", res.Summary + ".Results");
			}
			if (table.Columns.Contains("LinkLossPassFailStatus"))
			{
				columnMapping.Add("LinkLossPassFailStatus", res.Summary + ".Results");
			}
			if (table.Columns.Contains("LinkORLPassFailStatus"))
			{
				columnMapping.Add("LinkORLPassFailStatus", res.Summary + ".Results");
			}
			if (table.Columns.Contains("Wavelength"))
			{
				columnMapping.Add("Wavelength", string.Empty);
			}
			if (table.Columns.Contains("UniqueID"))
			{
				columnMapping.Add("UniqueID", string.Empty);
			}
		}

		/// <summary>
		/// Automatically fills the DWDM table
		/// </summary>
		/// <param name="tableFields">Data columns fields</param>
		/// <param name="dataTable">A reference for the table that is suppose to be investigated for mapping</param>
		private void OtdrDwdm(Dictionary<string, Dictionary<string, string>> tableFields, DataTable dataTable)
		{
			// Maps the DWDM table with two-part targets. Undirected columns use the res.Summary
			// text, and directional ones use the literal "Trace A To B Summary" or "Trace B To A
			// Summary" prefix. This parameter is named dataTable rather than table.
			string summary = res.Summary;
			Dictionary<string, string> columnMapping = new Dictionary<string, string>();
			tableFields.Add(dataTable.TableName, columnMapping);

			if (dataTable.Columns.Contains("ChannelName"))
			{
				// Worked example: with summary text S, ChannelName maps to "S.ChannelName", and
				// ChannelNameAtoB below maps to "Trace A To B Summary.ChannelName".
				columnMapping.Add("ChannelName", summary + ".ChannelName");
			}
			if (dataTable.Columns.Contains("Frequency"))
			{
				columnMapping.Add("Frequency", summary + ".Frequency");
			}
			if (dataTable.Columns.Contains("ITUChannel"))
			{
				columnMapping.Add("ITUChannel", summary + ".ITUChannel");
			}
			if (dataTable.Columns.Contains("Wavelength"))
			{
				columnMapping.Add("Wavelength", summary + ".Wavelength");
			}
			if (dataTable.Columns.Contains("ChannelNameAtoB"))
			{
				columnMapping.Add("ChannelNameAtoB", "Trace A To B Summary.ChannelName");
			}
			if (dataTable.Columns.Contains("FrequencyAtoB"))
			{
				columnMapping.Add("FrequencyAtoB", "Trace A To B Summary.Frequency");
			}
			if (dataTable.Columns.Contains("ITUChannelAtoB"))
			{
				columnMapping.Add("ITUChannelAtoB", "Trace A To B Summary.ITUChannel");
			}
			if (dataTable.Columns.Contains("WavelengthAtoB"))
			{
				columnMapping.Add("WavelengthAtoB", "Trace A To B Summary.Wavelength");
			}
			if (dataTable.Columns.Contains("ChannelNameBtoA"))
			{
				columnMapping.Add("ChannelNameBtoA", "Trace B To A Summary.ChannelName");
			}
			if (dataTable.Columns.Contains("FrequencyBtoA"))
			{
				columnMapping.Add("FrequencyBtoA", "Trace B To A Summary.Frequency");
			}
			if (dataTable.Columns.Contains("ITUChannelBtoA"))
			{
				columnMapping.Add("ITUChannelBtoA", "Trace B To A Summary.ITUChannel");
			}
			if (dataTable.Columns.Contains("WavelengthBtoA"))
			{
				columnMapping.Add("WavelengthBtoA", "Trace B To A Summary.Wavelength");
			}
		}

		/// <summary>
		/// Automatically fills the event matching tolerances table
		/// </summary>
		/// <param name="tableFields">Data columns fields</param>
		/// <param name="dataTable">A reference for the table that is suppose to be investigated for mapping</param>
		private void OtdrEventMatchingTolerances(Dictionary<string, Dictionary<string, string>> tableFields, DataTable dataTable)
		{
			// Maps the event matching tolerances table. Pulse, PulseUnit and Tolerance each map to
			// an empty string when present.
			Dictionary<string, string> columnMapping = new Dictionary<string, string>();
			tableFields.Add(dataTable.TableName, columnMapping);

			if (dataTable.Columns.Contains("Pulse"))
			{
				columnMapping.Add("Pulse", string.Empty);
			}
			if (dataTable.Columns.Contains("PulseUnit"))
			{
				columnMapping.Add("PulseUnit", string.Empty);
			}
			if (dataTable.Columns.Contains("Tolerance"))
			{
				columnMapping.Add("Tolerance", string.Empty);
			}
		}

		/// <summary>
		/// Automatically fills the graph table
		/// </summary>
		/// <param name="tableFields">Data columns fields</param>
		/// <param name="dataTable">A reference for the table that is suppose to be investigated for mapping</param>
		private void OtdrGraphColumns(Dictionary<string, Dictionary<string, string>> tableFields, DataTable dataTable)
		{
			// Maps the graph table. Every recognized graph column, in each direction, maps to a
			// target equal to its own column name, except the two at the end.
			Dictionary<string, string> columnMapping = new Dictionary<string, string>();
			tableFields.Add(dataTable.TableName, columnMapping);

			if (dataTable.Columns.Contains("GraphFull"))
			{
				columnMapping.Add("GraphFull", "GraphFull");
			}
			if (dataTable.Columns.Contains("Direction"))
			{
				columnMapping.Add("Direction", "Direction");
			}
			if (dataTable.Columns.Contains("GraphFullAtoB"))
			{
				columnMapping.Add("GraphFullAtoB", "GraphFullAtoB");
			}
			if (dataTable.Columns.Contains("GraphFullBtoA"))
			{
				columnMapping.Add("GraphFullBtoA", "GraphFullBtoA");
			}
			if (dataTable.Columns.Contains("GraphFromApplication"))
			{
				columnMapping.Add("GraphFromApplication", "GraphFromApplication");
			}
			if (dataTable.Columns.Contains("GraphFromApplicationAtoB"))
			{
				columnMapping.Add("GraphFromApplicationAtoB", "GraphFromApplicationAtoB");
			}
			if (dataTable.Columns.Contains("GraphFromApplicationBtoA"))
			{
				columnMapping.Add("GraphFromApplicationBtoA", "GraphFromApplicationBtoA");
			}
			if (dataTable.Columns.Contains("GraphWithYSpacing"))
			{
				columnMapping.Add("GraphWithYSpacing", "GraphWithYSpacing");
			}
			if (dataTable.Columns.Contains("GraphSelectedEventFromFile"))
			{
				columnMapping.Add("GraphSelectedEventFromFile", "GraphSelectedEventFromFile");
			}
			if (dataTable.Columns.Contains("GraphSelectedEventFromFileAtoB"))
			{
				columnMapping.Add("GraphSelectedEventFromFileAtoB", "GraphSelectedEventFromFileAtoB");
			}
			if (dataTable.Columns.Contains("GraphSelectedEventFromFileBtoA"))
			{
				columnMapping.Add("GraphSelectedEventFromFileBtoA", "GraphSelectedEventFromFileBtoA");
			}
			if (dataTable.Columns.Contains("GraphZoomFromFile"))
			{
				columnMapping.Add("GraphZoomFromFile", "GraphZoomFromFile");
			}
			if (dataTable.Columns.Contains("GraphZoomFromFileAtoB"))
			{
				columnMapping.Add("GraphZoomFromFileAtoB", "GraphZoomFromFileAtoB");
			}
			if (dataTable.Columns.Contains("GraphZoomFromFileBtoA"))
			{
				columnMapping.Add("GraphZoomFromFileBtoA", "GraphZoomFromFileBtoA");
			}
			if (dataTable.Columns.Contains("LinearViewFromApplication"))
			{
				// These two graph columns have no source field. They map to an empty string
				// instead of to their own names.
				columnMapping.Add("LinearViewFromApplication", string.Empty);
			}
			if (dataTable.Columns.Contains("GraphWithYSpacingForOTDRX"))
			{
				columnMapping.Add("GraphWithYSpacingForOTDRX", string.Empty);
			}
		}

		/// <summary>
		/// Automatically fills the markers table
		/// </summary>
		/// <param name="tableFields">Data columns fields</param>
		/// <param name="dataTable">A reference for the table that is suppose to be investigated for mapping</param>
		private void OtdrMarkersColumns(Dictionary<string, Dictionary<string, string>> tableFields, DataTable dataTable)
		{
			// Maps the markers table. Undirected targets start with the res.Markers text, and
			// directional ones start with "Trace A To B Markers Summary" or "Trace B To A Markers
			// Summary". The second segment is either the markers-tab text or the
			// manual-measurement text.
			string markers = res.Markers;
			string markersTab = res.MarkersTabText;
			string manualMeasurement = res.Manual_Measurement;
			Dictionary<string, string> columnMapping = new Dictionary<string, string>();
			tableFields.Add(dataTable.TableName, columnMapping);

			if (dataTable.Columns.Contains("MarkerALoss"))
			{
				// With markers text M and tab text T, MarkerALoss maps to "M.T.A". MarkerAPosition
				// below gets the same target, so loss and position of one marker share a path.
				columnMapping.Add("MarkerALoss", markers + "." + markersTab + ".A");
			}
			if (dataTable.Columns.Contains("MarkerALossAtoB"))
			{
				columnMapping.Add("MarkerALossAtoB", "Trace A To B Markers Summary." + markersTab + ".A");
			}
			if (dataTable.Columns.Contains("MarkerALossBtoA"))
			{
				columnMapping.Add("MarkerALossBtoA", "Trace B To A Markers Summary." + markersTab + ".A");
			}
			if (dataTable.Columns.Contains("MarkerAPosition"))
			{
				columnMapping.Add("MarkerAPosition", markers + "." + markersTab + ".A");
			}
			if (dataTable.Columns.Contains("MarkerAPositionAtoB"))
			{
				columnMapping.Add("MarkerAPositionAtoB", "Trace A To B Markers Summary." + markersTab + ".A");
			}
			if (dataTable.Columns.Contains("MarkerAPositionBtoA"))
			{
				columnMapping.Add("MarkerAPositionBtoA", "Trace B To A Markers Summary." + markersTab + ".A");
			}
			if (dataTable.Columns.Contains("MarkerBLoss"))
			{
				columnMapping.Add("MarkerBLoss", markers + "." + markersTab + ".B");
			}
			if (dataTable.Columns.Contains("MarkerBLossAtoB"))
			{
				columnMapping.Add("MarkerBLossAtoB", "Trace A To B Markers Summary." + markersTab + ".B");
			}
			if (dataTable.Columns.Contains("MarkerBLossBtoA"))
			{
				columnMapping.Add("MarkerBLossBtoA", "Trace B To A Markers Summary." + markersTab + ".B");
			}
			if (dataTable.Columns.Contains("MarkerBPosition"))
			{
				columnMapping.Add("MarkerBPosition", markers + "." + markersTab + ".B");
			}
			if (dataTable.Columns.Contains("MarkerBPositionAtoB"))
			{
				columnMapping.Add("MarkerBPositionAtoB", "Trace A To B Markers Summary." + markersTab + ".B");
			}
			if (dataTable.Columns.Contains("MarkerBPositionBtoA"))
			{
				columnMapping.Add("MarkerBPositionBtoA", "Trace B To A Markers Summary." + markersTab + ".B");
			}
			if (dataTable.Columns.Contains("SubMarkerALoss"))
			{
				// The sub-marker columns use the lowercase field names "a" and "b". This keeps
				// them apart from the uppercase "A" and "B" used by the main marker columns.
				columnMapping.Add("SubMarkerALoss", markers + "." + markersTab + ".a");
			}
			if (dataTable.Columns.Contains("SubMarkerALossAtoB"))
			{
				columnMapping.Add("SubMarkerALossAtoB", "Trace A To B Markers Summary." + markersTab + ".a");
			}
			if (dataTable.Columns.Contains("SubMarkerALossBtoA"))
			{
				columnMapping.Add("SubMarkerALossBtoA", "Trace B To A Markers Summary." + markersTab + ".a");
			}
			if (dataTable.Columns.Contains("SubMarkerAPosition"))
			{
				columnMapping.Add("SubMarkerAPosition", markers + "." + markersTab + ".a");
			}
			if (dataTable.Columns.Contains("SubMarkerAPositionAtoB"))
			{
				columnMapping.Add("SubMarkerAPositionAtoB", "Trace A To B Markers Summary." + markersTab + ".a");
			}
			if (dataTable.Columns.Contains("SubMarkerAPositionBtoA"))
			{
				columnMapping.Add("SubMarkerAPositionBtoA", "Trace B To A Markers Summary." + markersTab + ".a");
			}
			if (dataTable.Columns.Contains("SubMarkerBLoss"))
			{
				columnMapping.Add("SubMarkerBLoss", markers + "." + markersTab + ".b");
			}
			if (dataTable.Columns.Contains("SubMarkerBLossAtoB"))
			{
				columnMapping.Add("SubMarkerBLossAtoB", "Trace A To B Markers Summary." + markersTab + ".b");
			}
			if (dataTable.Columns.Contains("SubMarkerBLossBtoA"))
			{
				columnMapping.Add("SubMarkerBLossBtoA", "Trace B To A Markers Summary." + markersTab + ".b");
			}
			if (dataTable.Columns.Contains("SubMarkerBPosition"))
			{
				columnMapping.Add("SubMarkerBPosition", markers + "." + markersTab + ".b");
			}
			if (dataTable.Columns.Contains("SubMarkerBPositionAtoB"))
			{
				columnMapping.Add("SubMarkerBPositionAtoB", "Trace A To B Markers Summary." + markersTab + ".b");
			}
			if (dataTable.Columns.Contains("SubMarkerBPositionBtoA"))
			{
				columnMapping.Add("SubMarkerBPositionBtoA", "Trace B To A Markers Summary." + markersTab + ".b");
			}
			if (dataTable.Columns.Contains("DeltaBALoss"))
			{
				// The difference columns, for both loss and position, map to the field "B-A" under
				// the markers tab.
				columnMapping.Add("DeltaBALoss", markers + "." + markersTab + ".B-A");
			}
			if (dataTable.Columns.Contains("DeltaBALossAtoB"))
			{
				columnMapping.Add("DeltaBALossAtoB", "Trace A To B Markers Summary." + markersTab + ".B-A");
			}
			if (dataTable.Columns.Contains("DeltaBALossBtoA"))
			{
				columnMapping.Add("DeltaBALossBtoA", "Trace B To A Markers Summary." + markersTab + ".B-A");
			}
			if (dataTable.Columns.Contains("DeltaBAPosition"))
			{
				columnMapping.Add("DeltaBAPosition", markers + "." + markersTab + ".B-A");
			}
			if (dataTable.Columns.Contains("DeltaBAPositionAtoB"))
			{
				columnMapping.Add("DeltaBAPositionAtoB", "Trace A To B Markers Summary." + markersTab + ".B-A");
			}
			if (dataTable.Columns.Contains("DeltaBAPositionBtoA"))
			{
				columnMapping.Add("DeltaBAPositionBtoA", "Trace B To A Markers Summary." + markersTab + ".B-A");
			}
			if (dataTable.Columns.Contains("ABLSAAttenuation"))
			{
				// The manual-measurement fields are literal texts used exactly as written, here
				// "A-B LSA attnuation". A change to either the key or the text on one side alone
				// would break the match.
				columnMapping.Add("ABLSAAttenuation", markers + "." + manualMeasurement + ".A-B LSA attnuation");
			}
			if (dataTable.Columns.Contains("ABLSAAttenuationAtoB"))
			{
				columnMapping.Add("ABLSAAttenuationAtoB", "Trace A To B Markers Summary." + manualMeasurement + ".A-B LSA attnuation");
			}
			if (dataTable.Columns.Contains("ABLSAAttenuationBtoA"))
			{
				columnMapping.Add("ABLSAAttenuationBtoA", "Trace B To A Markers Summary." + manualMeasurement + ".A-B LSA attnuation");
			}
			if (dataTable.Columns.Contains("ABLSALoss"))
			{
				columnMapping.Add("ABLSALoss", markers + "." + manualMeasurement + ".A-B LSA loss");
			}
			if (dataTable.Columns.Contains("ABLSALossAtoB"))
			{
				columnMapping.Add("ABLSALossAtoB", "Trace A To B Markers Summary." + manualMeasurement + ".A-B LSA loss");
			}
			if (dataTable.Columns.Contains("ABLSALossBtoA"))
			{
				columnMapping.Add("ABLSALossBtoA", "Trace B To A Markers Summary." + manualMeasurement + ".A-B LSA loss");
			}
			if (dataTable.Columns.Contains("ABORL"))
			{
				columnMapping.Add("ABORL", markers + "." + manualMeasurement + ".A-B ORL");
			}
			if (dataTable.Columns.Contains("ABORLAtoB"))
			{
				columnMapping.Add("ABORLAtoB", "Trace A To B Markers Summary." + manualMeasurement + ".A-B ORL");
			}
			if (dataTable.Columns.Contains("ABORLBtoA"))
			{
				columnMapping.Add("ABORLBtoA", "Trace B To A Markers Summary." + manualMeasurement + ".A-B ORL");
			}
			if (dataTable.Columns.Contains("FourPointsEventLoss"))
			{
				columnMapping.Add("FourPointsEventLoss", markers + "." + manualMeasurement + ".4-points event loss");
			}
			if (dataTable.Columns.Contains("FourPointsEventLossAtoB"))
			{
				columnMapping.Add("FourPointsEventLossAtoB", "Trace A To B Markers Summary." + manualMeasurement + ".4-points event loss");
			}
			if (dataTable.Columns.Contains("FourPointsEventLossBtoA"))
			{
				columnMapping.Add("FourPointsEventLossBtoA", "Trace B To A Markers Summary." + manualMeasurement + ".4-points event loss");
			}
			if (dataTable.Columns.Contains("ThreePointsMaxReflectance"))
			{
				// The key ThreePointsMaxReflectance maps to the field "3-points maximum distance".
				// The key and the field name are not the same.
				columnMapping.Add("ThreePointsMaxReflectance", markers + "." + manualMeasurement + ".3-points maximum distance");
			}
			if (dataTable.Columns.Contains("ThreePointsMaxReflectanceAtoB"))
			{
				columnMapping.Add("ThreePointsMaxReflectanceAtoB", "Trace A To B Markers Summary." + manualMeasurement + ".3-points maximum distance");
			}
			if (dataTable.Columns.Contains("ThreePointsMaxReflectanceBtoA"))
			{
				columnMapping.Add("ThreePointsMaxReflectanceBtoA", "Trace B To A Markers Summary." + manualMeasurement + ".3-points maximum distance");
			}
			if (dataTable.Columns.Contains("ThreePointsReflectance"))
			{
				columnMapping.Add("ThreePointsReflectance", markers + "." + manualMeasurement + ".3-points reflectance");
			}
			if (dataTable.Columns.Contains("ThreePointsReflectanceAtoB"))
			{
				columnMapping.Add("ThreePointsReflectanceAtoB", "Trace A To B Markers Summary." + manualMeasurement + ".3-points reflectance");
			}
			if (dataTable.Columns.Contains("ThreePointsReflectanceBtoA"))
			{
				columnMapping.Add("ThreePointsReflectanceBtoA", "Trace B To A Markers Summary." + manualMeasurement + ".3-points reflectance");
			}
			if (dataTable.Columns.Contains("TwoPointsSectionAttenuation"))
			{
				columnMapping.Add("TwoPointsSectionAttenuation", markers + "." + manualMeasurement + ".2-points section attnuation");
			}
			if (dataTable.Columns.Contains("TwoPointsSectionAttenuationAtoB"))
			{
				columnMapping.Add("TwoPointsSectionAttenuationAtoB", "Trace A To B Markers Summary." + manualMeasurement + ".2-points section attnuation");
			}
			if (dataTable.Columns.Contains("TwoPointsSectionAttenuationBtoA"))
			{
				columnMapping.Add("TwoPointsSectionAttenuationBtoA", "Trace B To A Markers Summary." + manualMeasurement + ".2-points section attnuation");
			}
		}

		/// <summary>
		/// Automatically fills the bidirectional thresholds sheet
		/// </summary>
		/// <param name="tableFields">Column mapping to fill</param>
		/// <param name="table">The bidirectional threshold data</param>
		private void OtdrBidirThresholds(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
		{
			// Maps the bidirectional thresholds table, with no directional variants. Splice and
			// connector columns use the Bidir resource labels. Attenuation, section length, span
			// loss and span length reuse the labels of the unidirectional table. Wavelength maps
			// to itself.
			Dictionary<string, string> columnMapping = new Dictionary<string, string>();
			tableFields.Add(table.TableName, columnMapping);

			if (table.Columns.Contains("Wavelength"))
			{
				columnMapping.Add("Wavelength", "Wavelength");
			}
			if (table.Columns.Contains("SpliceLossApply"))
			{
				// The Apply, Fail and Warning splice columns all share res.BidirSpliceLoss. This
				// keeps them separate from the res.UniDirSpliceLoss label that the same column
				// names get in Thresholds.
				columnMapping.Add("SpliceLossApply", res.BidirSpliceLoss);
			}
			if (table.Columns.Contains("SpliceLossFail"))
			{
				columnMapping.Add("SpliceLossFail", res.BidirSpliceLoss);
			}
			if (table.Columns.Contains("SpliceLossWarning"))
			{
				columnMapping.Add("SpliceLossWarning", res.BidirSpliceLoss);
			}
			if (table.Columns.Contains("ConnectorLossApply"))
			{
				columnMapping.Add("ConnectorLossApply", res.BidirConnectorLoss);
			}
			if (table.Columns.Contains("ConnectorLossFail"))
			{
				columnMapping.Add("ConnectorLossFail", res.BidirConnectorLoss);
			}
			if (table.Columns.Contains("ConnectorLossWarning"))
			{
				columnMapping.Add("ConnectorLossWarning", res.BidirConnectorLoss);
			}
			if (table.Columns.Contains("FiberSectionAttenuationApply"))
			{
				columnMapping.Add("FiberSectionAttenuationApply", res.FiberSectionAttenuation);
			}
			if (table.Columns.Contains("FiberSectionAttenuationFail"))
			{
				columnMapping.Add("FiberSectionAttenuationFail", res.FiberSectionAttenuation);
			}
			if (table.Columns.Contains("FiberSectionAttenuationWarning"))
			{
				columnMapping.Add("FiberSectionAttenuationWarning", res.FiberSectionAttenuation);
			}
			if (table.Columns.Contains("MinimumFiberSectionLengthFail"))
			{
				// As in Thresholds, minimum fiber section length appears only as a Fail column.
				// This table has no span ORL columns.
				columnMapping.Add("MinimumFiberSectionLengthFail", res.MinimumFiberSectionLength);
			}
			if (table.Columns.Contains("SpanLossApply"))
			{
				columnMapping.Add("SpanLossApply", res.SpanLoss);
			}
			if (table.Columns.Contains("SpanLossFail"))
			{
				columnMapping.Add("SpanLossFail", res.SpanLoss);
			}
			if (table.Columns.Contains("SpanLossWarning"))
			{
				columnMapping.Add("SpanLossWarning", res.SpanLoss);
			}
			if (table.Columns.Contains("SpanLengthApply"))
			{
				columnMapping.Add("SpanLengthApply", res.SpanLength);
			}
			if (table.Columns.Contains("SpanLengthFail"))
			{
				columnMapping.Add("SpanLengthFail", res.SpanLength);
			}
			if (table.Columns.Contains("SpanLengthWarning"))
			{
				columnMapping.Add("SpanLengthWarning", res.SpanLength);
			}
		}

	#endregion
	}
}
