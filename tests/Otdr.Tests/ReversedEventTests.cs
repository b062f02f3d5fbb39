using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Xunit;

namespace Otdr.Tests
{
    /// <summary>
    /// An event of the other direction's trace, seen from this end (ReverseEvent) and inserted with its markers as
    /// given, as the reporting program's Add to other measurement and smart template insert it into a B to A trace.
    /// </summary>
    public class ReversedEventTests
    {
        [Fact]
        public void AnEventOfTheOtherDirectionGoesInWhereThisEndSeesIt()
        {
            SinglePulseTrace trace = TraceFactory.AnalysedTrace();
            double end = trace.EventTable.SpanEndEvent.Position;
            PhysicalEvent fromOtherEnd = new PhysicalEvent { Position = 2000, CursorA = 2000, CursorB = 2020, SubCursorA = 1800, SubCursorB = 2200 };

            PhysicalEvent inserted = new EventAnalysis(trace).InsertEvent(EventAnalysis.ReverseEvent(fromOtherEnd, trace), true);

            Assert.InRange(inserted.Position, end - 2005, end - 1995);
        }
    }
}
