/*
 * Event data holding the trace direction given to its constructor, which cannot be changed
 * afterwards.
 */
using System;
using Ralsanex.FastReporter.ContractLayer.Enums;

namespace Ralsanex.FastReporter.OtdrPlug
{
    internal class MainMeasurementChangedEventArgs : EventArgs
    {
        public MeasurementDirection TraceDirection { get; }

        public MainMeasurementChangedEventArgs(MeasurementDirection traceDirection)
        {
            TraceDirection = traceDirection;
        }
    }
}
