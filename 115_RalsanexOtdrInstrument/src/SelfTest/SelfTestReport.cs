using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Ralsanex.Otdr.Instrument.SelfTest
{
    /// <summary>
    /// The report of a self-test run: one entry per test and wavelength, and the error that
    /// stopped a test, if any.
    /// </summary>
    [Serializable]
    public class SelfTestReport
    {
        public SelfTestReport()
        {
            Data = new List<SelfTestData>();
        }

        /// <summary>Gets the entries, in the order the tests ran.</summary>
        public List<SelfTestData> Data { get; private set; }

        /// <summary>Gets or sets the error that stopped a test, or null.</summary>
        public SelfTestError Error { get; set; }

        /// <summary>Gets the date the run started.</summary>
        public DateTime Date { get; internal set; }

        /// <summary>
        /// Writes the report to the stream (binary serialization).
        /// </summary>
        public static void SaveReport(SelfTestReport report, Stream stream)
        {
            if (report == null)
                throw new ArgumentNullException("report");
            if (stream == null)
                throw new ArgumentNullException("stream");
            new BinaryFormatter().Serialize(stream, report);
        }
    }

    /// <summary>
    /// One entry of a self-test report: the settings of the test and its results.
    /// </summary>
    [Serializable]
    public class SelfTestData
    {
        public SelfTestData(SelfTestName name, SelfTestSettings settings, SelfTestBase results)
        {
            Name = name;
            Settings = settings;
            Results = results;
        }

        public SelfTestName Name { get; private set; }

        public SelfTestSettings Settings { get; private set; }

        public SelfTestBase Results { get; private set; }
    }

    /// <summary>
    /// The settings a self-test ran with.
    /// </summary>
    [Serializable]
    public class SelfTestSettings
    {
        public SelfTestSettings(double wavelength)
        {
            Wavelength = wavelength;
        }

        /// <summary>Gets the wavelength [m].</summary>
        public double Wavelength { get; private set; }
    }

    /// <summary>
    /// The error that stopped a self-test.
    /// </summary>
    [Serializable]
    public class SelfTestError
    {
        public SelfTestError(Exception originalException)
        {
            OriginalException = originalException;
            Message = originalException.Message;
        }

        public Exception OriginalException { get; private set; }

        public string Message { get; private set; }
    }
}
