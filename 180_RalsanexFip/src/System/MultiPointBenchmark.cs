/*
 * Records timing lines for sequences that pass several checkpoints. Start creates a Line for a
 * sequence and keeps it in a register of at most count lines, dropping the oldest first. Callers
 * then call Mark on the Line at each checkpoint and read its text with ToString.
 */
namespace System
{
    using System.Collections.Generic;
    using System.Text;

    public class MultiPointBenchmark
    {
        private readonly string _tag;
        private readonly int _count;
        private readonly List<Line> _register = new List<Line>();
        private readonly StringBuilder _accumulator = new StringBuilder();

        public MultiPointBenchmark(string tag, int count)
        {
            _tag = tag;
            _count = count;
        }

        public Line Start(string sequenceId)
        {
            lock (_register)
            {
                var line = new Line(sequenceId);
                _register.Add(line);

                // With count 10, an eleventh Start removes the first line. A count of zero or less
                // empties the register, yet the new line is still returned.
                while (_register.Count > _count)
                {
                	_register.RemoveAt(0);
				}

                return line;
            }
        }

        public void Dump()
        {
            lock (_register)
            {
            }
        }

        public class Line
        {
            private readonly DateTime _startTime;
            private readonly StringBuilder _accumulator = new StringBuilder();

            public Line(string sequenceId)
            {
                _startTime = DateTime.UtcNow;
                _accumulator.AppendFormat("{0}: {1:d5}", sequenceId, _startTime.ToString("mm:ss.fff"));
            }

            public double Mark()
            {
                return Mark(null);
            }

            /// <summary>
            /// Appends the seconds since the line was created, with three decimals and the optional
            /// annotation in parentheses, as in " 0.480(decode)", and returns the same value.
            /// </summary>
            public double Mark(string annotation)
            {
                var elapsed = (DateTime.UtcNow - _startTime).TotalSeconds;

                _accumulator.AppendFormat(" {0:0.000}", elapsed);

                if (!string.IsNullOrEmpty(annotation))
                {
                    _accumulator.AppendFormat("({0})", annotation);
                }

                return elapsed;
            }

            public override string ToString()
            {
                return _accumulator.ToString();
            }
        }
    }
}
