/*
 * Stores detection parameters for one physical event as plain fields behind get/set properties,
 * and SetMax computes one of them from a trace. For a splice event, SetMax reads the sample at the
 * index that DspTools.MaxIndex returns for the span between the event's cursor A and cursor B. It
 * subtracts a floor taken at cursor A and stores the result as AmplitudeMaxFromFloor. Nothing in
 * this class sets the other five values; they hold whatever callers assign, or their defaults.
 */
using System;
using Ralsanex.Otdr;

namespace Ralsanex.Olm.SignalProcessing
{
    internal class EventParamsForAnalysis
    {
        internal EventParamsForAnalysis()
        {
        }

        /// <summary>
        /// Only EventType.Splice events are handled; any other type leaves amplitudeMaxFromFloor
        /// unchanged. If TraceFloor is null the method returns before writing, so the earlier value
        /// (0 by default) is kept.
        /// </summary>
        internal void SetMax(TraceLayerForAnalysis traceLayerForAnalysis, PhysicalEvent physicalEvent)
        {
            if (physicalEvent.Type == EventType.Splice)
            {
                int maxIndex = Ralsanex.Otdr.SignalProcessing.DspTools.MaxIndex(traceLayerForAnalysis.Samples,
                                                                               physicalEvent.CursorAIndex,
                                                                               physicalEvent.CursorBIndex);

                if (traceLayerForAnalysis.TraceFloor == null)
                    return;
                // The floor is the higher of the estimated floor and the actual sample at cursor
                // A. For example, a floor of 2.0, a sample at A of 3.5 and a peak of 5.0 give 5.0
                // - 3.5 = 1.5.
                float floor = Math.Max(traceLayerForAnalysis.TraceFloor[physicalEvent.CursorAIndex],
                                       traceLayerForAnalysis.Samples[physicalEvent.CursorAIndex]);

                amplitudeMaxFromFloor = traceLayerForAnalysis.Samples[maxIndex] - floor;
            }
        }

        #region Properties

        internal double FilterDetectSize
        {
            get { return filterDetectSize; }
            set { filterDetectSize = value; }
        }

        internal double ThresholdDetection
        {
            get { return thresholdDetection; }
            set { thresholdDetection = value; }
        }

        internal double AmplitudeMaxFromFloor
        {
            get { return amplitudeMaxFromFloor; }
            set { amplitudeMaxFromFloor = value; }
        }

        internal int PositionMax
        {
            get { return positionMax; }
            set { positionMax = value; }
        }

        internal bool StrongElectronicSlope
        {
            get { return strongElectronicSlope; }
            set { strongElectronicSlope = value; }
        }

        internal int SubSpliceBeginPosition
        {
            get { return subSpliceBeginPosition; }
            set { subSpliceBeginPosition = value; }
        }

        #endregion

        #region Members

        private double filterDetectSize;
        private double thresholdDetection;
        private double amplitudeMaxFromFloor;
        private int positionMax;
        private bool strongElectronicSlope;
        private int subSpliceBeginPosition;

        #endregion
    }
}
