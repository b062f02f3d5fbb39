/*
 * Supplies link-view data for a single-pulse OTDR trace by implementing the
 * PrimaryMeasurementBuilder hooks, each of which casts the incoming IMeasure to SinglePulseTrace.
 * It exposes the trace's physical events, its single wavelength, its thresholds and its span
 * length, and judges the span length against minimum-length limits. Measurement and global status
 * are always Unknown, and element status is always NotSpecified. The loop-back, validator,
 * link-loss refresh and diagnostics hooks return false or null, or do nothing.
 */
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm.Threshold;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Umm;
using MeasureDirection = Ralsanex.FastReporter.LinkViewData.LinkViewData.MeasureDirection;
using System.Collections.Generic;

namespace Ralsanex.Olm.UI.LinkView.LinearViewData
{
    class OtdrPrimaryMeasurent : PrimaryMeasurementBuilder
    {
        public override PhysicalEventCollection LinkELements(IMeasure olmMeasurement)
        {
            return ((olmMeasurement as SinglePulseTrace)).PhysicalEvents;
        }

        public override double[] WavelengthsUsed(IMeasure olmMeasure)
        {
            SinglePulseTrace measure = olmMeasure as SinglePulseTrace;
            // Returns a one-element array holding the trace wavelength rounded to 9 decimal
            // places.
            return (new List<double> { System.Math.Round(measure.Wavelength,9)}).ToArray();
        }

        public override BasicThreshold Thresholds(IMeasure olmMeasure)
        {
            return (olmMeasure as SinglePulseTrace).Thresholds;
        }

        public override bool LoopbackExtract(IMeasure olmMeasure)
        {
            return false;
        }

        public override ThresholdsValidator GetThresholdsValidator(IMeasure olmMeasure)
        {
            return null;
        }

        public override DataEntity BuildLinkLength(IMeasure olmMeasure)
        {
            return new DataEntity((olmMeasure as SinglePulseTrace).SpansLength);
        }

        public override Status GetLinkLengthStatus(IMeasure olmMeasure)
        {
            // Stays Unknown when the span length is NaN, when the trace has no thresholds, or when
            // the span-length limit is not applicable.
            Status lengthStatus = Status.Unknown;
            SinglePulseTrace measure = olmMeasure as SinglePulseTrace;
            if (!double.IsNaN(measure.SpansLength))
            {
                BasicThreshold threshold = measure.Thresholds;
                if (threshold != null)
                {
                    if (threshold.SpanLength.Applicable)
                    {
                        // The stored span length is converted with Kernos.Convert.ToUnit, and the
                        // converted value is what gets compared with the SpanLength limits.
                        double actualLength = Ralsanex.Kernos.Convert.ToUnit(measure.SpansLength, 10000, 15003);
                        // Span length is treated as a minimum, so being shorter than the fail
                        // limit fails. With fail 10 and warning 12, a length of 11 gives Warning
                        // and 12 gives Pass.
                        lengthStatus = GetVerdictForLessThen(actualLength, threshold.SpanLength.Fail, threshold.SpanLength.Warning);
                    }
                }
            }
            return lengthStatus;
        }

        /// <summary>
        /// GetVerdictForLessThen
        /// This method returns status pass / warning / fail.
        /// This method calculates status with evaluation of (value &lt; thresholdValue(fail)).
        /// If the evaluation succeeds it means the status is fail.
        /// Else, it recalculates the status with evaluation (value &lt; thresholdValue(warning)).
        /// If the evalauation succeeds it means the status is warning, else pass.
        /// </summary>
        /// <param name="value">value</param>
        /// <param name="parsedFailValue">Fail value for which above method to be called</param>
        /// <param name="parsedWarningValue">Warning value for which above method to be called</param>
        /// <returns>verdict pass / warning / fail</returns>
        private Status GetVerdictForLessThen(double value, double parsedFailValue, double parsedWarningValue)
        {
            Status newStatus;
            // Strict comparisons: a value equal to a limit does not trigger that limit's verdict,
            // and a NaN limit compares false.
            if (value < parsedFailValue)
            {
                newStatus = Status.Fail;
            }
            else if (value < parsedWarningValue)
            {
                newStatus = Status.Warning;
            }
            else
            {
                newStatus = Status.Pass;
            }
            return newStatus;
        }

        public override void RefreshLinkLossStatus(LinkViewDataModel linkViewSpecificAdaptee, IMeasure olmMeasure)
        {
            // No refresh here ...
        }

        public override void UpdateGlobalStatus(LinkViewDataModel linkViewSpecificAdoptee, IMeasure olmMeasure)
        {
            SinglePulseTrace measure = olmMeasure as SinglePulseTrace;
            Status trmStatus = GetMeasurementStatus(measure);
            // Overwrites the global status with GetMeasurementStatus, which is Unknown for this
            // measurement type.
            linkViewSpecificAdoptee.LinkInformation.GlobalStatusFromMeasurement = trmStatus;
        }
        public override void UpdateLinkElementStatus(PhysicalEvent linkElement,
            OtdrLinkEvent olmLinkElement, IMeasure olmMeasure)
        {
            // Per-element verdicts are not computed for this measurement. Every element is marked
            // NotSpecified, whatever linkElement holds.
            olmLinkElement.Status = Status.NotSpecified;
        }

        public override Status UpdateMeasurementStatus(IMeasure olmMeasure)
        {
            SinglePulseTrace trm = olmMeasure as SinglePulseTrace;
            return GetMeasurementStatus(trm);
        }

        public override void UpdateDiagnostics(IEvent targetElement, IMeasure olmMeasure)
        {
            // No diagnostics here !!
        }

        public override MeasureDirection UpdateMeasurementDirection(IMeasure olmMeasure)
        {
            SinglePulseTrace measure = olmMeasure as SinglePulseTrace;
            // Defaults to BA and switches to AB when the trace has no fiber information, an
            // unspecified direction or AToB. Only some other explicit LocationsDirection value
            // gives BA.
            MeasureDirection otdrMeasureDirection = MeasureDirection.BA;
            LocationsDirection FIDirection = LocationsDirection.Unspecified;
            if (measure.FiberInformation != null)
            {
                FIDirection = measure.FiberInformation.LocationsDirection;
            }
            if (FIDirection == LocationsDirection.Unspecified || FIDirection == LocationsDirection.AToB)
            {
                otdrMeasureDirection = MeasureDirection.AB;
            }
            return otdrMeasureDirection;
        }

        private Status GetMeasurementStatus(IMeasure olmMeasure)
        {
            // Constant result shared by UpdateGlobalStatus and UpdateMeasurementStatus.
            return Status.Unknown;

        }
    }
}
