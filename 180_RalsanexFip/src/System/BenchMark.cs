/*
 * Times nested code scopes per thread and writes an indented report to Trace. A two-argument
 * BenchMark opens the root scope: it starts the thread's stopwatch and message list and sets the
 * depth limit. One-argument instances nested inside it open deeper scopes, and Log adds lines in
 * between. Each Dispose inserts its timing line at the position recorded at creation, so a scope's
 * line comes before the lines logged inside it. Disposing the outermost scope flushes the list.
 */
namespace System
{
    using System.Collections.Generic;
    using System.Diagnostics;

    public class BenchMark : IDisposable
    {
        [ThreadStatic]
        private static int _maxLevel = -1;

        [ThreadStatic]
        private static Stopwatch sw;

        [ThreadStatic]
        private static List<string> _msgList;

        [ThreadStatic]
        private static int _level;

        private string _message;
        private double _startClock;
        private int _index;

        public BenchMark(string message)
        {
            // With no root scope on this thread, or past the depth limit, the instance keeps a
            // null _message and its Dispose does nothing.
            if (_level > _maxLevel || sw == null)
                return;

            _level++;

            _message = message;
            _startClock = sw.Elapsed.TotalSeconds;
            _index = _msgList.Count;
        }

        public BenchMark(string message, int maxLevel)
        {
            // Replaces the depth limit for the whole thread, even when called inside another
            // scope.
            _maxLevel = maxLevel;

            if (sw == null)
            {
                sw = Stopwatch.StartNew();
                _msgList = new List<string>();
            }

            _level++;

            _message = message;
            _startClock = sw.Elapsed.TotalSeconds;
            _index = _msgList.Count;
        }

        public static void Log(string msg)
        {
            if (_level > _maxLevel || sw == null)
                return;

            var text = string.Format("{0}{1}", Preamble(sw.Elapsed.TotalSeconds), msg);

            // Lines logged outside any open scope are dropped.
            if (_level > 0)
                _msgList.Add(text);
        }

        private void Log(string msg, double start)
        {
            // Called before _level is decremented, so the scope is indented by its own depth minus
            // one: a scope opened at 1.5 s at depth 2 and lasting 0.25 s gives
            // "01.50:\tLoad:0.25".
            var text = string.Format("{0}{1}:{2:0.###}", Preamble(start), msg, sw.Elapsed.TotalSeconds - start);
            _msgList.Insert(_index, text);
        }

        private static string Preamble(double clock)
        {
            return string.Format("{0:00.00}:{1}", clock, Tabs(_level - 1));
        }

        private static string Tabs(int n)
        {
            if (n < 0)
                n = 0;

            return new string('\t', n);
        }

        public void Dispose()
        {
            if (sw == null || _message == null)
                return;

            Log(_message, _startClock);
            _level--;

            // Closing the outermost scope writes the collected lines out and then clears them.
            if (_level == 0)
            {
                foreach (var line in _msgList)
                    Trace.WriteLine(line);
                _msgList.Clear();
            }
        }
    }
}
