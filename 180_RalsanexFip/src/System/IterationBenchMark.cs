/*
 * Times repeated runs of one operation. Start and Stop, or a using block around Measure, bracket
 * each run. Stop adds the run to a running total and maximum and, when an Accumulator list is
 * assigned, records the run there as text.
 */
namespace System
{
    using System.Collections.Generic;
    using System.Diagnostics;

    public class IterationBenchMark
    {
        private readonly string name;
        private readonly int accumulation;
        private double total;
        private double max;
        private int cycles;

        public IterationBenchMark(string name)
            : this(name, 1)
        {
        }

        private Stopwatch Stopwatch = new Stopwatch();

        public IterationBenchMark(string name, int accumulation)
        {
            this.name = name;
            this.accumulation = accumulation;
        }

        public List<string> Accumulator { get; set; }

        public void Reset()
        {
            total = 0;
            cycles = 0;
            Stopwatch.Reset();
        }

        public void Start()
        {
            // Resetting before starting makes each Stop read only the current run, not a sum of
            // runs.
            Stopwatch.Reset();
            Stopwatch.Start();
            cycles++;
        }

        public void Stop()
        {
            Stopwatch.Stop();
            var elapsed = Stopwatch.Elapsed.TotalSeconds;

            if (Accumulator != null)
            {
                Accumulator.Add(elapsed.ToString("0.000"));
            }

            total += elapsed;

            if (elapsed > max)
            {
                max = elapsed;
            }

            // Every accumulation-th run clears total, max and the Accumulator; with accumulation
            // 10, the tenth Stop clears them. accumulation must not be zero, because Stop takes
            // cycles modulo it.
            if (cycles % accumulation == 0)
            {
                max = cycles = 0;
                total = 0;

                if (Accumulator != null && Accumulator.Count > 0)
                    Accumulator.Clear();
            }
        }

        public MeasureHandle Measure()
        {
            return new MeasureHandle(this);
        }

        /// <summary>
        /// Starts a run when created and stops it when disposed, so a using block times its body.
        /// </summary>
        public class MeasureHandle : IDisposable
        {
            private readonly IterationBenchMark benchMark;

            public MeasureHandle(IterationBenchMark benchMark)
            {
                this.benchMark = benchMark;
                benchMark.Start();
            }

            public void Dispose()
            {
                benchMark.Stop();
            }
        }
    }
}
