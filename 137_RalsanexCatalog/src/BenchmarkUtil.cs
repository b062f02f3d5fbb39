using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Provides an easy-to-use class for performing benchmarking tests and detecting application bottlenecks.
    /// </summary>
    public static class BenchmarkUtil
    {
        private static readonly object Sync = new object();
        private static readonly string[] EmptyStringArray = new string[0];
        /// <summary>
        /// Each test name maps to its runs. While a run is open the key is the start TickCount;
        /// after Stop it is the elapsed milliseconds. The value is the timestamp followed by the
        /// identifiers.
        /// </summary>
        private static readonly Dictionary<string, List<KeyValuePair<double, string[]>>> Log = new Dictionary<string, List<KeyValuePair<double, string[]>>>();

        /// <summary>
        /// Once a test has this many runs, further Start calls are ignored.
        /// </summary>
        private const int TEST_LIMIT = 100000;

        /// <summary>
        /// Names of tests whose latest run has been started but not yet stopped.
        /// </summary>
        private static readonly HashSet<string> OpenTests = new HashSet<string>();

        private static bool enabled;
        /// <summary>
        /// Gets or sets a value that indicates whether the benchmark utility is active.
        /// </summary>
        /// <value>
        /// <c>true</c> if active; otherwise, <c>false</c>.
        /// </value>
        public static bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                lock (Sync)
                {
                    if (value == enabled)
                    {
                        return;
                    }
                    enabled = value;
                    if (!enabled)
                    {
                        // Disabling discards all unwritten results.
                        Log.Clear();
                        OpenTests.Clear();
                    }
                }
            }
        }

        private static string outputDir;
        /// <summary>
        /// Gets or sets the directory to output benchmarking test results to.
        /// </summary>
        /// <value>
        /// The an absolute path to the directory or null for the current user's personal user documents directory.
        /// </value>
        public static string OutputDirectory
        {
            get
            {
                // Null or whitespace resolves to the personal documents folder, which is then
                // cached.
                if (String.IsNullOrWhiteSpace(outputDir))
                {
                    outputDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                return outputDir;
            }
            set
            {
                outputDir = value;
            }
        }
    
        /// <summary>
        /// Starts the specified test.
        /// </summary>
        /// <param name="testName">Name of the test.</param>
        public static void Start(string testName)
        {
            Start(testName, EmptyStringArray);
        }

        /// <summary>
        /// Starts the specified test.
        /// </summary>
        /// <param name="testName">Name of the test.</param>
        /// <param name="identifier">The identifier to define the specific test is being performed.</param>
        public static void Start(string testName, String identifier)
        {
            Start(testName, new String[] { identifier });
        }

        /// <summary>
        /// Starts the specified test.
        /// </summary>
        /// <param name="testName">Name of the test.</param>
        /// <param name="identifiers">The identifiers to define the specific test is being performed.</param>
        public static void Start(string testName, params String[] identifiers)
        {
            lock (Sync)
            {
                if (!enabled)
                {
                    return;
                }

                List<KeyValuePair<double, string[]>> testList;
                if (Log.ContainsKey(testName))
                {
                    testList = Log[testName];
                }
                else
                {
                    testList = new List<KeyValuePair<double, string[]>>();
                    Log[testName] = testList;
                }

                // The check is Count >= limit, so no entry is added past the limit.
                if (testList.Count >= TEST_LIMIT)
                {
                    return;
                }

                // The timestamp comes first; the output writes Value[0] as the date column.
                List<string> benchmarkData = new List<string>(new String[] { DateTime.Now.ToString() });
                benchmarkData.AddRange(identifiers);

                KeyValuePair<double, string[]> benchmark = new KeyValuePair<double, string[]>(Environment.TickCount, benchmarkData.ToArray());
                testList.Add(benchmark);
                OpenTests.Add(testName);
            }
        }

        /// <summary>
        /// Stops the specified test.
        /// </summary>
        /// <param name="testName">Name of the test.</param>
        public static void Stop(string testName)
        {
            Stop(testName, EmptyStringArray);
        }

        /// <summary>
        /// Stops the specified test.
        /// </summary>
        /// <param name="testName">Name of the test.</param>
        /// <param name="identifier">The identifier to define the specific test is being performed.</param>
        public static void Stop(string testName, String identifier)
        {
            Stop(testName, new String[] { identifier });
        }

        /// <summary>
        /// Stops the specified test.
        /// </summary>
        /// <param name="testName">Name of the test.</param>
        /// <param name="identifiers">The identifiers to define the specific test is being performed.</param>
        public static void Stop(string testName, String[] identifiers)
        {
            lock (Sync)
            {
                if (!enabled || !Log.ContainsKey(testName))
                {
                    return;
                }

                // Only a run that Start opened is closed, so a Start ignored at the limit leaves
                // the last closed run as it is.
                if (!OpenTests.Contains(testName))
                {
                    return;
                }

                if (Log[testName].Count <= 0)
                {
                    return;
                }

                // Stop closes only the latest run, so nested or overlapping runs of one test name
                // are not paired.
                KeyValuePair<double, string[]> benchmark = Log[testName][Log[testName].Count - 1];
                string[] benchmarkData = new string[benchmark.Value.Length + identifiers.Length];
                Array.Copy(benchmark.Value, benchmarkData, benchmark.Value.Length);
                Array.Copy(identifiers, 0, benchmarkData, benchmark.Value.Length, identifiers.Length);
                // TickCount is a signed 32-bit millisecond count that wraps about every 24.9 days;
                // a span across the wrap comes out negative. Example: start 1000, stop 1250 gives
                // 250.
                Log[testName][Log[testName].Count - 1] = new KeyValuePair<double, string[]>(Environment.TickCount - benchmark.Key, benchmarkData);
                OpenTests.Remove(testName);
            }
        }

        /// <summary>
        /// Outputs the benchmarking tests results in HTML format.
        /// </summary>
        public static string OutputHTML()
        {
            lock (Sync)
            {
                string html = "";
                foreach (var testPair in Log)
                {
                    int testNumber = 1;

                    html += testPair.Key + "<br>";

                    foreach (var benchmark in testPair.Value)
                    {
                        // Each row is the run number, timestamp, duration, then identifiers,
                        // separated by tabs, which HTML collapses into spaces. This method neither
                        // checks Enabled nor clears the log.
                        html += testNumber + "\t" + benchmark.Value[0] + "\t" + benchmark.Key;
                        for (int count = 1; count < benchmark.Value.Length; count++)
                        {
                            html += "\t" + benchmark.Value[count];
                        }
                        testNumber++;
                        html += "<br>";
                    }
                    html += "<br>";
                }
                return html;
            }
        }

        /// <summary>
        /// Outputs the benchmarking tests results to a file in the specified directory or the user's personal user document directory.
        /// </summary>
        public static void Output()
        {
            lock (Sync)
            {
                if (!enabled)
                {
                    return;
                }

                foreach (var testPair in Log)
                {
                    // The test name becomes part of the file name as is, so characters that are
                    // invalid in paths make this throw.
                    string fileName = OutputDirectory + "\\" + testPair.Key + ".txt";
                    Directory.CreateDirectory(global::System.IO.Path.GetDirectoryName(fileName));
                    // Existing files are appended to, and run numbers restart at 1 with each call.
                    using (StreamWriter streamWriter = !File.Exists(fileName) ? File.CreateText(fileName) : File.AppendText(fileName))
                    {
                        int testNumber = 1;

                        foreach (var benchmark in testPair.Value.Take(testPair.Value.Count - (OpenTests.Contains(testPair.Key) ? 1 : 0)))
                        {
                            streamWriter.Write(testNumber + "\t" + benchmark.Value[0] + "\t" + benchmark.Key);
                            for (int count = 1; count < benchmark.Value.Length; count++)
                            {
                                streamWriter.Write("\t" + benchmark.Value[count]);
                            }
                            streamWriter.WriteLine();
                            testNumber++;
                        }
                        streamWriter.Close();
                    }
                }

                // Written runs are cleared, so each run is written at most once; a run still open
                // is kept for its Stop.
                Dictionary<string, KeyValuePair<double, string[]>> openRuns = Log.Where(p => OpenTests.Contains(p.Key) && p.Value.Count > 0).ToDictionary(p => p.Key, p => p.Value[p.Value.Count - 1]);
                Log.Clear();
                foreach (var openRun in openRuns)
                {
                    Log[openRun.Key] = new List<KeyValuePair<double, string[]>> { openRun.Value };
                }
            }
        }
    }
}
