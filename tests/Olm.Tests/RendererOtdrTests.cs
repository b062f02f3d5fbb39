using System;
using System.Drawing;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Renderer.Otdr.Gdi;
using Ralsanex.Renderer.Otdr.Layers;
using Xunit;

namespace Olm.Tests
{
    /// <summary>
    /// The OTDR linear view (240): a trace's events drawn along the fibre, with their details tables.
    /// </summary>
    public class RendererOtdrTests
    {
        private static SinglePulseTrace NewTrace(double wavelength, double spliceLoss, double pulse = 100e-9)
        {
            var trace = new SinglePulseTrace { Wavelength = wavelength, Pulse = pulse };
            trace.EventTable.Add(new PhysicalEvent { Position = 0, Loss = 0.3, Reflectance = -45, Type = EventType.Connector, Status = EventStatus.SpanStart });
            trace.EventTable.Add(new FiberSection { Position = 0, Length = 4000 });
            trace.EventTable.Add(new PhysicalEvent { Position = 4000, Loss = spliceLoss, Reflectance = double.NaN, Type = EventType.NegativeSplice });
            trace.EventTable.Add(new FiberSection { Position = 4000, Length = 4000 });
            trace.EventTable.Add(new PhysicalEvent { Position = 8000, Loss = 60, Reflectance = -40, Type = EventType.Reflection, Status = EventStatus.SpanEnd });
            return trace;
        }

        /// <summary>
        /// The view is drawn at the size asked for, its strip numbers the events along the fibre (row 3, between the
        /// 124 px label column and the 30 px arrow column), and the report image holds one tile per event and section.
        /// </summary>
        [Fact]
        public void LinearViewDrawsTheTraceAtTheAskedSize()
        {
            var data = new OtdrData();
            SinglePulseTrace trace = NewTrace(1550e-9, 0.5);
            data.SinglePulseTraces.Add(trace);
            var view = new LinearViewLayer(new OtdrRenderer(), new Size(600, 300)) { Measurement = data, Trace = trace };

            view.Render(true);
            var image = (Bitmap)view.Image;

            Assert.Equal(new Size(600, 300), image.Size);
            Assert.True(RendererTests.HasDarkPixel(image, new Rectangle(124, 100, 600 - 124 - 30, 100)), "the event strip is drawn");
            using (Image full = view.GetFullImage())
            {
                Assert.Equal(80, full.Height);
                Assert.True(full.Width > 0);
            }
        }

        /// <summary>
        /// An event losing 0.5 dB more at the longest wavelength than at the shortest is a macro-bend; traces whose
        /// pulses are more than four times apart cannot be compared.
        /// </summary>
        [Fact]
        public void MacroBendsAreEventsLosingMoreAtTheLongerWavelength()
        {
            var traces = new SinglePulseTraceCollection { NewTrace(1310e-9, 0.1), NewTrace(1550e-9, 0.9) };

            MacroBendingEventCollection macroBends = MacroBending.GetMacroBendList(traces);

            Assert.Single(macroBends);
            Assert.Equal(4000, macroBends[0].Position);
            Assert.Equal(0.8, macroBends[0].Loss, 6);
            Assert.Throws<IncompatiblePulsesException>(() => MacroBending.GetMacroBendList(new SinglePulseTraceCollection { NewTrace(1310e-9, 0.1, 10e-9), NewTrace(1550e-9, 0.9, 1000e-9) }));
        }
    }
}
