/*
 * Turns the first measurement of an OlmData result into OTDR data, then either writes it as a
 * Bellcore file or draws it as a bitmap chart. Both Save and CreateOtdrGraph go through
 * getOtdrData, which returns null when CanSave is false, when isOlmMeasurementAvailable refuses
 * the data, or when the acquisition is incomplete or has no reporting traces. Saving picks a free
 * file name unless overwriting is requested. Drawing adds one line series per used wavelength in
 * ascending order, marks events only on the first series, styles the axes and legend, and paints
 * the chart. IsOtdrGraphAvailable reports whether the last drawing call produced a bitmap.
 */
using System;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
using Ralsanex.Olm.Cuif.ApplicationLayer;
using Ralsanex.Olm.Instrument.Otdr.Attributes;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Otdr;
using Ralsanex.Kernos.Instrument.Otdr;
using Ralsanex.Otdr.Bellcore;
using System.IO;
using Ralsanex.Otdr.Windows.Forms.Graph;
using System.Drawing;
using Ralsanex.Olm.Cuif.Windows.Controls;
using System.Windows.Forms;
using Steema.TeeChart;
using Ralsanex.Kernos.Platform;
using System.Drawing.Drawing2D;
using Ralsanex.Otdr.Windows.Forms;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Tools;
using Steema.TeeChart.Styles;
using Convert = Ralsanex.Kernos.Convert;

namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    public class OtdrBellcoreOperation : IOtdrBellcoreOperation
    {
        /// <summary>
        /// Source of services; isOlmMeasurementAvailable looks up MeasureModel and FileManager
        /// through it on every call.
        /// </summary>
        IWorkContext workContext;
        /// <summary>
        /// Set by each CreateOtdrGraph call: true only when a bitmap was returned, false on null
        /// input or when no trace could be drawn.
        /// </summary>
        bool isOtdrGraphAvailable = false;
        /// <summary>
        /// Exposed as CanSave; while false, getOtdrData returns null, so both saving and drawing
        /// give up.
        /// </summary>
        bool canSave = true;

        public OtdrBellcoreOperation(IWorkContext workContext)
        {
            this.workContext = workContext;
        }

        /// <summary>
        /// Returns true only after the Bellcore writer finishes without throwing; an exception from
        /// the write reaches the caller. Data refused by getOtdrData, or a first measurement with
        /// no wavelength list, gives false with nothing written. errorMessage carries any reason
        /// key set by getOtdrData.
        /// </summary>
        public bool Save(OlmData olmData, String filename, FileFormat otdrFormatter, out String errorMessage, bool overWriteExistingFile)
        {
            bool success = false;
            errorMessage = string.Empty;
            OtdrData otdrData = getOtdrData(olmData, out errorMessage);

            if (otdrData != null)
            {
                BellcoreFile bellcoreFile = new BellcoreFile();
                if (overWriteExistingFile)
                {
                    success = saveOtdrFile(filename, otdrFormatter, overWriteExistingFile, otdrData, bellcoreFile);
                }
                else
                {
                    // Without overwriting, the name goes through validateFileName, which checks
                    // existence against these wavelengths, so a null list ends the save here. For
                    // example, trace.sor becomes trace(2).sor when trace.sor is taken.
                    if (olmData.OlmMeasures[0].WavelengthsUsed != null)
                    {
                        string filenameAfterValidated = validateFileName(filename.Clone().ToString(), olmData.OlmMeasures[0].WavelengthsUsed);
                        success = saveOtdrFile(filenameAfterValidated, otdrFormatter, overWriteExistingFile, otdrData, bellcoreFile);
                    }
                    else
                    {
                        success = false;
                    }
                }
            }
            else
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// The catch rethrows, so a failed write never returns false from here; the caller gets the
        /// exception instead.
        /// </summary>
        bool saveOtdrFile(String filename, FileFormat otdrFormatter, bool overWriteExistingFile, OtdrData otdrData, BellcoreFile bellcoreFile)
        {
            bool success = false;
            try
            {
                bellcoreFile.Save(otdrData, filename, otdrFormatter, overWriteExistingFile);
                success = true;
            }
            catch
            {
                success = false;
                throw;
            }

            return success;
        }

        /// <summary>
        /// Returns null and clears IsOtdrGraphAvailable when olmData is null, when getOtdrData
        /// refuses it, when it has no single-pulse traces, or when the first measurement lists no
        /// wavelengths. Otherwise it returns the bitmap from PaintLayers on a 675 by 260 graph.
        /// </summary>
        public Bitmap CreateOtdrGraph(OlmData olmData, Unit distanceUnit)
        {

            if (olmData != null)
            {
                string errorMessage = String.Empty;
                OtdrData otdrData = this.getOtdrData(olmData, out errorMessage);
                Graph otdrGraph = new Graph();
                // The handler paints the legend again after each draw; see graphic_AfterDraw.
                otdrGraph.AfterDraw += new PaintChartEventHandler(this.graphic_AfterDraw);
                // Series index for the next trace. It decides which trace gets event marks (only
                // index 0) and the color that setTracesColor assigns.
                int counter = 0;

                if (otdrData != null)
                {
                    if (otdrData.SinglePulseTraces.Count == 0)
                    {
                        otdrGraph = assignDefaultValue(otdrGraph);
                    }
                    else
                    {
                        OlmMeasurement olmMeasurement = olmData.OlmMeasures[0];

                        if (olmMeasurement.WavelengthsUsed != null)
                        {

                            // Sorting a copy leaves the measurement's own order alone while the
                            // chart draws the shortest wavelength first. With 1625 and 1310 nm,
                            // the 1310 nm trace becomes series 0, drawn in black and carrying the
                            // event marks.
                            double[] wavelengthSorted = olmMeasurement.WavelengthsUsed.Clone() as double[];
                            Array.Sort(wavelengthSorted);

                            foreach (double wavelength in wavelengthSorted)
                            {
                                double wavelengthOrigin = wavelength;
                                int counterOfSinglePulseTraces = 0;
                                // Finds the first trace whose wavelength matches in nanometers. If
                                // none matches, the index stays 0 and the first trace is drawn for
                                // that wavelength.
                                for (int i = 0; i < otdrData.SinglePulseTraces.Count; i++)
                                {
                                    if (this.wavelengthConvertToNM(wavelengthOrigin).Equals(this.wavelengthConvertToNM(otdrData.SinglePulseTraces[i].Wavelength)))
                                    {
                                        counterOfSinglePulseTraces = i;
                                        break;
                                    }
                                }

                                this.buildOtdrGraph(otdrData.SinglePulseTraces[counterOfSinglePulseTraces], distanceUnit, counter, otdrGraph);
                                this.setTracesColor(counter, otdrGraph);
                                counter++;
                            }
                        }
                        else
                        {
                            otdrGraph = assignDefaultValue(otdrGraph);
                        }
                    }
                }
                else
                {
                    otdrGraph = assignDefaultValue(otdrGraph);
                }

                // otdrGraph is null here only when one of the assignDefaultValue branches was
                // taken.
                if (otdrGraph != null)
                {
                    otdrGraph.Size = new Size(675, 260);
                    otdrGraph.Chart.Panel.MarginTop = 2;
                    otdrGraph.Chart.Panel.MarginLeft = 0.5;
                    otdrGraph.Chart.Panel.MarginRight = 3;
                    otdrGraph.Chart.Panel.MarginBottom = 0.5;

                    otdrGraph.Chart.Panel.BorderRound = 1;

                    // Styling runs after every series has been added, because setLegendAttributes
                    // decides legend visibility from the series count.
                    this.setGraphLeftAxes(otdrGraph);
                    this.setGraphBottomAxes(distanceUnit, otdrGraph);

                    this.setLegendAttributes(otdrGraph);
                    isOtdrGraphAvailable = true;
                    return (otdrGraph.PaintLayers());
                }
                else
                {
                    isOtdrGraphAvailable = false;
                    return null;
                }
            }
            else
            {
                isOtdrGraphAvailable = false;
                return null;
            }
        }

        /// <summary>
        /// Drops the graph and clears the availability flag. Callers assign the null back, so the
        /// later null check returns no bitmap.
        /// </summary>
        Graph assignDefaultValue(Graph graphic)
        {
            graphic = null;
            isOtdrGraphAvailable = false;
            return graphic;
        }

        public bool IsOtdrGraphAvailable
        {
            get { return isOtdrGraphAvailable; }
        }

        public bool CanSave
        {
            get
            {
                return canSave;
            }
            set
            {
                canSave = value;
            }
        }

        /// <summary>
        /// Checks run in this order: null data, the CanSave switch, isOlmMeasurementAvailable, then
        /// the first measurement's completion status and its reporting traces. Only the last two
        /// set errorMessage, to the keys InCompleteAcquisition and InsufficientData. The earlier
        /// refusals return null with an empty message.
        /// </summary>
        OtdrData getOtdrData(OlmData olmData, out string errorMessage)
        {

            errorMessage = string.Empty;

            if (olmData != null)
            {

                if (CanSave)
                {

                    if (isOlmMeasurementAvailable(olmData))
                    {

                        OlmMeasurement olmMeasurement = olmData.OlmMeasures[0];
                        if (olmMeasurement.CompletionStatus != CompletionStatus.Completed)
                        {
                            errorMessage = "InCompleteAcquisition";
                            return null;
                        }

                        if (olmMeasurement.ReportingTraces.Count == 0)
                        {
                            errorMessage = "InsufficientData";
                            return null;
                        }

                        // Conversion happens only after every check passes, so a returned OtdrData
                        // comes from a completed measurement with at least one reporting trace.
                        OtdrData otdrData = olmMeasurement.ConvertToOtdrData();
                        return otdrData;

                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }

            }
            else
            {
                return null;
            }


        }

        /// <summary>
        /// Ordered checks; the first one that matches accepts. The last check accepts any data
        /// holding a measurement while no file is opened and a save has already been made; a
        /// power-meter-only result is refused.
        /// </summary>
        bool isOlmMeasurementAvailable(OlmData olmData)
        {
            if (!olmData.HasPonResult && olmData.OlmMeasures.Count > 0)
            {
                return true;
            }

            else if (!olmData.HasPonResult && olmData.HasOlmResult)
            {
                return true;
            }
            else if (workContext.Services.GetService<MeasureModel>().PMMeasurement != null && workContext.Services.GetService<MeasureModel>().PMMeasurement.Count > 0 && olmData.HasOlmResult)
            {
                return true;
            }
            else if (workContext.Services.GetService<MeasureModel>().PMMeasurement != null && workContext.Services.GetService<MeasureModel>().PMMeasurement.Count > 0 && olmData.OlmMeasures.Count > 0 && !olmData.HasPonResult)
            {
                return true;
            }
            else if (workContext.Services.GetService<MeasureModel>().PMMeasurement != null && workContext.Services.GetService<MeasureModel>().PMMeasurement.Count > 0 && olmData.OlmMeasures.Count > 0 && !workContext.Services.GetService<FileManager>().IsFileOpened)
            {
                return true;
            }
            else if (workContext.Services.GetService<MeasureModel>().PMMeasurement != null && workContext.Services.GetService<MeasureModel>().PMMeasurement.Count > 0 && olmData.OlmMeasures.Count > 0 && workContext.Services.GetService<FileManager>().IsFileSavedFirstTime)
            {
                return true;
            }
            else if (olmData.OlmMeasures.Count > 0 && !workContext.Services.GetService<FileManager>().IsFileOpened && !workContext.Services.GetService<FileManager>().IsFileSavedFirstTime)
            {
                return true;

            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Fixes the distance axis instead of letting the chart scale it. Grid lines are light blue
        /// and solid every 0.0005 units, labels show up to four decimals, and the axis title is the
        /// distance unit name, since the graph's own bottom title is switched off.
        /// </summary>
        void setGraphBottomAxes(Unit distanceUnit, Graph graphic)
        {
            graphic.Axes.Bottom.Grid.Color = Color.FromArgb(208, 235, 255);
            graphic.Axes.Bottom.Ticks.Color = Color.Black;
            graphic.Axes.Bottom.Automatic = false;
            graphic.Axes.Bottom.Increment = 0.0005;
            graphic.Axes.Bottom.Grid.Style = DashStyle.Solid;
            graphic.Axes.Bottom.MinorTicks.Visible = false;
            graphic.Axes.Bottom.Labels.ValueFormat = "###0.####";
            graphic.BottomAxisTitle.Active = false;
            graphic.Axes.Bottom.StartPosition = 2;
            graphic.Axes.Bottom.AxisPen.Visible = false;

            AxisTitle title = new AxisTitle();
            title.Text = distanceUnit.ToString();
            title.Font.Size = 8;
            graphic.Axes.Bottom.Title = title;

        }

        /// <summary>
        /// Fixes the attenuation axis to steps of 0.02 with two-decimal labels in a 40-wide label
        /// area, titled dB and rotated 90 degrees.
        /// </summary>
        void setGraphLeftAxes(Graph graphic)
        {
            graphic.Axes.Left.Ticks.Color = Color.Black;
            graphic.Axes.Left.Grid.Color = Color.FromArgb(208, 235, 255);
            graphic.Axes.Left.Automatic = false;
            graphic.Axes.Left.Increment = 0.02;
            graphic.Axes.Left.Grid.Style = DashStyle.Solid;
            graphic.Axes.Left.MinorTicks.Visible = false;
            graphic.Axes.Left.Labels.ValueFormat = "###0.00";
            graphic.Axes.Left.Labels.CustomSize = 40;

            AxisTitle title = new AxisTitle();
            title.Text = "dB";
            title.Angle = 90;
            title.Font.Size = 8;
            graphic.Axes.Left.Title = title;
        }

        /// <summary>
        /// A single series shows no legend. With two or more series, the legend is shown at the
        /// top-left without resizing the chart area.
        /// </summary>
        void setLegendAttributes(Graph graphic)
        {
            if (graphic.Series.Count > 1)
            {
                graphic.Legend.Visible = true;
                graphic.Legend.ResizeChart = false;
                graphic.Legend.DividingLines.Visible = false;
                graphic.Legend.Shadow.Visible = false;
                graphic.Legend.Font.Name = "Arial";
                graphic.Legend.HorizMargin = 2;
                graphic.Legend.TopLeftPos = 0;
            }
            else
            {
                graphic.Legend.Visible = false;
            }
        }



        /// <summary>
        /// Adds one trace as a new series and returns it. The spacing between samples is the
        /// distance covered in one sampling period, taken from the trace's first fiber
        /// characteristics in km, and every position is converted from km into distanceUnit. The x
        /// range runs from spanStart to spanStart plus (n - 1) spacings: 1000 samples at 0.002 km
        /// with spanStart 0 give 0 to 1.998 km.
        /// </summary>
        Ralsanex.Otdr.Windows.Forms.Graph.FastLineCustom buildOtdrGraph(Ralsanex.Otdr.SinglePulseTrace singlePulseTrace, Unit distanceUnit, int indexTrace, Graph graphic)
        {

            ushort[] samples = null;
            double spanStart = 0;
            double spanStartPositionXaxis = 0;
            double spanEndPositionXaxis = 0;
            int counterForTickMarkNumbering = 0;
            double spacing = singlePulseTrace.PhysicalFiberCharacteristics[0].ConvertTimeOfFlightToDistance(singlePulseTrace.SamplingPeriod);
            Ralsanex.Otdr.Windows.Forms.Graph.FastLineCustom customFastLine = new Ralsanex.Otdr.Windows.Forms.Graph.FastLineCustom();

            samples = singlePulseTrace.RawSamples;
            // Top of the vertical display range, derived from the largest raw sample; see
            // calculateYMax.
            double yMax = calculateYMax(samples);

            // spanStart and both span positions stay 0 unless the event table has a span-start
            // event. The span-end position also needs its own event.
            if (singlePulseTrace.EventTable != null && singlePulseTrace.EventTable.SpanStartEvent != null)
            {
                spanStart = singlePulseTrace.ConvertSampleIndexToPosition(0);
                spanStartPositionXaxis = singlePulseTrace.EventTable.SpanStartEvent.Position;
                customFastLine.Spans.SpanStartActive = true;

                if (singlePulseTrace.EventTable.SpanEndEvent != null)
                {
                    spanEndPositionXaxis = singlePulseTrace.EventTable.SpanEndEvent.Position;
                    customFastLine.Spans.SpanEndActive = true;
                }
            }

            customFastLine.AutoRepaint = false;
            customFastLine.DrawAllPoints = true;
            customFastLine.FlatNoise = true;
            customFastLine.Add(samples, Convert.ToUnit(spacing, Unit.km, distanceUnit), Convert.ToUnit(spanStart, Unit.km, distanceUnit), 1024);
            customFastLine.DisplayRange = new DisplayRange(0, yMax, Convert.ToUnit((0 * (spacing) + spanStart), Unit.km, distanceUnit), Convert.ToUnit(((samples.Length - 1) * (spacing)) + spanStart, Unit.km, distanceUnit));
            // The id is the series count before this series is added, so the first trace gets 0
            // and the second gets 1.
            customFastLine.Id = graphic.Series.Count.ToString();
            graphic.SeriesUtilities.RefreshDisplayRange();
            graphic.Series.Add(customFastLine);

            // Only the first series gets event ticks and the lime injection-level marker.
            if (indexTrace == 0)
            {
                counterForTickMarkNumbering = this.addEventsAndSubEvents(singlePulseTrace, distanceUnit, spanStartPositionXaxis, spanEndPositionXaxis, counterForTickMarkNumbering, customFastLine, graphic);

                customFastLine.InjectionLevel.Value = singlePulseTrace.InjectionLevel;
                customFastLine.InjectionLevel.Visible = true;
                customFastLine.InjectionLevel.Color = Color.Lime;
                customFastLine.InjectionLevel.Width = 10;

            }

            customFastLine.Title = this.wavelengthConvertToNM(singlePulseTrace.Wavelength).ToString() + " nm";
            return customFastLine;
        }

        /// <summary>
        /// The first pass records whether any physical event carries the SpanStart or SpanEnd flag.
        /// In the second pass, when both flags are present, events between the two span positions
        /// inclusive get numbered ticks and all others get a blank tick. When only SpanStart is
        /// present, events at or past the start are numbered. Without a SpanStart flag, no event
        /// tick is added. Sub-event ticks are added for every event in all cases. Returns how many
        /// events were numbered.
        /// </summary>
        int addEventsAndSubEvents(SinglePulseTrace singlePulseTrace, Unit distanceUnit, double spanStartPositionXaxis, double spanEndPositionXaxis, int counterForTickMarkNumbering, FastLineCustom customFastLine, Graph graphic)
        {
            bool hasStartSpanEvent = false;
            bool hasEndSpanEvent = false;
            customFastLine.Spans.SpanStartPosition = Convert.ToUnit(spanStartPositionXaxis, Unit.km, distanceUnit);
            customFastLine.Spans.SpanEndPosition = Convert.ToUnit(spanEndPositionXaxis, Unit.km, distanceUnit);
            for (int i = 0; i < singlePulseTrace.PhysicalEvents.Count; i++)
            {

                if (!hasStartSpanEvent && (singlePulseTrace.PhysicalEvents[i].Status & EventStatus.SpanStart) == EventStatus.SpanStart)
                {
                    hasStartSpanEvent = true;
                }

                if (!hasEndSpanEvent && (singlePulseTrace.PhysicalEvents[i].Status & EventStatus.SpanEnd) == EventStatus.SpanEnd)
                {
                    hasEndSpanEvent = true;
                }
            }

            for (int i = 0; i < singlePulseTrace.PhysicalEvents.Count; i++)
            {
                if (hasStartSpanEvent && hasEndSpanEvent != false)
                {
                    if (singlePulseTrace.PhysicalEvents[i].Position >= spanStartPositionXaxis && singlePulseTrace.PhysicalEvents[i].Position <= spanEndPositionXaxis)
                    {
                        fillEventsTick(singlePulseTrace, distanceUnit, customFastLine, i, counterForTickMarkNumbering);
                        counterForTickMarkNumbering++;
                    }
                    else
                    {
                        customFastLine.TickMarks.Add(Convert.ToUnit(singlePulseTrace.PhysicalEvents[i].Position, Unit.km, distanceUnit), String.Empty);
                    }
                }
                else if (hasStartSpanEvent && !hasEndSpanEvent)
                {
                    if (singlePulseTrace.PhysicalEvents[i].Position >= spanStartPositionXaxis)
                    {
                        fillEventsTick(singlePulseTrace, distanceUnit, customFastLine, i, counterForTickMarkNumbering);
                        counterForTickMarkNumbering++;
                    }
                    else
                    {
                        customFastLine.TickMarks.Add(Convert.ToUnit(singlePulseTrace.PhysicalEvents[i].Position, Unit.km, distanceUnit), String.Empty);
                    }
                }
                setSubElements(singlePulseTrace, distanceUnit, customFastLine, i, graphic);

            }
            hasStartSpanEvent = false;
            hasEndSpanEvent = false;
            customFastLine.TickMarks.SetTextColor(Color.Black);
            customFastLine.TickMarks.Visible = true;

            return counterForTickMarkNumbering;
        }


        /// <summary>
        /// Divides the peak raw sample by 1000 and adds 10, so a peak of 25000 gives 35. At least
        /// one sample is needed, because samples[0] is read first.
        /// </summary>
        private double calculateYMax(ushort[] samples)
        {
            double yMax = samples[0];

            for (int i = 1; i < samples.Length; i++)
            {
                if (samples[i] > yMax)
                {
                    yMax = samples[i];
                }
            }

            yMax = (yMax / 1000) + 10;
            return yMax;
        }

        /// <summary>
        /// Labels are 1-based, in the order numbered events are met. An event with the Echo flag
        /// gets a trailing asterisk, so the third numbered event, if it is an echo, reads 3*.
        /// </summary>
        void fillEventsTick(SinglePulseTrace singlePulseTrace, Unit distanceUnit, FastLineCustom customFastLine, int eventIndex, int counterForTickMarkNumbering)
        {
            if ((singlePulseTrace.PhysicalEvents[eventIndex].Status & EventStatus.Echo) != EventStatus.Echo)
            {
                customFastLine.TickMarks.Add(Convert.ToUnit(singlePulseTrace.PhysicalEvents[eventIndex].Position, Unit.km, distanceUnit), (counterForTickMarkNumbering + 1).ToString());
            }
            else
            {
                customFastLine.TickMarks.Add(Convert.ToUnit(singlePulseTrace.PhysicalEvents[eventIndex].Position, Unit.km, distanceUnit), (counterForTickMarkNumbering + 1) + "*".ToString());
            }
        }

        /// <summary>
        /// Each sub-event gets an unlabeled tick at its position, tied to the same series as the
        /// event ticks. A null or empty sub-event list adds nothing.
        /// </summary>
        void setSubElements(SinglePulseTrace singlePulseTrace, Unit distanceUnit, FastLineCustom customFastLine, int eventIndex, Graph graphic)
        {
            if (singlePulseTrace.PhysicalEvents[eventIndex].SubEvents != null && singlePulseTrace.PhysicalEvents[eventIndex].SubEvents.Count > 0)
            {

                foreach (SubEvent subEvent in singlePulseTrace.PhysicalEvents[eventIndex].SubEvents)
                {
                    Ralsanex.Otdr.Windows.Forms.Graph.TickMark tickMark = new Ralsanex.Otdr.Windows.Forms.Graph.TickMark(Convert.ToUnit(subEvent.Position, Unit.km, distanceUnit), string.Empty, graphic.Chart, customFastLine.TickMarks.AssociatedSeries);
                    customFastLine.TickMarks.Add(tickMark);
                }
            }
        }

        /// <summary>
        /// Multiplies by 1e9, treating the stored value as meters: 1.55e-6 becomes 1550. Used both
        /// to match traces to wavelengths and to build series titles.
        /// </summary>
        double wavelengthConvertToNM(double wavelengthToConvert)
        {
            return Math.Pow(10, 9) * wavelengthToConvert;
        }

        /// <summary>
        /// Colors the entry at this index: black, red, green and blue for the first four, gray for
        /// any after that.
        /// </summary>
        void setTracesColor(int indexColor, Graph graph)
        {
            switch (indexColor)
            {
                case 0:
                    graph[indexColor].Color = Color.Black;
                    break;
                case 1:
                    graph[indexColor].Color = Color.Red;
                    break;
                case 2:
                    graph[indexColor].Color = Color.Green;
                    break;
                case 3:
                    graph[indexColor].Color = Color.Blue;
                    break;
                
                default:
                    graph[indexColor].Color = Color.Gray;
                    break;
            }
        }

        /// <summary>
        /// Tries the given name first, then the name with its extension replaced by (i).sor for i =
        /// 2, 3 and so on. It returns the first name that ValidateFileExist reports as free for
        /// these wavelengths. With trace.sor and trace(2).sor taken, the result is trace(3).sor.
        /// The loop has no upper bound and ends only when a free name is found.
        /// </summary>
        string validateFileName(String fileNameForValidation, double[] usedWavelength)
        {
            string fileName = string.Empty;
            for (int i = 1; ; i++)
            {
                bool fileExist;
                if (i == 1)
                {
                    fileExist = BellcoreFile.ValidateFileExist(usedWavelength, fileNameForValidation);

                    if (!fileExist)
                    {
                        fileName = fileNameForValidation;
                        break;
                    }
                }
                else
                {
                    string withoutExtemsion = Path.ChangeExtension(fileNameForValidation, null);
                    withoutExtemsion = string.Format(withoutExtemsion + "({0}).sor", i);
                    fileExist = BellcoreFile.ValidateFileExist(usedWavelength, withoutExtemsion);
                    if (!fileExist)
                    {
                        fileName = withoutExtemsion;
                        break;
                    }
                }
            }
            return fileName;
        }

        /// <summary>
        /// When the legend is shown, paints it again on top of the finished chart at its current
        /// bounds. CustomPosition is switched on only for that paint and restored afterwards.
        /// </summary>
        void graphic_AfterDraw(object sender, Steema.TeeChart.Drawing.Graphics3D g)
        {
            Graph graph = sender as Graph;
            if (graph != null && graph.Legend.Visible)
            {
                Legend legend = graph.Legend;
                legend.CustomPosition = true;
                legend.Paint(graph.Graphics3D, legend.ShapeBounds);
                legend.CustomPosition = false;
            }
        }
    }
}
