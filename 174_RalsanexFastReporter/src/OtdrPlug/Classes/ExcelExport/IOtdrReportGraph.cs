/*
 * Drawing contract for report charts. The draw methods render traces for the given measurements
 * using a zoom option and the whole event table, and GetChartImage returns the chart as a
 * SkiaSharp SKImage.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Otdr.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.Otdr;
using SkiaSharp;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
    public interface IOtdrReportGraph
    {
        void DrawBdrSingleDirectionalTrace(List<IMeasurement> measurements, bool v, ZoomOptions zoomOption, EventTable entireEventTable, MeasurementDirection direction);
        /// <summary>
        /// The optional flags default to false, so callers that omit them get no consolidated graph
        /// and no trcxYSpacing.
        /// </summary>
        void DrawTrace(List<IMeasurement> measurements, bool isMultiColor, ZoomOptions zoomOption, EventTable entireEventTable,
            bool displayMarkersForReport, bool isContainsSheetName, bool showConsolidatedGraph = false, bool trcxYSpacing = false);
        /// <summary>
        /// The measurements, the trace and the display flags arrive bundled in one value tuple, and
        /// Y scaling stays off unless it is requested.
        /// </summary>
        void DrawSinglePulseTrace((List<IMeasurement> measurements, SinglePulseTrace singlePulseTrace, bool isContainsSheetName, bool displayMarkersForReport, bool showConsolidatedGraph) traceProperties,
            ZoomOptions zoomOption, EventTable entireEventTable, bool showYScaling = false);
        SKImage GetChartImage();
    }
}
