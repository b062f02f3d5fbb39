/*
 * Turns a list of measurements into a combined OTDR view model and defines a small pair of loop
 * start and loop end flags. GetLinkViewTargetMultiMeasurement wraps each usable OTDR or BDR
 * measurement in a MeasurementPair. It tags each pair with its identifier string and a mapped
 * status, then hands all pairs to one OtdrUniAndBidirCombinedDataBuilder. It reads the shared
 * event matching tolerance, the matching method setting, the selected measurements and the
 * reference measurement from singletons, so those must be set up before it is called.
 */
using Ralsanex.FastReporter.Common.Interfaces;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.FastReporter.Loopback.Classes;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.FastReporter.Otdr.ContractLayer;
using static Ralsanex.FastReporter.OtdrPlug.ServiceRepository;
using Ralsanex.FastReporter.OtdrPlug.UserControls;
using Ralsanex.Otdr;
using Ralsanex.Umm;
using Ralsanex.Compliance.Common;
using Ralsanex.Compliance.Common.Utilities;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Olm.UI.LinkView.LinearViewData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Ralsanex.FastReporter.Otdr.Properties;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.Loopback
{
    /// <summary>
    /// Holds two flags saying whether a loop start and a loop end may be set.
    /// </summary>
    public class AllowLoopStatus
    {
        public bool AllowLoopStart { get; set; }
        public bool AllowLoopEnd { get; set; }
        /// <summary>
        /// Internal, so only code in this assembly can create instances, while callers elsewhere
        /// can still change the flags through the public setters.
        /// </summary>
        internal AllowLoopStatus(bool allowLoopStart, bool allowLoopEnd)
        {
            AllowLoopStart = allowLoopStart;
            AllowLoopEnd = allowLoopEnd;
        }

    }
    static class TargetMeasurement
    {
        /// <summary>
        /// Returns null when the list has any AXS measurement or when no measurement yields a pair;
        /// otherwise returns the builder over every pair.
        /// </summary>
        internal static ITargtetMultiMeasurement GetLinkViewTargetMultiMeasurement(List<IMeasurement> measurements)
        {
            // One AXS measurement is enough to return null for the whole list, before any pair is
            // built.
            if (measurements.Any(measurement => measurement is AxsMeasurement))
            {
                return null;
            }
            ITargtetMultiMeasurement targetMultiMeasurement = null;
            List<MeasurementPair> pairList = new List<MeasurementPair>();
            foreach (IMeasurement measurement in measurements)
            {
                MeasurementPair measurementPair = null;
                // A measurement needs both an OTDR measurement type and an OTDR file type to count
                // as a single pulse trace; any type other than these two yields no pair and is
                // skipped.
                if (measurement.MeasurementType == "OTDR" && measurement.TestFile.FileType == "OTDR")
                {
                    measurementPair = new MeasurementPair(measurement.MeasurementReaderObject as SinglePulseTrace);
                }
                else if (measurement.MeasurementType == "BDR")
                {
                    measurementPair = new MeasurementPair(measurement.MeasurementReaderObject as BidirectionalTrace);
                }
                // The identifier is computed for every measurement, including ones that are then
                // skipped.
                StringBuilder identifier = OtdrBaseFileProcessing.GetFinalIdentifierPerMeasurement(measurement);
                if(measurementPair!=null)
                {
                    measurementPair.PrimaryMeasureDetails.Identifiers = identifier.ToString();
                    measurementPair.PrimaryMeasureDetails.Status = GetStatus(measurement.Status);
                    pairList.Add(measurementPair);
                }              
            }
            // With an empty pair list the builder is never created and the method returns null.
            if (pairList.Count > 0)
            {
                OtdrUniAndBidirCombinedDataBuilder combinedDataBuilder = new OtdrUniAndBidirCombinedDataBuilder(pairList) { ShowElementsAfterB = true, ShowElementsBeforeA = true, MatchingTolerance = OtdrBaseFileProcessing.EventMatchingTolerance, MatchBy = OtdrProperties.CreateInstance().EventMatchingMethod };
                targetMultiMeasurement = combinedDataBuilder;

                // HasReference is true only if a reference measurement exists and is also among
                // the selected measurements, so a reference that is not selected gives false.
                if (MeasurementManagementModel.CreateInstance().ReferenceMeasurement != null && OtdrBaseFileProcessing.SelectedMeasurements.Contains(MeasurementManagementModel.CreateInstance().ReferenceMeasurement))
                {
                    targetMultiMeasurement.HasReference = true;
                }
                else
                {
                    targetMultiMeasurement.HasReference = false;
                }

                
            }
            return targetMultiMeasurement;
        }

        

        /// <summary>
        /// Maps Pass to Pass, Fail and Error both to Fail, NotTested to NotSpecified, and any other
        /// verdict to Empty.
        /// </summary>
        private static Status GetStatus(Verdict verdict)
        {
            Status status = Status.Empty;
            switch (verdict)
            {
                case Verdict.Pass:
                    status = Status.Pass;
                    break;
                case Verdict.Fail:
                    status = Status.Fail;
                    break;
                case Verdict.NotTested:
                    status = Status.NotSpecified;
                    break;
                case Verdict.Error:
                    status = Status.Fail;
                    break;
            }

            return status;
        }
    }
    
}
