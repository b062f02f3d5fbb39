/*
 * Builds the TraceInfoData shown for one measure. BuildTraceInfo accepts a single-pulse or a
 * bidirectional trace and sums event losses between the span start and end events. From these sums
 * it derives the average loss per span length and the average and maximum splice loss. It then
 * fills each cell with text from OtdrFormatter. Span length, span loss and, for single-pulse
 * traces, span ORL also get a Status from the basic threshold that matches the trace's wavelength.
 */
using System;
using System.Resources;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Drawing.Resources;
using Ralsanex.Otdr;
using Ralsanex.Otdr.F200.UI.Configuration;
using Ralsanex.Otdr.F200.UI.Properties;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Threshold;

namespace Ralsanex.Otdr.F200.UI.Format
{
	/// <summary>
	/// Stateless and holds only the static builder.
	/// </summary>
	public class TraceInfoFormatter
	{
		/// <summary>
		/// The measure must be a BidirectionalTrace or a SinglePulseTrace, because any other type
		/// leaves singlePulseTrace null when its EventTable is read. includeUnit is passed on to
		/// the formatters that accept it.
		/// </summary>
		public static TraceInfoData BuildTraceInfo(Ralsanex.Kernos.Optical.Measure measure,Main mainConfiguration, bool includeUnit)
		{
            if (measure == null)
                throw new ArgumentNullException("measure");

            Ralsanex.Otdr.Threshold.BasicThreshold basicThreshold;
			EventCollection eventCollection = null;
            SinglePulseTrace singlePulseTrace = null;

            BidirectionalTrace biTrace = measure as BidirectionalTrace;
            SinglePulseTrace biTraceAB = null;
            SinglePulseTrace biTraceBA = null;
            // A bidirectional trace supplies its combined event table, and its AB and BA parts are
            // kept for the pulse text.
            if (biTrace != null)
            {
                biTraceAB = biTrace.TraceAB as SinglePulseTrace;
                biTraceBA = biTrace.TraceBA as SinglePulseTrace;
                eventCollection = biTrace.EventTable;
                basicThreshold = mainConfiguration.Threshold.BasicThresholds.FindByWavelength(biTrace.Wavelength);
            }
            else
            {
                singlePulseTrace = measure as SinglePulseTrace;
                eventCollection = singlePulseTrace.EventTable;
                basicThreshold = mainConfiguration.Threshold.BasicThresholds.FindByWavelength(singlePulseTrace.Wavelength);
            }
			
			Ralsanex.Otdr.F200.UI.Configuration.Event eventConfiguration   = mainConfiguration.Event;
			General generalConfiguration = mainConfiguration.General;

			// totalCableLoss sums the losses of both sections and events. totalSpanLoss sums
			// splice losses only and is later turned into their average. Despite its name,
			// totalSpliceLoss is a count.
			double totalCableLoss = 0d;
			double maxSpliceLoss  = 0d;
			double totalSpanLoss  = 0d;
			int totalSpliceLoss   = 0;

			foreach (Event evt in eventCollection)
			{
				// With no span start or span end event, every event is skipped and all the sums
				// stay 0.
				if (eventCollection.SpanStartEvent == null || EventCollection.IsBeforeEvent((Event)eventCollection.SpanStartEvent,evt))
					continue ; //Event before the span start event

				if (eventCollection.SpanEndEvent == null || EventCollection.IsAfterEvent((Event)eventCollection.SpanEndEvent,evt))
					continue ; //Event after the span end event

				FiberSection fiberSection = evt as FiberSection;
				// Section losses that are NaN are left out of the total.
				if (fiberSection != null) 
				{
					if (!double.IsNaN(fiberSection.Loss)) 
					{ 
						totalCableLoss += fiberSection.Loss;
					}
				}
					
				
				PhysicalEvent physicalEvent = evt as PhysicalEvent;
				if (physicalEvent != null) 
				{
					//SPAN END EVENT
					if (!eventConfiguration.IncludeSpanEndLoss && EventCollection.IsSpanEnd(eventCollection, physicalEvent))
						continue ; //loss would be erroneous.
					
					//SPAN START EVENT
					if (!eventConfiguration.IncludeSpanStartLoss && EventCollection.IsSpanStart(eventCollection, physicalEvent))
						continue ; //loss would be erroneous.
					
					// A NaN loss leaves out the event, so it counts toward neither the total nor
					// the splice values.
					if (!double.IsNaN(physicalEvent.Loss)) 
					{ 
						totalCableLoss += physicalEvent.Loss;
						if (physicalEvent.Type == EventType.NegativeSplice || physicalEvent.Type == EventType.MechanicalSplice ) 
						{
							// Only fusion (the analysis's non-reflective loss) and mechanical splices feed the splice sum, the maximum
							// and the count, and the sum is averaged below. For example, losses of
							// 0.1 and 0.3 give an average of 0.2 and a maximum of 0.3.
							totalSpanLoss += physicalEvent.Loss;
							maxSpliceLoss = Math.Max(maxSpliceLoss, physicalEvent.Loss);
							totalSpliceLoss++;
						}
					}
				}
			}
			// Dividing only when at least one splice was counted avoids a division by zero, so
			// with no splices the average stays 0.
			if (totalSpliceLoss > 0) 
			{
				totalSpanLoss = totalSpanLoss/totalSpliceLoss;
			}
			// The span end position is used both as the span length and as the divisor for the
			// average loss.
			double eventCollectionSpanEndEventPosition = ((Event) eventCollection.SpanEndEvent).Position;
			double averageLoss = 0d;

			// The average loss is the total loss divided by (position / 1000), then by 1000. For
			// example, a total of 3.5 with the end at 10000 gives 3.5 / 10 / 1000 = 0.00035. A
			// position of zero or less leaves the average at 0.
			if (eventCollectionSpanEndEventPosition > 0)
				averageLoss = totalCableLoss/(eventCollectionSpanEndEventPosition/1000)/1000;

			TraceInfoData traceInfoData = new TraceInfoData();
			
			// AverageLoss
            traceInfoData.AverageLoss = new CellData();
            traceInfoData.AverageLoss.Text = OtdrFormatter.FormatAverageLoss(averageLoss, includeUnit);

			// AverageSpliceLoss
            traceInfoData.AverageSpliceLoss = new CellData();
            traceInfoData.AverageSpliceLoss.Text = OtdrFormatter.FormatLoss(totalSpanLoss, includeUnit);

			// Date
            traceInfoData.Date = new CellData();
            traceInfoData.Date.Text = OtdrFormatter.FormatDate(measure.DateTime);

			// DateTime 
            traceInfoData.DateTime = new CellData();
            traceInfoData.DateTime.Text = OtdrFormatter.FormatDateTime(measure.DateTime, true);

            // MaxSpliceLoss
            traceInfoData.MaxSpliceLoss = new CellData();
            traceInfoData.MaxSpliceLoss.Text = OtdrFormatter.FormatLoss(maxSpliceLoss, includeUnit);

			// Pulse
            traceInfoData.Pulse = new CellData();
            // The configuration chooses whether the pulse is shown as a distance or as the pulse
            // value multiplied by 1e9.
            if (singlePulseTrace != null)
			{
                if (generalConfiguration.PulseWidth == PulseWidth.Distance)
                {
                    traceInfoData.Pulse.Text = OtdrFormatter.FormatPulseWidth(singlePulseTrace.PulseWitdh, includeUnit);
                }
                else
                {
                    traceInfoData.Pulse.Text = OtdrFormatter.FormatPulse(singlePulseTrace.Pulse * 1e9, includeUnit);
                }
            }
            else
            {
                string pulseAB;
                string pulseBA;

                if (generalConfiguration.PulseWidth == PulseWidth.Distance)
                {
                    pulseAB = OtdrFormatter.FormatPulseWidth(biTraceAB.PulseWitdh, includeUnit);
                    pulseBA = OtdrFormatter.FormatPulseWidth(biTraceBA.PulseWitdh, includeUnit);
                }
                else
                {
                    pulseAB = OtdrFormatter.FormatPulse(biTraceAB.Pulse * 1e9, includeUnit);
                    pulseBA = OtdrFormatter.FormatPulse(biTraceBA.Pulse * 1e9, includeUnit);
                }
                // Identical AB and BA texts are shown once. Otherwise both are shown, joined as
                // "AB; BA".
                if (!string.Equals(pulseAB, pulseBA))
                {
                    traceInfoData.Pulse.Text = string.Format("{0}; {1}", pulseAB, pulseBA);
                }
                else
                {
                    traceInfoData.Pulse.Text = pulseAB;
                }
            }
            
			// SpanLength
            traceInfoData.SpanLength = new CellData();
            traceInfoData.SpanLength.Text = OtdrFormatter.FormatSpanLength(eventCollectionSpanEndEventPosition, includeUnit);
            // The status check gets the same decimal-digit count as the formatter that produces
            // the length text.
            traceInfoData.SpanLength.Status = basicThreshold.ValidateSpanLength(measure, OtdrFormatter.DistanceUnit, OtdrFormatter.SpanLengthFormatter.NumberFormat.NumberDecimalDigits);

			// SpanLoss
            traceInfoData.SpanLoss = new CellData();
            // The displayed span loss is the total of all counted losses, not the splice sum.
            traceInfoData.SpanLoss.Text = OtdrFormatter.FormatSpanLoss(totalCableLoss, includeUnit);
            traceInfoData.SpanLoss.Status = basicThreshold.ValidateSpanLoss(measure, eventConfiguration.IncludeSpanStartLoss, eventConfiguration.IncludeSpanEndLoss, OtdrFormatter.SpanLossFormatter.NumberFormat.NumberDecimalDigits);
            // Time
            traceInfoData.Time = new CellData();
            traceInfoData.Time.Text = OtdrFormatter.FormatTime(measure.DateTime, false);

            // gmtTime
            traceInfoData.GmtTime = new CellData();
            traceInfoData.GmtTime.Text = OtdrFormatter.FormatTimeGmt(measure.DateTime);

            // The remaining cells apply only to a single-pulse trace, so a bidirectional measure
            // leaves them null.
            if (singlePulseTrace != null)
			{

				// Range
                traceInfoData.Range = new CellData();
                traceInfoData.Range.Text = OtdrFormatter.FormatRange(singlePulseTrace.Range, includeUnit);

				// Duration
                traceInfoData.Duration = new CellData();
                traceInfoData.Duration.Text = OtdrFormatter.FormatDuration(singlePulseTrace.Duration);

                // SpanOrl
                EventAnalysis eventAnalysis = new EventAnalysis(singlePulseTrace);
				// The span-end and span-start flags are set before RecalculateReflectancesValues,
				// and SpansOrl is read only after the recalculation.
				eventAnalysis.IncludeSpanEnd = eventConfiguration.IncludeSpanEndLoss;
				eventAnalysis.IncludeSpanStart  = eventConfiguration.IncludeSpanStartLoss;
                eventAnalysis.RecalculateReflectancesValues();
				traceInfoData.SpanOrl = new CellData();
				traceInfoData.SpanOrl.Text = OtdrFormatter.FormatSpanOrl(singlePulseTrace.SpansOrl, includeUnit);
                traceInfoData.SpanOrl.Status = basicThreshold.ValidateSpanOrl(measure, OtdrFormatter.SpanOrlFormater.NumberFormat.NumberDecimalDigits);

				// HighResolution
				CellData highResolution = new CellData();
				if ( singlePulseTrace.HighResolution ) 
				{
					highResolution.Text = Properties.Resources.Active;
				} 
				else 
				{
					highResolution.Text = Properties.Resources.Inactive;
				}
				traceInfoData.HighResolution = highResolution;

				// Ior
				PhysicalFiberCharacteristics physicalFiberCharacteristics = singlePulseTrace.PhysicalFiberCharacteristics[0];
                CellData ior = new CellData();
                // Only the first PhysicalFiberCharacteristics entry feeds the Ior, Rbs and
                // HelixFactor cells.
                ior.Text = OtdrFormatter.FormatIor(physicalFiberCharacteristics.Ior);
                traceInfoData.Ior = ior;

				// Rbs
                CellData rbs = new CellData();
                rbs.Text = OtdrFormatter.FormatRbs(physicalFiberCharacteristics.Rbs, includeUnit);
                traceInfoData.Rbs = rbs;

				// HelixFactor
                CellData helixFactor = new CellData();
                helixFactor.Text = OtdrFormatter.FormatHelixFactor(physicalFiberCharacteristics.HelixFactor, includeUnit);
                traceInfoData.HelixFactor = helixFactor;

				// Events thresholds
				EventDetectionThresholds eventDetectionThresholds = singlePulseTrace.EventDetectionThresholds;
				
				// SpliceLossThreshold
                CellData spliceLossThreshold = new CellData();
                spliceLossThreshold.Text = OtdrFormatter.FormatSpliceLoss(eventDetectionThresholds.SpliceLoss, includeUnit);
                traceInfoData.SpliceLossThreshold = spliceLossThreshold;

				// ReflectanceThreshold
                CellData reflectanceThreshold = new CellData();
                // The reflectance detection threshold is formatted as not saturated.
                reflectanceThreshold.Text = OtdrFormatter.FormatReflectance(eventDetectionThresholds.Reflectance, false, includeUnit);
                traceInfoData.ReflectanceThreshold = reflectanceThreshold;

				// EndOfFiberThreshold
                CellData endOfFiberThreshold = new CellData();
                endOfFiberThreshold.Text = OtdrFormatter.FormatEndOfFiber(eventDetectionThresholds.EndOfFiber, includeUnit);
                traceInfoData.EndOfFiberThreshold = endOfFiberThreshold;
			}
			// Fields that no branch fills are returned as null cells.
			return traceInfoData;
		}

	}
}
