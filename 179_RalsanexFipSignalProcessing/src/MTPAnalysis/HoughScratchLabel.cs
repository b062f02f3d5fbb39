/*
 * Holds statistics for one connected region of labels: a bounding box, counters, peak fields and a
 * selection flag. The constructor sets each minimum to Int32.MaxValue and each maximum to
 * Int32.MinValue, so the first coordinate compared against them replaces both.
 */
using System;

namespace Ralsanex.Fip.SignalProcessing.MTPAnalysis
{
    class HoughScratchLabel
    {
        public int minX; // HBC
        public int maxX; // HBC
        public int minY; // VBC
        public int maxY; // VBC
        public int totalVoters;
        public int peakVoters;
        public int peakWeightD;
        public int peakWeightTheta;
        public int peakWeight;
        public int peakD;
        public int peakTheta;
        public int totalDThetaCouples;
        public bool bSelected;

        public HoughScratchLabel()
        {
            minX = Int32.MaxValue;
            maxX = Int32.MinValue;
            minY = Int32.MaxValue;
            maxY = Int32.MinValue;
            totalVoters = 0;
            peakVoters = 0;
            peakWeightTheta = 0;
            peakWeightD = 0;
            peakWeight = 0;
            peakD = 0;
            peakTheta = 0;
            totalDThetaCouples = 0;
            bSelected = false;
        }
    }
}
