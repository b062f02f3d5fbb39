/*
 * Renders OTDR traces for reports, behind the IOtdrReportGraph interface. Each Draw method builds
 * a fresh OtdrSingleDirectionGraph, constructed with true, and passes its arguments on.
 * GetChartImage then renders whichever graph was drawn last, at a fixed size, and converts it to a
 * SkiaSharp image through PNG bytes. A Draw method must run before GetChartImage, since that is
 * where the graph field is set.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Otdr.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport;
using Ralsanex.Otdr;
using SkiaSharp;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    internal sealed class OtdrReportGraph : IOtdrReportGraph
    {
        /// <summary>
        /// Holds the graph from the most recent Draw call. Each call replaces it, so only the last
        /// drawing is available to GetChartImage.
        /// </summary>
        private OtdrSingleDirectionGraph otdrSingleDirectionGraph;

        public void DrawBdrSingleDirectionalTrace(List<IMeasurement> measurements, bool v, ZoomOptions zoomOption, EventTable entireEventTable, MeasurementDirection direction)
        {
            otdrSingleDirectionGraph = new OtdrSingleDirectionGraph(true);
            otdrSingleDirectionGraph.DrawBdrSingleDirectionalTrace(measurements, v, zoomOption, entireEventTable, direction);
        }

        public void DrawSinglePulseTrace((List<IMeasurement> measurements, SinglePulseTrace singlePulseTrace, bool isContainsSheetName, bool displayMarkersForReport, bool showConsolidatedGraph) traceProperties, ZoomOptions zoomOption, EventTable entireEventTable, bool showYScaling = false)
        {
            otdrSingleDirectionGraph = new OtdrSingleDirectionGraph(true);
            otdrSingleDirectionGraph.DrawSinglePulseTrace((traceProperties.measurements, traceProperties.singlePulseTrace, traceProperties.isContainsSheetName, traceProperties.displayMarkersForReport), zoomOption, entireEventTable, false);
        }

        public void DrawTrace(List<IMeasurement> measurements, bool v1, ZoomOptions zoomOption, EventTable entireEventTable, bool v2, bool v3, bool showConsolidatedGraph = false, bool trcxYSpacing = false)
        {
            otdrSingleDirectionGraph = new OtdrSingleDirectionGraph(true);
            otdrSingleDirectionGraph.DrawTrace(measurements, v1, zoomOption, entireEventTable, v2, v3, showConsolidatedGraph, trcxYSpacing);
        }

        /// <summary>
        /// The fixed 721 by 271 pixel size is applied before rendering. The image is saved to
        /// memory as PNG, and SKImage.FromEncodedData decodes a copy of those bytes, so the stream
        /// can be disposed on return.
        /// </summary>
        public SKImage GetChartImage()
        {
            otdrSingleDirectionGraph.Width = 721;
            otdrSingleDirectionGraph.Height = 271;
            Image image = otdrSingleDirectionGraph.GetChartImage();
            using (var stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                return SKImage.FromEncodedData(stream.ToArray());
            }
        }
    }
}
