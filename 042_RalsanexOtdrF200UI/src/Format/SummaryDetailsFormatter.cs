/*
 * Builds the rows of the summary details table, one for each failed threshold check of a trace
 * file at one wavelength. BuildSummaryDetails first chooses the TraceFileInfo that the view reads.
 * It then walks the per-event threshold infos and the span checks in a fixed order. Each passing
 * or missing check is skipped. Each row is a clone of one scratch SummaryDetailsItem, so a field
 * written for one row stays in place until a later row overwrites it.
 */
using System;
using System.Collections.Generic;
using System.Resources;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Drawing.Resources;
using Ralsanex.Otdr.F200.UI.Configuration;
using Ralsanex.Otdr.F200.UI.Properties;
using Ralsanex.Otdr.Windows.Forms;

namespace Ralsanex.Otdr.F200.UI.Format
{
	/// <summary>
	/// Holds only the static builder and keeps no state between calls.
	/// </summary>
	public class SummaryDetailsFormatter
	{
	    /// <summary>
	    /// Returns one row per threshold check whose status is Fail, in this order:
	    /// per-event attenuation, connector loss, reflectance and splice loss, then span length,
	    /// span loss and span ORL. Checks that are null or have another status add no row. The file
	    /// must hold info for the wavelength, because the result of FindByWavelength is
	    /// dereferenced without a null check.
	    /// </summary>
	    public static List<SummaryDetailsItem> BuildSummaryDetails(TraceFile traceFile, double wavelength,
            ApplicationView applicationView)
        {
            TraceFileInfo traceFileInfo;
            // The as-cast tells a bidirectional file apart from a plain one, and biFileTmp is
            // tested again below when choosing the span ORL sources.
            BidirectionalTraceFile biFileTmp = traceFile as BidirectionalTraceFile;
            if (biFileTmp == null)
            {
                traceFileInfo = traceFile.Info.FindByWavelength(wavelength);
            }
            else
            {
                // For a bidirectional file the view picks the info set: UnidirectionalA reads the
                // AB info, UnidirectionalB reads the BA info, and Bidirectional or any other value
                // reads the combined info.
                switch (applicationView)
                {
                    case ApplicationView.UnidirectionalA:
                        traceFileInfo = biFileTmp.InfoUnidirectionalTraceAB.FindByWavelength(wavelength);
                        break;
                    case ApplicationView.UnidirectionalB:
                        traceFileInfo = biFileTmp.InfoUnidirectionalTraceBA.FindByWavelength(wavelength);
                        break;
                    case ApplicationView.Bidirectional:
                    default:
                        traceFileInfo = traceFile.Info.FindByWavelength(wavelength);
                        break;
                }
            }

            List<SummaryDetailsItem> details = new List<SummaryDetailsItem>();
            // A single scratch item is refilled and cloned for each row, so a field not set for a
            // row keeps the value from the previous row. The row's MeasureState is set once here,
            // so every row carries Fail.
            SummaryDetailsItem tmpDetails = new SummaryDetailsItem();
            tmpDetails.MeasureState = MeasureState.Fail;
            // The event number is written before the checks, so every row produced for one
            // threshold info shares it.
            foreach(EventThresholdInfo thresholdInfo in traceFileInfo.EventsThresholdInfos)
            {
                // With no associated event, or a physical event whose index is 0, EventNumber is
                // left as it was, which is the previous row's label or an empty string before any
                // row has set it.
                if (thresholdInfo.AssociatedEvent != null) 
                {
                    if (thresholdInfo.AssociatedEvent is PhysicalEvent && thresholdInfo.EventIndex != 0) 
                    {
                        tmpDetails.EventNumber = thresholdInfo.EventIndex.ToString();
                    }
                    else if (thresholdInfo.AssociatedEvent is FiberSection) 
                    {
                        tmpDetails.EventNumber = Resources.SummaryDetailsSection;
                    }
                }
                // Attenuation 
                if (thresholdInfo.Attenuation != null && thresholdInfo.Attenuation.Status == MeasureState.Fail) 
                {
                    // Attenuation measurement and threshold are divided by 1000 before formatting,
                    // so a stored 350 is shown as 0.35.
                    tmpDetails.Measurement = OtdrFormatter.FormatAttenuation(thresholdInfo.Attenuation.Measurement/1000, true);
                    tmpDetails.Threshold = OtdrFormatter.FormatAttenuation(thresholdInfo.Attenuation.Threshold/1000, true);

                    tmpDetails.ThresholdName = Resources.SummaryDetailsEventTypeAttenuation;

                    // Adding a clone gives each row its own object; adding tmpDetails itself would
                    // make every row the same object showing the last values written.
                    details.Add(tmpDetails.Clone() as SummaryDetailsItem);
                }

                // Connector Loss
                if (thresholdInfo.ConnectorLoss != null && thresholdInfo.ConnectorLoss.Status == MeasureState.Fail) 
                {
                    tmpDetails.Measurement = OtdrFormatter.FormatConnectorLoss(thresholdInfo.ConnectorLoss.Measurement, true);
                    tmpDetails.Threshold = OtdrFormatter.FormatConnectorLoss(thresholdInfo.ConnectorLoss.Threshold, true);
                    tmpDetails.ThresholdName = Resources.SummaryDetailsEventTypeConnectorLoss;
                    details.Add(tmpDetails.Clone() as SummaryDetailsItem);
                }  
                // Reflectance
                if (thresholdInfo.Reflectance != null && thresholdInfo.Reflectance.Status == MeasureState.Fail) 
                {
                    // The measurement passes the event's saturation flag, while the threshold is
                    // always formatted as not saturated.
                    tmpDetails.Measurement = OtdrFormatter.FormatReflectance(thresholdInfo.Reflectance.Measurement, thresholdInfo.Reflectance.Saturated, true);
                    tmpDetails.Threshold = OtdrFormatter.FormatReflectance(thresholdInfo.Reflectance.Threshold, false, true);
                    BidirectionalPhysicalEvent biPhyEvent = thresholdInfo.AssociatedEvent as BidirectionalPhysicalEvent;
                    // Only the Bidirectional view with a bidirectional event names the direction
                    // in the label; every other case gets the plain reflectance label.
                    if (applicationView == ApplicationView.Bidirectional && biPhyEvent != null)
                    {
                        PhysicalEvent physicalEventAB = biPhyEvent.EventAB as PhysicalEvent;
                        PhysicalEvent physicalEventBA = biPhyEvent.EventBA as PhysicalEvent;
                        // If only one direction has a reflectance (the other is NaN), that
                        // direction names the row. If both are numbers, the larger wins, so AB -45
                        // and BA -40 picks BA. Ties and two NaNs fall to AB, because comparisons
                        // with NaN are false.
                        if (double.IsNaN(physicalEventAB.Reflectance) && !double.IsNaN(physicalEventBA.Reflectance))
                        {
                            tmpDetails.ThresholdName = Resources.SummaryDetailsEventTypeReflectanceBA;
                        }
                        else if (!double.IsNaN(physicalEventAB.Reflectance) && double.IsNaN(physicalEventBA.Reflectance))
                        {
                            tmpDetails.ThresholdName = Resources.SummaryDetailsEventTypeReflectanceAB;
                        }
                        else if(physicalEventBA.Reflectance > physicalEventAB.Reflectance)
                        {
                            tmpDetails.ThresholdName = Resources.SummaryDetailsEventTypeReflectanceBA;
                        }
                        else
                        {
                            tmpDetails.ThresholdName = Resources.SummaryDetailsEventTypeReflectanceAB;
                        }
                    }
                    else
                    {
                        tmpDetails.ThresholdName = Resources.SummaryDetailsEventTypeReflectance;
                    }
                    details.Add(tmpDetails.Clone() as SummaryDetailsItem);
                }  
                // Splice Loss
                if (thresholdInfo.SpliceLoss != null && thresholdInfo.SpliceLoss.Status == MeasureState.Fail) 
                {
                    tmpDetails.Measurement = OtdrFormatter.FormatSpliceLoss(thresholdInfo.SpliceLoss.Measurement, true);
                    tmpDetails.Threshold = OtdrFormatter.FormatSpliceLoss(thresholdInfo.SpliceLoss.Threshold, true);
                    tmpDetails.ThresholdName = Resources.SummaryDetailsEventTypeSpliceLoss;
                    details.Add(tmpDetails.Clone() as SummaryDetailsItem);
                }
            }
            // Span Length
            if (traceFileInfo.ThresholdInfoSpanLength != null && traceFileInfo.ThresholdInfoSpanLength.Status == MeasureState.Fail) 
            {
                // Span-level rows replace the event number left by the loop with the trace label.
                tmpDetails.EventNumber = Resources.SummaryDetailsEventTrace;
                // The stored span length is in the display distance unit; it is converted back to
                // meters, which the span length formatter takes, so both columns use the same scale.
                tmpDetails.Measurement = OtdrFormatter.FormatSpanLength(Ralsanex.Kernos.Convert.ToUnit(traceFileInfo.ThresholdInfoSpanLength.Measurement, OtdrFormatter.DistanceUnit, Unit.m), true);
                tmpDetails.Threshold = OtdrFormatter.FormatSpanLength(Ralsanex.Kernos.Convert.ToUnit(traceFileInfo.ThresholdInfoSpanLength.Threshold, OtdrFormatter.DistanceUnit, Unit.m), true);
                tmpDetails.ThresholdName = Resources.SummaryDetailsEventTypeSpanLength;

                details.Add(tmpDetails.Clone() as SummaryDetailsItem);

            }
            // Span Loss
            if (traceFileInfo.ThresholdInfoSpanLoss != null && traceFileInfo.ThresholdInfoSpanLoss.Status == MeasureState.Fail) 
            {
                tmpDetails.EventNumber = Resources.SummaryDetailsEventTrace;
                tmpDetails.Measurement = OtdrFormatter.FormatSpanLoss(traceFileInfo.ThresholdInfoSpanLoss.Measurement, true);
                tmpDetails.Threshold = OtdrFormatter.FormatSpanLoss(traceFileInfo.ThresholdInfoSpanLoss.Threshold, true);
                tmpDetails.ThresholdName = Resources.SummaryDetailsEventTypeSpanLoss;
				
                details.Add(tmpDetails.Clone() as SummaryDetailsItem);
            }
            // Span Orl, but only for the AB and bidirectional traces
            if (applicationView == ApplicationView.UnidirectionalA ||
                applicationView == ApplicationView.Bidirectional)
            {
                TraceFileInfo traceFileInfoSpanOrlAB;
                // A plain file has one info set, which serves as the ORL source. For a
                // bidirectional file the AB info is looked up again, even in the Bidirectional
                // view, where traceFileInfo holds the combined info. For a plain file in the
                // Bidirectional view, both ORL blocks read the same info, so a failing ORL adds
                // two rows.
                if (biFileTmp == null)
                {
                    traceFileInfoSpanOrlAB = traceFileInfo;
                }
                else
                {
                    traceFileInfoSpanOrlAB = biFileTmp.InfoUnidirectionalTraceAB.FindByWavelength(wavelength);
                }
                if (traceFileInfoSpanOrlAB.ThresholdInfoSpanOrl != null && traceFileInfoSpanOrlAB.ThresholdInfoSpanOrl.Status == MeasureState.Fail)
                {
                    tmpDetails.EventNumber = Resources.SummaryDetailsEventTrace;
                    tmpDetails.Measurement = OtdrFormatter.FormatSpanOrl(traceFileInfoSpanOrlAB.ThresholdInfoSpanOrl.Measurement, true);
                    tmpDetails.Threshold = OtdrFormatter.FormatSpanOrl(traceFileInfoSpanOrlAB.ThresholdInfoSpanOrl.Threshold, true);
                    // The direction suffix is added only in the Bidirectional view, where the AB
                    // and BA rows would otherwise carry the same label.
                    if (applicationView == ApplicationView.Bidirectional)
                    {
                        tmpDetails.ThresholdName = Resources.SummaryDetailsEventTypeSpanOrlAB;
                    }
                    else
                    {
                        tmpDetails.ThresholdName = Resources.SummaryDetailsEventTypeSpanOrl;
                    }

                    details.Add(tmpDetails.Clone() as SummaryDetailsItem);
                }
            }
            // Span Orl, but only for the BA and bidirectional traces
            if (applicationView == ApplicationView.UnidirectionalB ||
                applicationView == ApplicationView.Bidirectional)
            {
                TraceFileInfo traceFileInfoSpanOrlBA;
                // Mirrors the AB block, using the BA info of a bidirectional file.
                if (biFileTmp == null)
                {
                    traceFileInfoSpanOrlBA = traceFileInfo;
                }
                else
                {
                    traceFileInfoSpanOrlBA = biFileTmp.InfoUnidirectionalTraceBA.FindByWavelength(wavelength);
                }
                if (traceFileInfoSpanOrlBA.ThresholdInfoSpanOrl != null && traceFileInfoSpanOrlBA.ThresholdInfoSpanOrl.Status == MeasureState.Fail)
                {
                    tmpDetails.EventNumber = Resources.SummaryDetailsEventTrace;
                    tmpDetails.Measurement = OtdrFormatter.FormatSpanOrl(traceFileInfoSpanOrlBA.ThresholdInfoSpanOrl.Measurement, true);
                    tmpDetails.Threshold = OtdrFormatter.FormatSpanOrl(traceFileInfoSpanOrlBA.ThresholdInfoSpanOrl.Threshold, true);
                    if (applicationView == ApplicationView.Bidirectional)
                    {
                        tmpDetails.ThresholdName = Resources.SummaryDetailsEventTypeSpanOrlBA;
                    }
                    else
                    {
                        tmpDetails.ThresholdName = Resources.SummaryDetailsEventTypeSpanOrl;
                    }

                    details.Add(tmpDetails.Clone() as SummaryDetailsItem);
                }
            }

            // When no check fails, the list is empty.
            return details;
        }

	}
}
