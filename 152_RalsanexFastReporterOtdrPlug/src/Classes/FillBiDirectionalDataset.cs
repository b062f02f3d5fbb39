/*
 * Builds the report DataSet rows for one bidirectional OTDR measurement. It fills a trace summary
 * row, event and section rows for the averaged trace and for each direction (A to B, B to A),
 * marker rows, threshold tables and a shared fiber characterisation row.
 * FillBiDirReportInformation is the entry point: it settles the span start/end inclusion flags,
 * then for a BidirectionalTrace reader calls BuildBiDirTraceInfo, the A to B builder and the B to
 * A builder, in that order. Every builder adds rows only for table names found in tableList, and
 * keys them with the text "BDR" plus bidirId so CalculateCumulative can select them back. The
 * instance carries state between these calls: the running cumulative loss, the span start and end
 * indexes found by the event builder and read by the section builder, and the inclusion flags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrPlug.Classes.ReportsClasses;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.UI;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using EventTypeName = Ralsanex.FastReporter.OtdrPlug.OtdrEnums.EventTypeName;
using PhysicalEventStatus = Ralsanex.Otdr.Measurement.PhysicalEventStatus;

namespace Ralsanex.FastReporter.OtdrPlug.Classes {
	#region FillBiDirectionalDataset Class Implementation Details

	/// <summary>
	/// Each instance keeps per-measurement working state in its fields, which the builders below
	/// overwrite and read back during one FillBiDirReportInformation call, so one instance should
	/// fill one measurement at a time.
	/// </summary>
	internal class FillBiDirectionalDataset {
		/// <summary>
		/// Running total written by CalculateCumulativeValue;
		/// BuildBiDirOtdrSingleTraceEventSectionTable sets it back to zero before each direction,
		/// and CalculateCumulative keeps adding to whatever it currently holds.
		/// </summary>
		private double cumulativeValue;
		/// <summary>
		/// Collects, through AddWavelengthToMatchId, which wavelengths have already been given a
		/// match id; created once per instance, so it accumulates across calls.
		/// </summary>
		private FillMatchInfo fillMatchInfo;
		/// <summary>
		/// Index of the last event row whose span type contains "SpanStart", or -1 while none has
		/// been seen; reset per direction and later read by the section builder to limit
		/// attenuation statuses.
		/// </summary>
		private int spanStartEvent;
		/// <summary>
		/// Index of the event row whose span type contains "SpanEnd"; stays 0 when there is none,
		/// which leaves every section outside the "i &lt; spanEndEvent" window in the section
		/// builder.
		/// </summary>
		private int spanEndEvent;
		/// <summary>
		/// Becomes true once the SpanEnd row has been processed, after that row's own statuses are
		/// written, so only rows after it get no threshold status.
		/// </summary>
		private bool flagSpanEndEvent;
		/// <summary>
		/// Created lazily by FillBiDirReportInformation; other methods read its precision values,
		/// so they depend on that entry point having run first.
		/// </summary>
		private OtdrProperties otdrProperties;
		private FillOtdrBidirCommonTables fillOtdrBidirCommonTables;
		/// <summary>
		/// Together with includeSpanEndValue, decides whether events marked as span start or span
		/// end get a pass/fail status; when excluded, their status cells end up as 3.
		/// </summary>
		private bool includeSpanStartValue;
		private bool includeSpanEndValue;
		/// <summary>
		/// Set to "*" when a row is flagged as added or modified while visual cues are on, and
		/// cleared when cues are off.
		/// </summary>
		private string showStar = string.Empty;

		public FillBiDirectionalDataset() {
			fillMatchInfo = new FillMatchInfo();
		}

		#region Methods
		
		/// <summary>
		/// This function Fills in the BDR Report Data Base 
		/// </summary>
		/// <param name="ds"></param>
		/// <param name="measurement"></param>
		/// <param name="bidirId"></param>
		/// <param name="measurementId"></param>
	    /// <param name="tableList"></param>
        public void FillBiDirReportInformation(DataSet ds, IMeasurement measurement, int bidirId,
            int measurementId,List<string> tableList) {
            // Created on first use and kept in the field, so later calls on the same instance
            // reuse the same properties object.
            if (otdrProperties == null) otdrProperties = Ralsanex.FastReporter.OtdrPlug.OtdrProperties.CreateInstance();
             
            includeSpanStartValue = otdrProperties.IncludeSpanStartValues;
            includeSpanEndValue = otdrProperties.IncludeSpanEndValues;

            // The out arguments replace the two flags just read from the properties with values
            // derived from the measurement; the two boolean arguments are passed as they stand.
            OtdrBaseFileProcessing.GetSpanStartEndValues(measurement, out includeSpanStartValue, out includeSpanEndValue, true, false);
                
            // Only a bidirectional reader fills the BDR tables; any other reader gets just the
            // fiber characterisation table below. The trace row comes first, then A to B, then B
            // to A.
            if (measurement.MeasurementReaderObject is BidirectionalTrace) {
				BuildBiDirTraceInfo(ds, measurement, bidirId, measurementId,tableList);
				BuildBiDirInfoForAtoB(ds, measurement, bidirId, tableList);
				BuildBiDirInfoForBtoA(ds, measurement, bidirId,tableList);
			}

            // Runs for every measurement whatever its reader type, so several measurements written
            // into one DataSet merge into the same single row.
            if ( tableList.Contains("FiberCharacterisationInformation"))
                FillFiberCharacterisationInformationTable(ds, measurement);
		}

		/// <summary>
		/// This is to Build the BiDirEvent Data Table. The values are filled in one after the other
		/// in the row. This is a new report column and has to been Filled.
		/// It changes the database is a different manner.
		/// </summary>
		/// <param name="ds"></param>
		/// <param name="measurement"></param>
		private void BuildBiDirEventTable(DataSet ds, IMeasurement measurement, string traceDirection, int bidirId) {
			// Adds one BidirEvent row per row of the given result table, in table order;
			// EventNumber is the 1-based position, so the third row gets 3.
			for ( int i = 0 ; i < measurement.MeasurementResultData[traceDirection].Rows.Count ; i++ ) {
				// False only when the row is a span start that should be excluded or a span end
				// that should be excluded. Example: span type "SpanStart" with
				// includeSpanStartValue false gives false, and every status on this row becomes 3.
				bool shouldSpanStartEndValue = ( !measurement.MeasurementResultData[traceDirection].Rows[i][Otdr.Properties.Resource.Span_Type].ToString().Contains("SpanStart") || includeSpanStartValue ) &&
					( !measurement.MeasurementResultData[traceDirection].Rows[i][Otdr.Properties.Resource.Span_Type].ToString().Contains("SpanEnd") || includeSpanEndValue );

                // The key is the text "BDR" plus the id, e.g. bidirId 4 gives "BDR4";
                // CalculateCumulative filters on exactly this string.
                DataRow row = ds.Tables["BidirEvent"].NewRow();
				row["BIDIRTraceID"] = "BDR" + bidirId;
				row["EventID"] = measurement.MeasurementResultData[traceDirection].Rows[i]["Event ID"].ToString();
				//Ticket#13791
				EventTypeName eventType = (EventTypeName)measurement.MeasurementResultData[traceDirection].Rows[i]["Event Type"];
				// The per-direction event types fall back to the averaged event type when the
				// table lacks the Type_A_B or Type_B_A column; they pick the connector or splice
				// threshold for LossAToB and LossBToA.
				EventTypeName eventTypeAB = measurement.MeasurementResultData[traceDirection].Rows[i].Table.Columns.Contains("Type_A_B") ? (EventTypeName)measurement.MeasurementResultData[traceDirection].Rows[i]["Type_A_B"] : eventType;
				EventTypeName eventTypeBA = measurement.MeasurementResultData[traceDirection].Rows[i].Table.Columns.Contains("Type_B_A") ? (EventTypeName)measurement.MeasurementResultData[traceDirection].Rows[i]["Type_B_A"] : eventType; //Ticket#17658 -- solution#Add New Event Unexpectedly Disappear on Coupler Bi-Directional Distance.
				row["Type"] = ReportDataBaseBuilder.GetEventNameString(eventType);
				row["EventNumber"] = i + 1;
				row["Location"] = measurement.MeasurementResultData[traceDirection].Rows[i][Otdr.Properties.Resource.Position].ToString();

				// The cast unboxes the cell, so it must hold a double; NaN leaves AvgLoss as
				// DBNull and sets no LossStatus.
				if (!double.IsNaN((double)measurement.MeasurementResultData[traceDirection].Rows[i]["Avg. Loss"])) {
					row["AvgLoss"] = measurement.MeasurementResultData[traceDirection].Rows[i]["Avg. Loss"].ToString();
					// Passing isbdr true makes SetStatusLoss use the bidirectional connector or
					// splice loss thresholds of this column.
					ResultDataColumn resultDataColumn = (ResultDataColumn)measurement.MeasurementResultData[traceDirection].Columns["Avg. Loss"];						
					SetStatusLoss(row, measurement, i, resultDataColumn, "LossStatus", "Avg. Loss", traceDirection,eventType,true, shouldSpanStartEndValue);										
				}

				if (!double.IsNaN((double)measurement.MeasurementResultData[traceDirection].Rows[i][Otdr.Properties.Resource.Reflectance])) {
					row["Refl"] = measurement.MeasurementResultData[traceDirection].Rows[i][Otdr.Properties.Resource.Reflectance].ToString();
					ResultDataColumn resultDataColumn = (ResultDataColumn)measurement.MeasurementResultData[traceDirection].Columns[Otdr.Properties.Resource.Reflectance];					
					// With at least one threshold, ReflStatus is first set from the first
					// threshold's verdict through GetStatusInt; SetStatus below then writes it
					// again from the same first threshold with its own mapping, and that later
					// value is what stays in the row.
					if ( resultDataColumn != null && resultDataColumn.ThresholdItems != null && resultDataColumn.ThresholdItems.Count > 0 ) {
						int status =  ReportDataBaseBuilder.GetStatusInt(resultDataColumn.ThresholdItems[0].GetVerdict(Convert.ToDouble(measurement.MeasurementResultData[traceDirection].Rows[i][Otdr.Properties.Resource.Reflectance])).ToString()); //Ticket#13696
						SetStatusAfterCheckingEventType(row,status,"ReflStatus",eventType,shouldSpanStartEndValue);
					}
					SetStatus(row,measurement,i,resultDataColumn,"ReflStatus",Otdr.Properties.Resource.Reflectance,traceDirection,eventType, shouldSpanStartEndValue);
				}
				// The per-direction losses of the averaged row are judged against the Loss column
				// of that direction's own events table, with isbdr false, so the unidirectional
				// connector or splice thresholds apply.
				if(!double.IsNaN((double)measurement.MeasurementResultData[traceDirection].Rows[i]["LossAToB"])) {
					row["LossAToB"] = measurement.MeasurementResultData[traceDirection].Rows[i]["LossAToB"].ToString();
					ResultDataColumn resultDataColumn = (ResultDataColumn)measurement.MeasurementResultData["Trace A To B Measurement Events Table"].Columns["Loss"];
					SetStatusLoss(row,measurement,i,resultDataColumn,"LossAToBStatus","LossAToB",traceDirection,eventTypeAB,false, shouldSpanStartEndValue);
				}

				if (!double.IsNaN((double)measurement.MeasurementResultData[traceDirection].Rows[i]["LossBToA"])) {
					row["LossBToA"] = measurement.MeasurementResultData[traceDirection].Rows[i]["LossBToA"].ToString();
					ResultDataColumn resultDataColumn = (ResultDataColumn)measurement.MeasurementResultData["Trace B To A Measurement Events Table"].Columns["Loss"];
					SetStatusLoss(row,measurement,i,resultDataColumn,"LossBToAStatus","LossBToA",traceDirection,eventTypeBA,false, shouldSpanStartEndValue);
				}
                // Read once per row; when false, IsEventAdded and EventModified are written false
                // whatever the event's flags are.
                bool flagToShowVisualClue = ServiceRepository.ApplicationSetting.ShowVisualClue; // for ticket id:17325
				// Only rows whose Event_Object is a BidirectionalPhysicalEvent get EventModified
				// written; other rows get IsEventAdded false and leave EventModified as DBNull.
				if (measurement.MeasurementResultData[traceDirection].Rows[i]["Event_Object"] is BidirectionalPhysicalEvent) {
				    BidirectionalPhysicalEvent bidirectionalPhysicalEvent = measurement.MeasurementResultData[traceDirection].Rows[i]["Event_Object"] as BidirectionalPhysicalEvent;
					// The status is treated as a bit set: any one of the Manual, Changed or Added
					// bits counts. Example: a status with just the Added bit and cues on gives
					// IsEventAdded true.
					if ((((int)bidirectionalPhysicalEvent.Status & ((int)EventStatus.Manual)) == (int)EventStatus.Manual)
						|| (((int)bidirectionalPhysicalEvent.Status & (int)EventStatus.Changed)== (int)EventStatus.Changed)
						|| (((int)bidirectionalPhysicalEvent.Status & (int)EventStatus.Added)== (int)EventStatus.Added)) {
                        if (flagToShowVisualClue)
                        {
                            row["IsEventAdded"] = true;
                            showStar = "*";
                        }
                        else
                        {
                            row["IsEventAdded"] = false;
                            
                        }
					} else {
						row["IsEventAdded"] = false;
					}
                    if (flagToShowVisualClue)
                    {
                        // Taken from the event's Changed property, independent of the status bits
                        // checked above.
                        row["EventModified"] = bidirectionalPhysicalEvent.Changed;
                        if ((bool)(row["EventModified"])) showStar = "*";
                    }
                    else
                    {
                        row["EventModified"] = false;
                        showStar = string.Empty;
                    }
					
				} else {
					row["IsEventAdded"] = false;
				}
				// The comment column name is looked up through the resource manager, so the source
				// column name follows the loaded resources.
				row["Comment"] = measurement.MeasurementResultData[traceDirection].Rows[i][ServiceRepository.ResourceManager.GetString("Comments")].ToString();
				// Added only after all fields are set; a cast failure earlier in the loop leaves
				// this row out.
				ds.Tables["BidirEvent"].Rows.Add(row);
			}
		}

		/// <summary>
		/// This is to Build the BiDirSection Data Table. The values are filled in one after the other
		/// in the rows. This is a new report column and has to been Filled.
		/// It changes the database is a different manner.
		/// </summary>
		/// <param name="ds"></param>
		/// <param name="measurement"></param>
		private void BuildBiDirSectionTable(DataSet ds, IMeasurement measurement, string traceDirectionForSection, int bidirId) {
			// The loop runs over the count of averaged event rows, not section rows, and the last
			// index becomes a closing row. Example: 5 events give rows i = 0..3 with section data
			// and a fifth row whose EventID is 5.
			for ( int i = 0 ; i < measurement.MeasurementResultData["Bidirectional Measurement Events Table"].Rows.Count ; i++ ) {
				DataRow row = ds.Tables["BidirSection"].NewRow();
				row["BIDIRTraceID"] = "BDR" + bidirId;
				//The Last one is a End event which we want to skip.
				if(i != measurement.MeasurementResultData["Bidirectional Measurement Events Table"].Rows.Count-1) {
					// Values come from the section table at the same index, so that table needs at
					// least one row fewer than the events table.
					row["EventID"] = measurement.MeasurementResultData[traceDirectionForSection].Rows[i]["Event ID"].ToString();
					row["Type"] = "Section";
					row["AvgLength"] = measurement.MeasurementResultData[traceDirectionForSection].Rows[i][Otdr.Properties.Resource.Length].ToString();
					if(!double.IsNaN((double)measurement.MeasurementResultData[traceDirectionForSection].Rows[i]["Avg. Loss"]))
						row["AvgLoss"] = measurement.MeasurementResultData[traceDirectionForSection].Rows[i]["Avg. Loss"].ToString();
					// Infinite as well as NaN attenuation leaves AvgAtt as DBNull, which also
					// stops the length-based re-check below.
					if (!double.IsNaN((double)measurement.MeasurementResultData[traceDirectionForSection].Rows[i]["Avg.Att. Loss"]) && !double.IsInfinity((double)measurement.MeasurementResultData[traceDirectionForSection].Rows[i]["Avg.Att. Loss"]))
						row["AvgAtt"] = measurement.MeasurementResultData[traceDirectionForSection].Rows[i]["Avg.Att. Loss"].ToString();
					// The attenuation column may carry no thresholds; SetStatus and the checks
					// below handle a null column in different ways.
					ResultDataColumn resultDataColumn = (ResultDataColumn)measurement.MeasurementResultData[traceDirectionForSection].Columns["Avg.Att. Loss"];

					// SetStatus runs with ContinuousFiber and showPfStatus true, so its verdict is
					// never turned into 3.
					if (i < measurement.MeasurementResultData[traceDirectionForSection].Rows.Count)
						SetStatus(row, measurement, i, resultDataColumn, "AttenuationStatus", "Avg.Att. Loss", traceDirectionForSection,EventTypeName.ContinuousFiber, true);

					if (resultDataColumn != null )  {  
						if (resultDataColumn.ThresholdItems != null) {  
							// Re-judges the status on rounded attenuation, but only for sections
							// at least as long as the minimum section length; shorter sections
							// keep what SetStatus wrote.
							if (resultDataColumn.ThresholdItems.Count > 0 && row["AvgAtt"] != DBNull.Value)  {  
								double sectionLength = (double)measurement.MeasurementResultData[traceDirectionForSection].Rows[i][Otdr.Properties.Resource.Length];  
								double minSectionThreshhold = Convert.ToDouble(((Field)((ResultDataColumn)measurement.MeasurementResultData[traceDirectionForSection].Columns[Otdr.Properties.Resource.Length]).ThresholdItems[Otdr.Properties.Resource.MinimumFiberSectionLength].FailValue).DisplayValue); //#16694
								if(sectionLength >= minSectionThreshhold) { //#16694   //#16745 solution
									double avgAtt = Convert.ToDouble(row["AvgAtt"]);  //#16694
									// Rounded to the configured attenuation precision before
									// judging. Example: precision 3 turns 0.34567 into 0.346, so
									// the verdict matches the printed value.
									avgAtt = Math.Round(avgAtt, otdrProperties.AttenuationPrecisionValue);  //#16694
									row["AttenuationStatus"] = ReportDataBaseBuilder.GetStatusInt(resultDataColumn.ThresholdItems[0].GetVerdict(avgAtt).ToString());  //#16694
								}  
							}  
						} else  
							row["AttenuationStatus"] = 2;  
					}  
					else  
						row["AttenuationStatus"] = 2;

					// Ticket#14255 --Incorrect LossAToB and LossBToA values are getting appeared in reports 
					if(!double.IsNaN((double)measurement.MeasurementResultData[traceDirectionForSection].Rows[i]["LossAToB"]))
						row["LossAToB"] = measurement.MeasurementResultData[traceDirectionForSection].Rows[i]["LossAToB"].ToString();
					// Both per-direction losses are copied independently; a NaN in one leaves just
					// that cell DBNull.
					if(!double.IsNaN((double)measurement.MeasurementResultData[traceDirectionForSection].Rows[i]["LossBToA"]))
						row["LossBToA"] = measurement.MeasurementResultData[traceDirectionForSection].Rows[i]["LossBToA"].ToString();
					row["Comment"] = measurement.MeasurementResultData[traceDirectionForSection].Rows[i][ServiceRepository.ResourceManager.GetString("Comments")].ToString();
				}
				else {
					// The closing row carries only its 1-based number as EventID; EventNumber is
					// then copied from EventID for every row.
					row["EventID"] = i + 1; //Ticket#13610
				}
				row["EventNumber"] = row["EventID"];
				ds.Tables["BidirSection"].Rows.Add(row);
 
			}
		}
 
		/// <summary>
		/// Writes 3 when the event is LaunchLevelReflective or the status is not to be shown,
		/// otherwise writes the given value unchanged.
		/// </summary>
		private void SetStatusAfterCheckingEventType(DataRow row, int value, string column, EventTypeName eventType, bool showPfStatus) {
			if(eventType == EventTypeName.LaunchLevelReflective || !showPfStatus) {
				row[column] = 3;
				return;
			}
			row[column] = value;
		}

		/// <summary>
		/// This function is called for each TraceA and TraceB to represent information
		/// in single trace report.
		/// </summary>
		/// <param name="ds"></param>
		/// <param name="measurement"></param>
		/// <param name="bidirId"></param>
		/// <param name="row"></param>
		private void BuildBiDirOtdrSingleTraceEventTable(DataSet ds, DataRow row, IMeasurement measurement, string traceDirection, int bidirId) {
			// Span tracking is reset per direction, since the A to B and B to A tables are built
			// one after the other on the same instance.
			spanStartEvent = -1;
			spanEndEvent = 0;
			flagSpanEndEvent = false;
			// Each event row goes into the AB or BA single-trace table chosen by the exact
			// direction text; the passed-in row is replaced by a new row for these two names.
			for(int i = 0 ; i < measurement.MeasurementResultData[traceDirection].Rows.Count ; i++ ) {

				if(traceDirection == "Trace A To B Measurement Events Table") {
					row = ds.Tables["OtdrSingleTraceEventAB"].NewRow();
					row["OtdrTraceABID"] = "BDR" + bidirId;
				}
				else if(traceDirection == "Trace B To A Measurement Events Table") {
					row = ds.Tables["OtdrSingleTraceEventBA"].NewRow();
					row["OTDRTraceBAID"] = "BDR" + bidirId;
				}
					
				bool shouldSpanStartEndValue = ( !measurement.MeasurementResultData[traceDirection].Rows[i][Otdr.Properties.Resource.Span_Type].ToString().Contains("SpanStart") || includeSpanStartValue ) &&
					( !measurement.MeasurementResultData[traceDirection].Rows[i][Otdr.Properties.Resource.Span_Type].ToString().Contains("SpanEnd") || includeSpanEndValue );

				// A later SpanStart row overwrites an earlier one, so the last span start in the
				// table wins.
				if ( measurement.MeasurementResultData[traceDirection].Rows[i][Otdr.Properties.Resource.Span_Type].ToString().Contains("SpanStart")) {
					spanStartEvent = i;
				}

				row["EventID"] = measurement.MeasurementResultData[traceDirection].Rows[i]["Event ID"].ToString();
				EventTypeName eventType = (EventTypeName)measurement.MeasurementResultData[traceDirection].Rows[i]["Event Type"];
				row["Type"] = ReportDataBaseBuilder.GetEventNameString(eventType);
				row["EventNumber"] = i + 1;
				row["Location"] = measurement.MeasurementResultData[traceDirection].Rows[i][Otdr.Properties.Resource.Position].ToString();

				if(!double.IsNaN((double)measurement.MeasurementResultData[traceDirection].Rows[i][Otdr.Properties.Resource.Loss])) {
					row["Loss"] = measurement.MeasurementResultData[traceDirection].Rows[i][Otdr.Properties.Resource.Loss].ToString();
					ResultDataColumn resultDataColumn = (ResultDataColumn)measurement.MeasurementResultData[traceDirection].Columns[Otdr.Properties.Resource.Loss];
					// Threshold statuses apply from the span start row through the SpanEnd row.
					// Example: rows 0 launch, 1 SpanStart, 2 splice, 3 SpanEnd, 4 end give status
					// 2 on row 0, verdicts on rows 1 to 3, and no status on row 4.
					if (spanStartEvent != -1) {
						if(resultDataColumn != null && i >= spanStartEvent && !flagSpanEndEvent) {
							ThresholdItem thresholdItem = null;
							// Reflective events are judged with the unidirectional connector loss
							// threshold, others with the unidirectional splice loss threshold;
							// each item is cloned before GetVerdict is called.
							if (OtdrBaseFileProcessing.IsReflectiveEvent(eventType)) {
								if (resultDataColumn.ThresholdItems[0] != null)
									thresholdItem = resultDataColumn.ThresholdItems[Otdr.Properties.Resource.UniDirConnectorLoss].Clone();
							}
							else if (resultDataColumn.ThresholdItems[1] != null)
								thresholdItem = resultDataColumn.ThresholdItems[Otdr.Properties.Resource.UniDirSpliceLoss].Clone();
							if ( thresholdItem != null ) {
								int status = ReportDataBaseBuilder.GetStatusInt(thresholdItem.GetVerdict(Convert.ToDouble(measurement.MeasurementResultData[traceDirection].Rows[i][Otdr.Properties.Resource.Loss])).ToString()); //Ticket#13696
								SetStatusAfterCheckingEventType(row,status,"LossStatus",eventType,shouldSpanStartEndValue);
							}
						}
					}
					else {
						// Rows before any span start get 2, or 3 for a launch-level reflective
						// event or a hidden span row.
						SetStatusAfterCheckingEventType(row, 2, "LossStatus", eventType, shouldSpanStartEndValue);
					}
					// A span start or end row that is excluded passes 2 here, but its
					// shouldSpanStartEndValue is false, so the cell ends up as 3.
					if ( ( measurement.MeasurementResultData[traceDirection].Rows[i][Otdr.Properties.Resource.Span_Type].ToString().Contains("SpanStart") && !includeSpanStartValue )
						|| ( measurement.MeasurementResultData[traceDirection].Rows[i][Otdr.Properties.Resource.Span_Type].ToString().Contains("SpanEnd") && !includeSpanEndValue ) ) {
						SetStatusAfterCheckingEventType(row, 2, "LossStatus", eventType, shouldSpanStartEndValue);
					}
				}

				if(!double.IsNaN((double)measurement.MeasurementResultData[traceDirection].Rows[i][Otdr.Properties.Resource.Reflectance])) {
					row["Refl"] = measurement.MeasurementResultData[traceDirection].Rows[i][Otdr.Properties.Resource.Reflectance].ToString();
					ResultDataColumn resultDataColumn = (ResultDataColumn)measurement.MeasurementResultData[traceDirection].Columns[Otdr.Properties.Resource.Reflectance];
					if (spanStartEvent != -1) {
						if (resultDataColumn != null && i >= spanStartEvent && !flagSpanEndEvent) {
							// Reflectance uses the first threshold item of its column, with the
							// same span window and fallbacks as the loss status above.
							if(resultDataColumn.ThresholdItems.Count > 0) {
								int status = ReportDataBaseBuilder.GetStatusInt(resultDataColumn.ThresholdItems[0].GetVerdict(Convert.ToDouble(measurement.MeasurementResultData[traceDirection].Rows[i][Otdr.Properties.Resource.Reflectance])).ToString()); //Ticket#13696
								SetStatusAfterCheckingEventType(row,status,"ReflStatus",eventType,shouldSpanStartEndValue);
							}
						}
					}
					else {
						SetStatusAfterCheckingEventType(row, 2, "ReflStatus", eventType, shouldSpanStartEndValue);
					}
					if ( ( measurement.MeasurementResultData[traceDirection].Rows[i][Otdr.Properties.Resource.Span_Type].ToString().Contains("SpanStart") && !includeSpanStartValue )
						|| ( measurement.MeasurementResultData[traceDirection].Rows[i][Otdr.Properties.Resource.Span_Type].ToString().Contains("SpanEnd") && !includeSpanEndValue ) ) {
						SetStatusAfterCheckingEventType(row, 2, "ReflStatus", eventType, shouldSpanStartEndValue);
					}
				}
				// The flag is set after this row's statuses, so the SpanEnd row itself is still
				// judged and only later rows are skipped.
				if ( measurement.MeasurementResultData[traceDirection].Rows[i][Otdr.Properties.Resource.Span_Type].ToString().Contains("SpanEnd")){
					flagSpanEndEvent = true;
					spanEndEvent = i ;
				}
				row["Comment"] = measurement.MeasurementResultData[traceDirection].Rows[i][ServiceRepository.ResourceManager.GetString("Comments")].ToString();
				
                #region Event IsAdded or Modified
                // Same marking as in the averaged event table, but for a PhysicalEvent;
                // EventModified is read through its Event base.
                bool flagToShowEventVisualClue = ServiceRepository.ApplicationSetting.ShowVisualClue;

                if (measurement.MeasurementResultData[traceDirection].Rows[i]["Event_Object"] is PhysicalEvent)
                {
                    PhysicalEvent physicalEvent = measurement.MeasurementResultData[traceDirection].Rows[i]["Event_Object"] as PhysicalEvent;
                    if ((((int)physicalEvent.Status & ((int)EventStatus.Manual)) == (int)EventStatus.Manual)
                    || (((int)physicalEvent.Status & (int)EventStatus.Changed) == (int)EventStatus.Changed)
                    || (((int)physicalEvent.Status & (int)EventStatus.Added) == (int)EventStatus.Added))
                    {
                        if (flagToShowEventVisualClue)
                        {
                            row["IsEventAdded"] = true;
                            showStar = "*";
                        }
                        else
                        {
                            row["IsEventAdded"] = false;
                        }
                    }
                    else
                    {
                        row["IsEventAdded"] = false;
                    }
                    if (flagToShowEventVisualClue)
                    {
                        row["EventModified"] = (physicalEvent as Event).Changed;
                        if ((bool)(row["EventModified"])) showStar = "*";
                    }
                    else
                    {
                        row["EventModified"] = false;
                        showStar = string.Empty;
                    }

                }
                else
                {
                    row["IsEventAdded"] = false;
                }

                #endregion
				
				// The row goes into the table that matches the one it was created from; the exact
				// direction texts must stay in step with both branches.
				if ( traceDirection == "Trace A To B Measurement Events Table" ) {
					ds.Tables["OtdrSingleTraceEventAB"].Rows.Add(row);
				}
				else if ( traceDirection == "Trace B To A Measurement Events Table" ) {
					ds.Tables["OtdrSingleTraceEventBA"].Rows.Add(row);
				}
			}
		}

		#region MatchId Operations
		/// <summary>
		/// Gives the BidirTrace row a match id when the measurement appears in MatchedMeasurements,
		/// unless a row with the same id and wavelength already exists. Example: two matched files
		/// with id "M1" at the same wavelength; the first row gets "M1", the second does not.
		/// </summary>
		private void MatchIdOperations(DataSet ds,IMeasurement measurement,int bidirId, DataRow row) { //#16488//#16209 solution no
			string matchId = GetMatchId(ds, measurement);
			// This runs before the row is added to BidirTrace, so IsRowPresent sees only earlier
			// rows and never the current one.
			if (!string.IsNullOrEmpty(matchId) && !IsRowPresent(ds.Tables["BidirTrace"],matchId,row["Wavelength"].ToString())) {//#16488
				row["MatchID"] = matchId;
				fillMatchInfo.AddWavelengthToMatchId(matchId, row["Wavelength"].ToString());//#16488
			}
		}

		/// <summary>
		/// Linear scan of the table; rows with a DBNull MatchID are skipped, and the wavelength is
		/// compared as text.
		/// </summary>
		private bool IsRowPresent(DataTable dataTable, string matchId, string waveLength) {
			bool isRowPresent = false;
			foreach ( DataRow dataRow in dataTable.Rows ) {
				if ( dataRow["MatchID"] != DBNull.Value && (string)dataRow["MatchID"] == matchId &&
					dataRow["Wavelength"].ToString() == waveLength ) {//#16488
					isRowPresent = true;
					break;
				}
			}
			return isRowPresent;
		}

		/// <summary>
		/// The first MatchedMeasurements row with the same measurement ID and file name and a
		/// non-null MatchID wins; an empty string means no match.
		/// </summary>
		private string GetMatchId(DataSet ds, IMeasurement measurement) {
			string matchId = string.Empty;
			foreach (DataRow dataRow in ds.Tables["MatchedMeasurements"].Rows) {
				string fileName = string.Empty;
				string matchedMeasurementId = string.Empty;
				// A DBNull file name or measurement ID is compared as an empty string.
				if (dataRow["FullFileName"] != DBNull.Value)
					fileName = (string)dataRow["FullFileName"];
				if (dataRow["MeasurementID"] != DBNull.Value)
					matchedMeasurementId = (string)dataRow["MeasurementID"];
				if ( measurement.MeasurementWindowInfo.MeasurementId.DisplayValue == ( matchedMeasurementId )
					&& measurement.TestFile.FileName == fileName && dataRow["MatchID"] != DBNull.Value ) {
					matchId = (string)dataRow["MatchID"];
					break;
				}
			}
			return matchId;
		}
		#endregion

		/// <summary>
		/// This row information is to be the Trace information for BiDirectional trace.
		/// Here we fill information for single trace and table one.
		/// </summary>
		/// <param name="ds"></param>
		/// <param name="measurement"></param>
		/// <param name="bidirId"></param>
		/// <param name="tableList"></param>
		private void BuildBiDirInfoForBtoA(DataSet ds, IMeasurement measurement, int bidirId, List<string> tableList) {
			// The same local is reused by the blocks below; the marker row may be handed to the
			// event builder, which replaces it for the two known direction names.
			DataRow row = null;
            
			// Identification and summary fields share one OtdrSingleTraceBA row, which is added
			// only after both have been filled.
			if (tableList.Contains("OtdrSingleTraceBA"))
			{
			    row = ds.Tables["OtdrSingleTraceBA"].NewRow();
			    BuildGeneralInformationBiDir(row, measurement, "Trace B To A Identification", bidirId);
			    BuildSummaryInformationBiDir(row, measurement, "Trace B To A Summary");
			    ds.Tables["OtdrSingleTraceBA"].Rows.Add(row);
			}
			//changes done for ticket # 11564
			if ( tableList.Contains("OTDR20EventGeneralInformation") )
				ReportDataBaseBuilder.GetGeneralInfoForRelianceReport(ds,measurement,"Trace B To A Identification", "B To A");
			if ( tableList.Contains("OtdrMarkerInfoBA"))
			{
			    row = ds.Tables["OtdrMarkerInfoBA"].NewRow();
                BuildBiDirMarkerInformation(ds, row, measurement, "Trace B To A Markers Summary", bidirId);
                ds.Tables["OtdrMarkerInfoBA"].Rows.Add(row);
			}
            
			if (tableList.Contains("OtdrSingleTraceEventBA"))
			{
				BuildBiDirOtdrSingleTraceEventSectionTable(ds,row,measurement,"Trace B To A Measurement Events Table",bidirId);
			}
			if ( tableList.Contains("OtdrSingleTraceThreshold")) {
				// When the test file holds a separate B to A measurement, its thresholds are used
				// with the plain id text; otherwise virtual thresholds are derived from the
				// bidirectional measurement. The cast throws if the found measurement is of
				// another type.
				OtdrMeasurement ralsanexOtdrMeasurement = (OtdrMeasurement)measurement.TestFile.Measurements.Find(delegate(IMeasurement measure) { return measure.Direction == MeasurementDirection.BA; });
				if (ralsanexOtdrMeasurement != null) {
					IMeasurement tempMeasurement = ralsanexOtdrMeasurement;
					FillOtdrBidirCommonTables.FillOtdrBidirThresholds(ds, tempMeasurement, bidirId.ToString(), MeasurementDirection.BA);
				}
				else
					FillOtdrBidirCommonTables.FillVirtualBidirThresholds(ds, measurement, MeasurementDirection.BA);
			}
		}

		/// <summary>
		/// This row information is to be the Trace information for BiDirectional trace.
		/// Here we fill information for single trace and table one.
		/// </summary>
		/// <param name="ds"></param>
		/// <param name="measurement"></param>
		/// <param name="bidirId"></param>
		/// <param name="tableList"></param>
		private void BuildBiDirInfoForAtoB(DataSet ds,IMeasurement measurement, int bidirId,List<string> tableList) {
            // Mirrors the B to A builder, using the A to B table names, group names and direction.
            DataRow row = null;
		 
			if (tableList.Contains("OtdrSingleTraceAB"))
			{
			    row = ds.Tables["OtdrSingleTraceAB"].NewRow();
			    BuildGeneralInformationBiDir(row, measurement, "Trace A To B Identification", bidirId);
			    BuildSummaryInformationBiDir(row, measurement, "Trace A To B Summary");
			    ds.Tables["OtdrSingleTraceAB"].Rows.Add(row);
			}

			//changes done for ticket # 11564
			if ( tableList.Contains("OTDR20EventGeneralInformation") )
				ReportDataBaseBuilder.GetGeneralInfoForRelianceReport(ds, measurement, "Trace A To B Identification",
					"A To B");
			if ( tableList.Contains("OtdrMarkerInfoAB"))
			{
                row = ds.Tables["OtdrMarkerInfoAB"].NewRow();
                BuildBiDirMarkerInformation(ds, row, measurement, "Trace A To B Markers Summary", bidirId);
                ds.Tables["OtdrMarkerInfoAB"].Rows.Add(row);
			}
			if (tableList.Contains("OtdrSingleTraceEventAB"))
			{
				BuildBiDirOtdrSingleTraceEventSectionTable(ds,row, measurement,"Trace A To B Measurement Events Table",bidirId);
			}
			if ( tableList.Contains("OtdrSingleTraceThreshold")) {
				// Looks for an A to B measurement in the same test file, with the same fallback to
				// virtual thresholds as the B to A builder.
				OtdrMeasurement ralsanexOtdrMeasurement = (OtdrMeasurement)measurement.TestFile.Measurements.Find(delegate(IMeasurement measure) { return measure.Direction == MeasurementDirection.AB; });
				if (ralsanexOtdrMeasurement != null) {
					IMeasurement tempMeasurement = ralsanexOtdrMeasurement;
					FillOtdrBidirCommonTables.FillOtdrBidirThresholds(ds, tempMeasurement, bidirId.ToString(), MeasurementDirection.AB);
				}
				else
					FillOtdrBidirCommonTables.FillVirtualBidirThresholds(ds, measurement, MeasurementDirection.AB);
			}
		}

		/// <summary>
		/// Fills the event and the section tables of the single trace report for one direction
		/// and calculates the cumulative loss of both.
		/// </summary>
		private void BuildBiDirOtdrSingleTraceEventSectionTable(DataSet ds, DataRow row, IMeasurement measurement, string traceDirection, int bidirId) {
			// Each direction's running cumulative loss starts from zero.
			cumulativeValue = 0;
			string eventTableName = string.Empty;
			string sectionTableName = string.Empty;
			// The event table must be built first: it sets spanStartEvent and spanEndEvent, which
			// the section table reads.
			BuildBiDirOtdrSingleTraceEventTable(ds, row, measurement, traceDirection, bidirId);
			// Turns "Trace A To B Measurement Events Table" into "Trace A To B Measurement
			// Sections Table", and the same for B to A.
			traceDirection = traceDirection.Replace("Events", "Sections");
			// The table names come back through the ref parameters; for an unknown direction they
			// stay empty and CalculateCumulative does nothing.
			BuildBiDirOtdrSingleTraceSectionTable(ds, ref row, measurement, traceDirection, bidirId, ref eventTableName, ref sectionTableName);
			CalculateCumulative(ds, eventTableName, sectionTableName, bidirId);
		}

		/// <summary>
		/// Fills the section rows of the single trace report for one direction.
		/// The names of the event and section tables used are returned.
		/// </summary>
		private void BuildBiDirOtdrSingleTraceSectionTable(DataSet ds, ref DataRow row, IMeasurement measurement, string traceDirection, int bidirId, ref string eventTableName, ref string sectionTableName) {
			// The "<=" bound adds one closing row after the sections. Example: 4 sections give i =
			// 0..4, five rows, the last with EventID 5 and no section data.
			for ( int i = 0 ; i <= measurement.MeasurementResultData[traceDirection].Rows.Count ; i++ ) {
				if ( traceDirection == "Trace A To B Measurement Sections Table" ) {
					row = ds.Tables["OtdrSingleTraceSectionEventAB"].NewRow();
					row["OtdrTraceABID"] = "BDR" + bidirId;
				}
				else if ( traceDirection == "Trace B To A Measurement Sections Table" ) {
					row = ds.Tables["OtdrSingleTraceSectionEventBA"].NewRow();
					row["OTDRTraceBAID"] = "BDR" + bidirId;
				}

				if ( i != measurement.MeasurementResultData[traceDirection].Rows.Count ) {
					DataRow sectionRow = measurement.MeasurementResultData[traceDirection].Rows[i];
					row["EventID"] = sectionRow["Event ID"].ToString();
					row["Type"] = "Section";
					row["SectionLength"] = sectionRow[Otdr.Properties.Resource.Length].ToString();
					if ( !double.IsNaN((double)sectionRow[Otdr.Properties.Resource.Loss]) )
						row["Loss"] = sectionRow[Otdr.Properties.Resource.Loss].ToString();
					if ( !double.IsNaN((double)sectionRow[Otdr.Properties.Resource.Attenuation]) )
						row["Attenuation"] = sectionRow[Otdr.Properties.Resource.Attenuation].ToString();
					ResultDataColumn resultDataColumn = (ResultDataColumn)measurement.MeasurementResultData[traceDirection].Columns[Otdr.Properties.Resource.Attenuation];
					// Sections are judged only when their index lies from spanStartEvent up to but
					// not including spanEndEvent. Example: span start 1 and span end 3 judge
					// sections 1 and 2.
					if ( resultDataColumn != null && i >= spanStartEvent && i < spanEndEvent ) {
						double sectionLength = (double)sectionRow[Otdr.Properties.Resource.Length];
						// Same minimum-length rule as the averaged section table: sections shorter
						// than this threshold's fail value get no status.
						double minSectionThreshhold = Convert.ToDouble(((Field)((ResultDataColumn)measurement.MeasurementResultData[traceDirection].Columns[Otdr.Properties.Resource.Length]).ThresholdItems[Otdr.Properties.Resource.MinimumFiberSectionLength].FailValue).DisplayValue);
						if ( sectionLength >= minSectionThreshhold && resultDataColumn.ThresholdItems.Count > 0
							&& sectionRow[Otdr.Properties.Resource.Attenuation] != DBNull.Value ) {
							// Attenuation is rounded to the configured precision before
							// GetVerdict, so the verdict matches the printed digits.
							double attenuation = Math.Round(Convert.ToDouble(sectionRow[Otdr.Properties.Resource.Attenuation]), otdrProperties.AttenuationPrecisionValue);
							int status = ReportDataBaseBuilder.GetStatusInt(resultDataColumn.ThresholdItems[0].GetVerdict(attenuation).ToString());
							// ContinuousFiber with showPfStatus true means the verdict is written
							// unchanged.
							SetStatusAfterCheckingEventType(row, status, "AttenuationStatus", EventTypeName.ContinuousFiber, true);
						}
					}
					row["Comment"] = sectionRow[ServiceRepository.ResourceManager.GetString("Comments")].ToString();
				}
				else {
					row["EventID"] = i + 1;
					// The closing row gets status 0 and its 1-based number as EventID.
					SetStatusAfterCheckingEventType(row, 0, "AttenuationStatus", EventTypeName.ContinuousFiber, true);
				}

				if ( traceDirection == "Trace A To B Measurement Sections Table" ) {
					ds.Tables["OtdrSingleTraceSectionEventAB"].Rows.Add(row);
					// Names are set on every iteration with the same values; only the last
					// assignment is returned through the ref parameters.
					eventTableName = "OtdrSingleTraceEventAB";
					sectionTableName = "OtdrSingleTraceSectionEventAB";
				}
				else if ( traceDirection == "Trace B To A Measurement Sections Table" ) {
					ds.Tables["OtdrSingleTraceSectionEventBA"].Rows.Add(row);
					eventTableName = "OtdrSingleTraceEventBA";
					sectionTableName = "OtdrSingleTraceSectionEventBA";
				}
			}
		}

		/// <summary>
		/// Sets the loss status using the connector or splice loss threshold of the event.
		/// </summary>
		private void SetStatusLoss(DataRow row, IMeasurement measurement, int i, ResultDataColumn resultDataColumn, string columnInDataSet, string column, string traceDirection, EventTypeName eventType, bool isbdr, bool showPfStatus) {
			// With no column, nothing is written at all, not even the 3 override at the end.
			if ( resultDataColumn == null )
				return;
			if ( resultDataColumn.ThresholdItems.Count > 0 ) {
				ThresholdItem thresholdItem = null;
				// The threshold is chosen by event kind and isbdr: reflective events get the
				// connector loss item and others the splice loss item, each in its bidirectional
				// or unidirectional form.
				if ( OtdrBaseFileProcessing.IsReflectiveEvent(eventType) ) {
					if ( resultDataColumn.ThresholdItems[0] != null )
						thresholdItem = isbdr ? resultDataColumn.ThresholdItems[Otdr.Properties.Resource.BidirConnectorLoss].Clone()
							: resultDataColumn.ThresholdItems[Otdr.Properties.Resource.UniDirConnectorLoss].Clone();
				}
				else if ( resultDataColumn.ThresholdItems[1] != null )
					thresholdItem = isbdr ? resultDataColumn.ThresholdItems[Otdr.Properties.Resource.BidirSpliceLoss].Clone()
						: resultDataColumn.ThresholdItems[Otdr.Properties.Resource.UniDirSpliceLoss].Clone();
				if ( thresholdItem != null ) {
					// The judged value is read from the given table at row i and column, which can
					// differ from the column whose thresholds are used.
					string verdict = thresholdItem.GetVerdict((double)measurement.MeasurementResultData[traceDirection].Rows[i][column]).ToString();
					// Verdict text maps to 0 for "Fail", 1 for "Warning" and 2 for anything else.
					if ( verdict == "Fail" )
						row[columnInDataSet] = 0;
					else if ( verdict == "Warning" )
						row[columnInDataSet] = 1;
					else
						row[columnInDataSet] = 2;
				}
			}
			// Applied last, so a launch-level reflective event or a hidden span row gets 3 even
			// when no threshold item was found.
			if ( eventType == EventTypeName.LaunchLevelReflective || !showPfStatus )
				row[columnInDataSet] = 3;
		}

		/// <summary>
		/// Sets the status using the first threshold of the column.
		/// </summary>
		private void SetStatus(DataRow row, IMeasurement measurement, int i, ResultDataColumn resultDataColumn, string columnInDataSet, string column, string traceDirection, EventTypeName eventType, bool showPfStatus) {
			// A null column leaves the cell untouched; the override at the end is skipped too.
			if ( resultDataColumn == null )
				return;
			// Judges with the first threshold item of the column, using the same 0, 1 and 2
			// mapping as SetStatusLoss.
			if ( resultDataColumn.ThresholdItems.Count > 0 && resultDataColumn.ThresholdItems[0] != null ) {
				string verdict = resultDataColumn.ThresholdItems[0].GetVerdict((double)measurement.MeasurementResultData[traceDirection].Rows[i][column]).ToString();
				if ( verdict == "Fail" )
					row[columnInDataSet] = 0;
				else if ( verdict == "Warning" )
					row[columnInDataSet] = 1;
				else
					row[columnInDataSet] = 2;
			}
			// Overrides any verdict with 3 for launch-level reflective events or hidden statuses.
			if ( eventType == EventTypeName.LaunchLevelReflective || !showPfStatus )
				row[columnInDataSet] = 3;
		}

		/// <summary>
		/// This is the Trace Information and is different for BiDir as
		/// it is filled by both A to B and B to A trace data.
		/// </summary>
		/// <param name="measurement"></param>
        private void BuildBiDirTraceInfo(DataSet ds, IMeasurement measurement, int bidirId, int measurementId, List<string> tableList)
        {
            // The BidirTrace row is built if any of these three tables is requested, since they
            // all read it.
            if (tableList.Contains("BidirTrace") || tableList.Contains("Otdr20EventMasterTable") || tableList.Contains("OtdrSingleTrace"))
            {
                DataRow row = ds.Tables["BidirTrace"].NewRow();
                row["BIDIRTraceID"] = "BDR" + bidirId;


                //FiberId
                row["FiberId"] = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")]
                 .GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].Fields["Identifiers1"].DisplayValue.ToString();


                //FileDate
                row["FileDate"] = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")]
                    .GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["Test date"].DisplayValue.ToString();

                //FileTime
                row["FileTime"] = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")]
                    .GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["Test time"].DisplayValue.ToString();

                //FileName
                row["FileName"] = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].
                    GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["FileName"].DisplayValue;

                //FilePath
                row["FilePath"] = measurement.TestFile.FileName;


                // Summary values are stored as display text, and only when the raw value is
                // neither NaN nor infinite; otherwise the cell stays DBNull.
                if (!double.IsNaN((double)(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].Value))
                    && !double.IsInfinity((double)(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].Value)))
                    row["SpanLength"] = measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].DisplayValue;


                if (!double.IsNaN((double)(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span loss"].Value))
                    && !double.IsInfinity((double)(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span loss"].Value))) //#16638
                    row["SpanLoss"] = measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span loss"].DisplayValue;

                if (!double.IsNaN((double)(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Average loss"].Value))
                    && !double.IsInfinity((double)(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Average loss"].Value))) //#16638
                    row["AverageLoss"] = measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Average loss"].DisplayValue;

                // Span length is judged on its display text parsed back to a number, so the
                // displayed rounding decides the verdict.
                if (measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].ThresholdItems != null &&
                    measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].ThresholdItems.Count > 0)
                {
                    row["SpanLengthStatus"] = ReportDataBaseBuilder.GetStatusInt(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].ThresholdItems[0].GetVerdict(Convert.ToDouble(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span length"].DisplayValue)).ToString());  //#16638 solution to the problem thatn thresholds are  not applied to BDR file sections
                }

                if (measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span loss"].ThresholdItems != null && 
                    measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span loss"].ThresholdItems.Count > 0)
                {
                    // Span loss is judged on its raw value rounded to the loss precision. Example:
                    // 3.14159 with precision 2 is judged as 3.14.
                    double spanLoss = Convert.ToDouble(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span loss"].Value); //#16746 precision value added
                    spanLoss = Math.Round(spanLoss, otdrProperties.LossPrecisionValue);  //#16746 precision value added

                    row["SpanLossStatus"] = ReportDataBaseBuilder.GetStatusInt(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span loss"]
                        .ThresholdItems[0].GetVerdict(spanLoss).ToString()); //#16638  //#16746 precision value added
                }

                if (!double.IsNaN((double)(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Average splice loss"].Value))
                    && !double.IsInfinity((double)(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Average splice loss"].Value))) //#16638
                    row["AverageSpliceLoss"] = measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Average splice loss"].DisplayValue;

                if (!double.IsNaN((double)(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Maximum splice loss"].Value))
                    && !double.IsInfinity((double)(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Maximum splice loss"].Value))) //#16638
                    row["MaximumSpliceLoss"] = measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Maximum splice loss"].DisplayValue;

                // A display value with "<" is stored negated without the sign. Example: "<45.0"
                // becomes "-45.0". "---" and infinite values leave SpanORL as DBNull.
                if (measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span ORL"].DisplayValue.Contains("<"))
                    row["SpanORL"] = "-" + measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span ORL"].DisplayValue.Trim(new char[] { '<' });
                else if ((measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span ORL"].DisplayValue != "---") && !double.IsInfinity(Convert.ToDouble(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span ORL"].Value)))//#16638 Ornge dot disappears  in report//#13462 SOL
                    row["SpanORL"] = measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span ORL"].DisplayValue;




                // The event count comes from the window's plug-specific Events_Count field; the
                // cast requires the window info to be a DockWindowInfo.
                row["NumberOfEvents"] = ((DockWindowInfo)(measurement.MeasurementWindowInfo)).PlugSpecificFields["Events_Count"].Value;
                // Splices are counted as NonReflectiveFault events over both directions.
                row["NumberOfSplice"] = OtdrBaseFileProcessing.GetEventCountByType(measurement, MeasurementDirection.AB_BA, EventTypeName.NonReflectiveFault);


                //Additional information
                row["Wavelength"] = ((IExtendedMeasurement)measurement).MeasurementWavelength; //#16664 is added to the bi-directional file summary--this is same issue in uni-directional file summary.

                //Graph Image
                row["BidirGraph"] = GetBiDirGraphImage(measurement);

                //CalculateMinMaxNAforLength
                ReportDataBaseBuilder.CalculateStasticsForSpanLength(measurement);
                //CalculateMinMaxNAforLoss
                ReportDataBaseBuilder.CalculateStasticsForSpanLoss(measurement);
                //CalculateMinMaxNAforAverageLoss
                ReportDataBaseBuilder.CalculateStasticsForAverageLoss(measurement);

                // Must run before the row is added so that IsRowPresent ignores the current row.
                MatchIdOperations(ds, measurement, bidirId, row); //#16488
                ds.Tables["BidirTrace"].Rows.Add(row);
            }
            // Averaged event and section rows are built only when both tables are requested, and
            // their cumulative loss is computed right after.
            if (tableList.Contains("BidirEvent") && tableList.Contains("BidirSection"))
            {
                BuildBiDirEventTable(ds, measurement, "Bidirectional Measurement Events Table", bidirId);
                BuildBiDirSectionTable(ds, measurement, "Bidirectional Measurement Sections Table", bidirId);
                CalculateCumulative(ds, "BidirEvent", "BidirSection", bidirId);

            }
            // Event and section information is also filled through FillOtdrEventSectionTable,
            // using the averaged events and sections tables.
            FillOtdrEventSectionTable fillOtdrEventSectionTable = new FillOtdrEventSectionTable();
            if (tableList.Contains("OtdrSingleTrace") && tableList.Contains("CableReportSummary"))
            {
                fillOtdrEventSectionTable.BuildOtdrSingleTraceTable(ds, measurement, bidirId);
            }
            fillOtdrEventSectionTable.BuildOtdrEventSectionTableInformation(ds, measurement, bidirId, "Bidirectional Measurement Events Table", "Bidirectional Measurement Sections Table", measurementId, tableList, ReportDataBaseBuilder.EntireEventTable);
            // The shared global id counters are advanced here only when neither single-trace table
            // is requested.
            if (!tableList.Contains("OtdrSingleTrace") && !tableList.Contains("CableReportSummary"))
            {
                FillOtdrEventSectionTable.BidirIdGlobal++;
                FillOtdrEventSectionTable.OtdrIdGlobal++;
            }
            if (tableList.Contains("OTDRIORTable"))
                ReportDataBaseBuilder.FillOtdrIorTableRelianceReport(ds, bidirId, Resource.Summary, measurement);

            // Thresholds of the averaged trace are keyed with the "BDR" prefix, unlike the
            // per-direction calls, which pass the plain id.
            if (tableList.Contains("OtdrSingleTraceThreshold"))
                FillOtdrBidirCommonTables.FillOtdrBidirThresholds(ds, measurement, "BDR" + bidirId, MeasurementDirection.Bidir);

        }
		/// <summary>
		/// This is to fill information of FiberCharacterisationInformation Table
		/// for bi-direction these values are filled before values for CableId
		/// Customer and Company.
		/// </summary>
		/// <param name="ds"> DataSet object</param>
		/// <param name="measurement"> object of IMeasurement interface</param>
		private void FillFiberCharacterisationInformationTable(DataSet ds,IMeasurement measurement) {
			// The first measurement creates the single row; later measurements append their values
			// to it.
			if ( ds.Tables["FiberCharacterisationInformation"].Rows.Count == 0 ) {//#16375//#16746
                // Adding with no values creates and returns a row with default cells.
                DataRow row = ds.Tables["FiberCharacterisationInformation"].Rows.Add();//#16375//#16746
                
				row["CableID"] = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")]
					.GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].Fields["Identifiers0"].DisplayValue.ToString();
				row["Customer"] = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")]
					.GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["Customer"].DisplayValue.ToString();
				row["Company"] = measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")]
					.GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["Company"].DisplayValue.ToString();
			}
			else {
				//#16375 Fix to Remove the dublicate entry of CableId
				string existingCableIdValues = ds.Tables["FiberCharacterisationInformation"].Rows[0]["CableID"].ToString();

				// A value is appended with "; " only when it is not null and not already one of
				// the entries. Example: existing "C1; C2" with new "C2" stays the same, and with
				// "C3" becomes "C1; C2; C3".
				if ( measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].Fields["Identifiers0"].DisplayValue != null && !CellContainsValue( existingCableIdValues,
					measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].Fields["Identifiers0"].DisplayValue.ToString(  ) ) ) //#16416//#16609
                {
					DataRow dataRow = ds.Tables["FiberCharacterisationInformation"].Rows[0];
					dataRow["CableID"] = dataRow["CableID"] + "; " +
						measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")]
						.GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].Fields["Identifiers0"].DisplayValue.ToString();
				}

				// Check if we need to append this Customer to existing text string.

				string existingCustomerValues = ds.Tables["FiberCharacterisationInformation"].Rows[0]["Customer"].ToString();


				// Customer follows the same append rule as CableID, reading from the general
				// identification group.
				if ( measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["Customer"].DisplayValue != null && !CellContainsValue( existingCustomerValues,
					measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["Customer"].DisplayValue.ToString(  ) ) ) //#16416//#16609
                {
					DataRow dataRow = ds.Tables["FiberCharacterisationInformation"].Rows[0];
					dataRow["Customer"] = dataRow["Customer"] + "; " +
						measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")]
						.GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["Customer"].DisplayValue.ToString();
				}
				
				// Check if we need to append this Company to existing text string.
				string existingCompanyValues = ds.Tables["FiberCharacterisationInformation"].Rows[0]["Company"].ToString();
				// Company follows the same append rule, reading from the general identification
				// group.
				if ( measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["Company"].DisplayValue != null && !CellContainsValue( existingCompanyValues,
					measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["Company"].DisplayValue.ToString(  ) ) ) //#16416//#16609
                {
					DataRow dataRow = ds.Tables["FiberCharacterisationInformation"].Rows[0];
					dataRow["Company"] = dataRow["Company"] + "; " +
						measurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")]
						.GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["Company"].DisplayValue.ToString();
				}
			}
		}

		/// <summary>
		/// Check if the existing value contains the new value.
		/// </summary>
		/// <param name="existingValue">existing value</param>
		/// <param name="newValue">New value that needs check</param>
		/// <returns>true or false</returns>
		private static bool CellContainsValue( string existingValue, string newValue ) {
			// Splits on ';' and compares each trimmed entry to the new value with exact,
			// case-sensitive equality; the new value itself is not trimmed.
			string[] existingValues = existingValue.Split( new char[] { ';' } );
			if ( existingValues.Length > 0 ) {
				foreach ( string existing in existingValues ) {
					if ( existing.Trim(  ).Equals( newValue ) )
						return true;
				}
			}
			return false;
		}


		/// <summary>
		/// Draws the bidirectional trace and returns it as PNG bytes at a fixed 721 by 271 size;
		/// any exception while drawing yields null, which leaves the image cell null.
		/// </summary>
		private object GetBiDirGraphImage(IMeasurement measurement) {
			byte[] bytes = null;
			//Fix to Ticket#10890 Bi-direction: Trace Marker Values are not getting appeared in the Graph of Open Trace Report
			//Fix to Ticket#10890 Changes For passing measurement to the graph input variable
			OtdrSingleDirectionGraph otdrChart = null;

			try {
				otdrChart = new OtdrSingleDirectionGraph(true);
				// The whole measurement is passed, with no direction argument, so the chart draws
				// from the complete bidirectional data.
				otdrChart.DrawrSingleDirectionalTrace(measurement);
			}
			catch {
				otdrChart = null;
			}
			//Fix to Ticket#10890 Bi-direction: Trace Marker Values are not getting appeared in the Graph of Open Trace Report

			if (otdrChart != null) {
				// The size is set after drawing and before GetChartImage, so the image is rendered
				// at these dimensions.
				otdrChart.Width = 721;
				otdrChart.Height = 271;
				using (MemoryStream memoryStream = new MemoryStream()) {
					using (Image images = otdrChart.GetChartImage()) {
						images.Save(memoryStream, ImageFormat.Png);
					}
					bytes = new byte[memoryStream.Length];
					bytes = memoryStream.ToArray();
				}
			}
			return bytes;
		}

		/// <summary>
		/// Draws the trace of one direction and returns it as a PNG image.
		/// </summary>
		private object GetOtdrGraphImage(IMeasurement measurement, string traceDirection) {
			// The direction is matched by substring, so "A To B" and "B To A" work alone or inside
			// a longer table name; any other text returns null.
			byte[] bytes = null;
			OtdrSingleDirectionGraph otdrChart = null;

			try {
				if (traceDirection.Contains("A To B")) {
					otdrChart = new OtdrSingleDirectionGraph(true);
					otdrChart.DrawrSingleDirectionalTrace(measurement, MeasurementDirection.AB);
				}
				else if (traceDirection.Contains("B To A")) {
					otdrChart = new OtdrSingleDirectionGraph(true);
					otdrChart.DrawrSingleDirectionalTrace(measurement, MeasurementDirection.BA);
				}
			}
			catch {
				otdrChart = null;
			}

			if (otdrChart != null) {
				otdrChart.Width = 721;
				otdrChart.Height = 271;
				using (MemoryStream memoryStream = new MemoryStream()) {
					using (Image chartImage = otdrChart.GetChartImage()) {
						chartImage.Save(memoryStream, ImageFormat.Png);
					}
					bytes = memoryStream.ToArray();
				}
			}
			return bytes;
		}

		//START : Added for Ticket#10235 : OTDR 8.5 :Trace marker information incorrect in bi-direction  summary table of single otdr trace report.
		/// <summary>
        /// This a summary information and need to be a preloaded information.
        /// </summary>
        /// <param name="row"></param>
        
		private void BuildSummaryInformationBiDir(DataRow row,IMeasurement measurement,string traceDirection) {

			// A local FillMatchInfo, separate from the field, is used here only to turn the fiber
			// code into text.
			FillMatchInfo fillMatchInfo = new FillMatchInfo();
			fillOtdrBidirCommonTables = new FillOtdrBidirCommonTables();
			row["Wavelength"] = ((IExtendedMeasurement)measurement).MeasurementWavelength;
			// The fiber code comes from the first row of the measurement details table, which must
			// therefore have at least one row.
			row["FiberCore"] = fillMatchInfo.FiberCodeString(
				(FiberCode)measurement.MeasurementResultData["Measurement Details Table"].Rows[0]["Fiber Code"]);
			//General Information

			//SpanLength
			if ( !double.IsInfinity((double)( measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Span length"].Value ) ) 
				&& !double.IsNaN((double)( measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Span length"].Value )) )
				row["SpanLength"] = measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Span length"].DisplayValue;
			//SpanLoss

			if ( !double.IsInfinity((double)( measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Span loss"].Value) ) 
				&& !double.IsNaN((double)( measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Span loss"].Value )) )  //#16649 (changed condition not to hide SpanLoss value when it is 0)
				row["SpanLoss"] = measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Span loss"].DisplayValue;
			
			//AverageLoss
			if ( !double.IsInfinity( (double)( measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Average loss"].Value ) ) 
				&& !double.IsNaN((double)( measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Average loss"].Value )) ) //#16638 //#16649 (changed condition not to hide SpanLoss value when it is 0)
				row["AverageLoss"] = measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Average loss"].DisplayValue;          

			//AverageSpliceLoss
			if ( !double.IsInfinity((double)( measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Average splice loss"].Value ) )
				&& !double.IsNaN((double)( measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Average splice loss"].Value )) )
				row["AverageSpliceLoss"] = measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Average splice loss"].DisplayValue;
			
			//MaximumSpliceLoss
			if ( !double.IsInfinity((double)( measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Maximum splice loss"].Value ) )
				&& !double.IsNaN((double)( measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Maximum splice loss"].Value )) )
				row["MaximumSpliceLoss"] = measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Maximum splice loss"].DisplayValue;
			
			//Events
			if ( traceDirection == "Trace A To B Summary" ) {
				// Event and splice counts are taken for the direction whose summary name matches;
				// any other name counts B to A.
				row["NumberOfEvents"] = OtdrBaseFileProcessing.GetEventCountForMeasurement(measurement, MeasurementDirection.AB);

				//Splice
				row["NumberOfSplice"] = OtdrBaseFileProcessing.GetEventCountByType(measurement,MeasurementDirection.AB, EventTypeName.NonReflectiveFault);
			}
			else {
				row["NumberOfEvents"] = OtdrBaseFileProcessing.GetEventCountForMeasurement(measurement, MeasurementDirection.BA);

				//Splice
				row["NumberOfSplice"] = OtdrBaseFileProcessing.GetEventCountByType(measurement,MeasurementDirection.BA, EventTypeName.NonReflectiveFault);
			}

			// The same ORL text rule as the trace row, but without the infinity check.
			if(measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Span ORL"].DisplayValue.Contains("<"))
				row["SpanORL"] = "-" + (measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Span ORL"].DisplayValue.Trim(new char[]{'<'}));
			else if((measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Span ORL"].DisplayValue != "---"))//#13462 SOL
				row["SpanORL"] = measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Span ORL"].DisplayValue;

			//Range
			row["Range"] = measurement.MeasurementData[traceDirection].GroupsList[Resource.TestParameter].Fields["Range"].DisplayValue;

			//Duration and Pulse
			BidirectionalTrace trace = (BidirectionalTrace)(Kernos.Optical.Measure)measurement.MeasurementReaderObject;
			// Duration is stored as the total seconds of the direction's trace, and pulse through
			// CalculatePulseValue on its single-pulse trace.
			if(traceDirection.Contains("A To B")) {
				row["Duration"] = trace.TraceAB.Duration.TotalSeconds;
				row["Pulse"] = OtdrFileProcessing.CalculatePulseValue(((SinglePulseTrace)(Kernos.Optical.Measure)trace.TraceAB).Pulse);
			}
			else if(traceDirection.Contains("B To A")) {
				row["Duration"] = trace.TraceBA.Duration.TotalSeconds;
				row["Pulse"] = OtdrFileProcessing.CalculatePulseValue(((SinglePulseTrace)(Kernos.Optical.Measure)trace.TraceBA).Pulse);
			}
			//Pulse Distance Precision
			row["PulseDistancePrecision"] = (ushort)1;

			//High Resolution
			if (measurement.MeasurementData[traceDirection].GroupsList[Resource.TestParameter].Fields["High Resolution"].DisplayValue == Resource.Yes) {
				row["HighResolution"] = "Yes";
			} else if (measurement.MeasurementData[traceDirection].GroupsList[Resource.TestParameter].Fields["High Resolution"].DisplayValue == Resource.No) {
				row["HighResolution"] = "No";

			}
			//Resolution
            row["Resolution"] = measurement.MeasurementData[traceDirection].GroupsList[Resource.TestParameter]
				.Fields["Resolution"].DisplayValue;

			//IOR
			row["IOR"] = measurement.MeasurementData[traceDirection].GroupsList[2].Fields["IOR"].DisplayValue;
			//Backscatter
            row["RBS"] = measurement.MeasurementData[traceDirection].GroupsList[2].Fields["Backscatter"].DisplayValue;
            //Helix Factor
            row["HelixFactor"] = measurement.MeasurementData[traceDirection].GroupsList[2].Fields["HelixFactor"].DisplayValue;

			// A NaN or infinite threshold is stored as 0 instead of its display text; the same
			// holds for the two thresholds below.
			if ( !double.IsNaN((double)(measurement.MeasurementData[traceDirection].GroupsList[2].Fields["Splice loss threshold"].Value) )
                && !double.IsInfinity((double)(measurement.MeasurementData[traceDirection].GroupsList[2].Fields["Splice loss threshold"].Value)) )
                row["SpliceLossThreshold"] = measurement.MeasurementData[traceDirection].GroupsList[2].Fields["Splice loss threshold"].DisplayValue;
			else
				row["SpliceLossThreshold"] = 0;

			if ( !double.IsNaN((double)(measurement.MeasurementData[traceDirection].GroupsList[2].Fields["Reflectance threshold"].Value) )
                && !double.IsInfinity((double)(measurement.MeasurementData[traceDirection].GroupsList[2].Fields["Reflectance threshold"].Value)) )
                row["ReflectanceThreshold"] = measurement.MeasurementData[traceDirection].GroupsList[2].Fields["Reflectance threshold"].DisplayValue;
			else
				row["ReflectanceThreshold"] = 0;

			if ( !double.IsNaN((double)(measurement.MeasurementData[traceDirection].GroupsList[2].Fields["End-of-fiber threshold"].Value) )
                && !double.IsInfinity((double)(measurement.MeasurementData[traceDirection].GroupsList[2].Fields["End-of-fiber threshold"].Value)) )
				row["EndofFiberThreshold"] = measurement.MeasurementData[traceDirection].GroupsList[2].Fields["End-of-fiber threshold"].DisplayValue;
			else
				row["EndofFiberThreshold"] = 0;

			//Setting status fields from measurement thresold item fields.
			if(measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Span length"].ThresholdItems != null &&
				measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Span length"].ThresholdItems.Count > 0) {
					// Span length and span loss statuses follow the same rules as in the trace
					// row, but read from this direction's data.
					row["SpanLengthStatus"] = ReportDataBaseBuilder.GetStatusInt(measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Span length"].ThresholdItems[0].GetVerdict(Convert.ToDouble(measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Span length"].DisplayValue)).ToString());  //#16638 solution to the problem thatn thresholds are  not applied to BDR file sections
			}
			if(measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Span loss"].ThresholdItems != null && 
				measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Span loss"].ThresholdItems.Count > 0) {
					double spanLoss = Convert.ToDouble(measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Span loss"].Value); //#16746 precision value added
					spanLoss = Math.Round(spanLoss, otdrProperties.LossPrecisionValue);  //#16746 precision value added
					row["SpanLossStatus"] = ReportDataBaseBuilder.GetStatusInt(measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Span loss"]
					.ThresholdItems[0].GetVerdict(spanLoss).ToString()); //#16638  //#16746 precision value added
			}
		   // The thresholds are checked on the summary field while the value comes from this
		   // direction. double.TryParse gives 0 on failure, which goes to the second branch.
		   if(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span ORL"].ThresholdItems != null &&
				measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results].Fields["Span ORL"].ThresholdItems.Count > 0) {
				    double orl = double.NaN;
				    double.TryParse(measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Span ORL"].DisplayValue, out orl);

				    // A negative ORL gives Fail when its absolute value is below the fail value
				    // and the threshold is applied. Example: -40 with fail value 45 gives Fail,
				    // -50 gives 2. An unparsable fail value parses as 0, which gives 2.
				    if (orl < 0) {
				        ThresholdItem thresholdItem = measurement.MeasurementThresholds[Resource.SpanORL];
				        double failValue = double.NaN;
				        double.TryParse(((Field)thresholdItem.FailValue).DisplayValue, out failValue);
				        if (Math.Abs(orl) < failValue && (bool)thresholdItem.IsApply.Value && !double.IsInfinity(orl))
				            row["SpanORLStatus"] = ReportDataBaseBuilder.GetStatusInt("Fail");
				        else
				            row["SpanORLStatus"] = 2;
				    }
				    else {
				        // Non-negative ORL text is converted through TrimValues and judged with
				        // the first threshold item.
				        double spanOrl = OtdrBaseFileProcessing.TrimValues(measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Span ORL"].DisplayValue.ToString()); //#16770
				        row["SpanORLStatus"] = ReportDataBaseBuilder.GetStatusInt(measurement.MeasurementData[traceDirection].GroupsList[Resource.Results].Fields["Span ORL"].ThresholdItems[0].GetVerdict(spanOrl).ToString()); //#16770
				    }

			}
		}

		//END : Added for Ticket#10235 : OTDR 8.5 :Trace marker information incorrect in bi-direction  summary table of single otdr trace report.

		/// <summary>
		/// Fills the identification information of one direction of the bi-directional trace.
		/// </summary>
		private void BuildGeneralInformationBiDir(DataRow row, IMeasurement measurement, string traceDirection, int id) {
			// BIDIRTraceID is always set; the direction-specific id and direction are set only for
			// the two exact identification names, with AB_BA as the default.
			row["BIDIRTraceID"] = "BDR" + id;
			MeasurementDirection measurementDirection = MeasurementDirection.AB_BA;
			if ( traceDirection == "Trace A To B Identification" ) {
				row["OtdrTraceABID"] = "BDR" + id;
				measurementDirection = MeasurementDirection.AB;
			}
			else if ( traceDirection == "Trace B To A Identification" ) {
				row["OTDRTraceBAID"] = "BDR" + id;
				measurementDirection = MeasurementDirection.BA;
			}
			// The direction's file name is found through ReportUtilities, and the path part is
			// dropped.
			row["FileName"] = Path.GetFileName(ReportUtilities.GetFileName(measurement, measurementDirection));

			Group generalIdentification = measurement.MeasurementData[traceDirection].GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")];
			row["TestDate"] = generalIdentification.Fields["Test date"].DisplayValue.ToString();
			row["TestTime"] = generalIdentification.Fields["Test time"].DisplayValue.ToString();
			row["JobID"] = generalIdentification.Fields["Job ID"].DisplayValue.ToString();
			row["CableID"] = generalIdentification.Fields["CABLE_ID"].DisplayValue.ToString();
			row["FiberId"] = generalIdentification.Fields["Fiber ID"].DisplayValue.ToString();
			row["Customer"] = generalIdentification.Fields["Customer"].DisplayValue.ToString();
			// Contractor is filled from the Company field.
			row["Contractor"] = generalIdentification.Fields["Company"].DisplayValue.ToString();

			row["Comments"] = measurement.MeasurementData[traceDirection].GroupsList[ServiceRepository.ResourceManager.GetString("AdditionalInformation")]
				.Fields["Comments"].DisplayValue.ToString();

			Group locationA = measurement.MeasurementData[traceDirection].GroupsList[ServiceRepository.ResourceManager.GetString("LocationA")];
			row["LocationA"] = locationA.Fields["Location A"].DisplayValue.ToString();
			row["OperatorA"] = locationA.Fields["Operator A"].DisplayValue.ToString();
			row["Model"] = locationA.Fields["Unit model"].DisplayValue.ToString();
			row["SerialNumber"] = locationA.Fields["Unit Serial Number"].DisplayValue.ToString();

			Group locationB = measurement.MeasurementData[traceDirection].GroupsList[ServiceRepository.ResourceManager.GetString("LocationB")];
			row["LocationB"] = locationB.Fields["Location B"].DisplayValue.ToString();
			row["OperatorB"] = locationB.Fields["Operator B"].DisplayValue.ToString();

			// The direction graph is drawn again here for each direction row, and is null if
			// drawing fails.
			if ( traceDirection.Contains("A To B") )
				row["OtdrGraph"] = GetOtdrGraphImage(measurement, "A To B");
			else if ( traceDirection.Contains("B To A") )
				row["OtdrGraph"] = GetOtdrGraphImage(measurement, "B To A");

			row["CalibrationDate"] = OtdrBaseFileProcessing.GetCalibrationDateString(measurement, traceDirection);
		}

	    /// <summary>
	    /// Fills one marker row: display positions and range defaults for markers a, A, B and b and
	    /// for the distance B-A, plus the manual measurement fields.
	    /// </summary>
	    private void  BuildBiDirMarkerInformation(DataSet ds,DataRow row,IMeasurement measurement, string  traceDirection, int bidirId) {
	        //If A To B
	        if ( traceDirection == "Trace A To B Markers Summary" ) {
	            row["OtdrTraceABID"] = "BDR" + bidirId;
	        }
	            //else B To A
	        else if ( traceDirection == "Trace B To A Markers Summary" ) {
	            row["OTDRTraceBAID"] = "BDR" + bidirId;
	        }
			//#17662 Solution Start
			Group markerGroup = measurement.MeasurementData[traceDirection].GroupsList[Resource.MarkersTabText];		 
			row["MarkerSubAPosition"] = markerGroup.Fields["a"].DisplayValue;
			row["MarkerAPos"] = markerGroup.Fields["A"].DisplayValue;
			row["MarkerBPos"] = markerGroup.Fields["B"].DisplayValue;
			row["MarkerSubBPosition"] = markerGroup.Fields["b"].DisplayValue;
			row["MarkerABDistance"] = markerGroup.Fields["B-A"].DisplayValue;

			// Each marker field must be a RangeField; its DefaultValue is stored as text.
			row["MarkerSubAValue"] = ((RangeField)markerGroup.Fields["a"]).DefaultValue.ToString();
			row["MarkerAValue"] = ((RangeField)markerGroup.Fields["A"]).DefaultValue.ToString();
			row["MarkerBValue"] = ((RangeField)markerGroup.Fields["B"]).DefaultValue.ToString();
			row["MarkerSubBValue"] = ((RangeField)markerGroup.Fields["b"]).DefaultValue.ToString();
			row["MarkerABValue"] = ((RangeField)markerGroup.Fields["B-A"]).DefaultValue.ToString();

			// IsAtoB is 1 when the markers group has any fields, whichever direction is being
			// filled.
			if( measurement.MeasurementData[traceDirection].GroupsList[Resource.MarkersTabText].Fields.Count > 0 )
				row["IsAtoB"] = 1;
			else
				row["IsAtoB"] = 0;
			//#17662 Solution End

			// Fixed for ticket id #13496
			FillMarkerInformation.FillMarkersInformation(measurement.MeasurementData[traceDirection].GroupsList[Resource.Manual_Measurement], row);
	    }
		#endregion

		// START: Added on 27th August '13
		// Referance: #10461 -: In BDR files in Graph Screen the Cumulative 
		// Loss data for Section types of events is coming as Zero
		private void CalculateCumulative(DataSet ds, string eventTableName, string sectionTableName, int bidirId) {
			// Runs unless both names are empty, as they are for an unknown direction.
			if(eventTableName != string.Empty || sectionTableName != string.Empty) {
				DataRow[] arrEventRows = null;
				DataRow[] arrSectionRows = null;
				// The key column follows the section table name: "AB" uses OtdrTraceABID, "BA"
				// uses OTDRTraceBAID, and any other name, such as BidirSection, uses BIDIRTraceID.
				// Contains is case-sensitive.
				if(sectionTableName.Contains("AB")) {
					// Builds a filter expression such as "OtdrTraceABID= 'BDR4'"; Select returns
					// the rows in table order.
					arrEventRows = ds.Tables[eventTableName].Select("OtdrTraceABID" + "= '" + "BDR" +
						bidirId + "'");
					arrSectionRows = ds.Tables[sectionTableName].Select("OtdrTraceABID" + "= '" +
						"BDR" + bidirId + "'");
				}
				else if(sectionTableName.Contains("BA")) {
					arrEventRows = ds.Tables[eventTableName].Select("OTDRTraceBAID" + "= '" + "BDR" +
						bidirId + "'");
					arrSectionRows = ds.Tables[sectionTableName].Select("OTDRTraceBAID" + "= '" +
						"BDR" + bidirId + "'");
				}
				else {
					arrEventRows = ds.Tables[eventTableName].Select("BIDIRTraceID" + "= '" + "BDR" +
						bidirId + "'");//#14126
					arrSectionRows = ds.Tables[sectionTableName].Select("BIDIRTraceID" + "= '" +
						"BDR" + bidirId + "'");
				}

				// Events and sections are added alternately: event 0, section 0, event 1, section
				// 1 and so on. Section rows stop before the last of either array, so the closing
				// section row gets no value.
				int j = 0;
				if (arrEventRows.Length > 0) {
					// Example: event losses 0.5, blank and 0.3 with section losses 0.2 and 0.1
					// give event 0 0.500, section 0 0.700, event 1 0.700, section 1 0.800 and
					// event 2 1.100.
					foreach (DataRow currEventRow in arrEventRows) {
						if(sectionTableName.Contains("AB") || sectionTableName.Contains("BA")) {
							// A DBNull cell turns into empty text and adds 0; the single-trace
							// tables use Loss, while the averaged tables use AvgLoss.
							if(currEventRow["Loss"].ToString() == "")
								currEventRow["Cumulative"] = CalculateCumulativeValue(0);
							else
								currEventRow["Cumulative"] = CalculateCumulativeValue(
									(double)currEventRow["Loss"]);
						}
						else {
							if(currEventRow["AvgLoss"].ToString() == "")
								currEventRow["Cumulative"] = CalculateCumulativeValue(0);
							else
								currEventRow["Cumulative"] = CalculateCumulativeValue(
									(double)currEventRow["AvgLoss"]);
						}
						// AcceptChanges marks the row unchanged after the cumulative value is
						// written.
						currEventRow.AcceptChanges();
						if (j < arrEventRows.Length - 1 && j < arrSectionRows.Length - 1) {
							DataRow currSectionRow = arrSectionRows[j];
							if(sectionTableName.Contains("AB") || sectionTableName.Contains("BA")) {
								if(currSectionRow["Loss"].ToString() == "")
									currSectionRow["Cumulative"] = CalculateCumulativeValue(0);
								else
									currSectionRow["Cumulative"] = CalculateCumulativeValue(
										(double)currSectionRow["Loss"]);
							}
							else {
								if(currSectionRow["AvgLoss"].ToString() == "")
									currSectionRow["Cumulative"] = CalculateCumulativeValue(0);
								else
									currSectionRow["Cumulative"] = CalculateCumulativeValue(
										(double)currSectionRow["AvgLoss"]);
							}
							currSectionRow.AcceptChanges();
							j++;
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds to the shared running total and formats it with three decimals under the current
		/// culture. Example: a total of 1.1 becomes "1.100".
		/// </summary>
		private string CalculateCumulativeValue(double p) {
			cumulativeValue = cumulativeValue + p;
			return cumulativeValue.ToString("F3");
		}
	}

	#endregion
}
