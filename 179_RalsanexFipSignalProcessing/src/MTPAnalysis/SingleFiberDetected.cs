/*
 * Exception type with no fields of its own; its constructors pass any message and inner exception
 * straight to Exception.
 */
using System;

namespace Ralsanex.Fip.SignalProcessing.MTPAnalysis
{
    public class SingleFiberDetected : Exception
    {
        public SingleFiberDetected() {}
        public SingleFiberDetected(string message) : base(message) {}
        public SingleFiberDetected(string message, Exception inner): base(message, inner) {}
    }
}
