/*
 * Event argument type carrying no data beyond the base EventArgs.
 */
using System;

namespace Ralsanex.FastReporter.OtdrPlug.Classes
{
    internal class SpanStartEndChangedEventArg : EventArgs
    {
        public SpanStartEndChangedEventArg() : base() { }
    }
}
