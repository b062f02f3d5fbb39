/*
 * Times a block of code with the Windows high-resolution performance counter: the constructor
 * records a start count, and Dispose records a stop count and sends the message with the elapsed
 * seconds to NotifPerfTraceDb.Instance. Creating it in a using block therefore logs one entry per
 * block.
 */
using System;
using Instr = Ralsanex.Protocol.Instrument.Interop;
using System.Runtime.InteropServices;
using System.Threading;
using System.ComponentModel;

namespace Ralsanex.Protocol.Profiling.Instrument
{
    #region Class|NotifPerfTrace
    public class NotifPerfTrace : IDisposable
    {
        #region Class members and methods
        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceCounter(out long lpPerformanceCount);

        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceFrequency(out long lpFrequency);
        #endregion

        #region Attributes
        private long startTime;
        private long stopTime;
        private long frequency;
        private string message;
        #endregion

        #region Constructor

        public NotifPerfTrace(string message)
        {
            this.startTime = 0;
            this.stopTime = 0;
            this.message = message;

            // A failed frequency query throws Win32Exception, so Duration never divides by a
            // frequency that was not read.
            if (!QueryPerformanceFrequency(out this.frequency))
            {
                throw new Win32Exception();
            }

            Start();
        }

        #endregion

        #region Private methods

        private void Start()
        {
            // Need to wait to let other thread run (actual frame start OSD or attach delete OSD)
            Thread.Sleep(0);
            QueryPerformanceCounter(out this.startTime);
        }

        private void Stop()
        {
            QueryPerformanceCounter(out this.stopTime);
        }

        private double Duration
        {
            get
            {
                // Converts counter ticks to seconds: 30,000 ticks at a frequency of 10,000,000 per
                // second gives 0.003.
                return (double)((double)(this.stopTime - this.startTime) / (double)this.frequency);
            }

        }

        #endregion

        #region Public methods
        /// <summary>
        /// Passes the raw counter value, not seconds, to the database as the new frame's start.
        /// </summary>
        public static void StartNewFrame()
        {
            long currentTime;
            QueryPerformanceCounter(out currentTime);

            NotifPerfTraceDb.Instance.StartNewFrame(currentTime);
        }
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            // Stop must run before Duration is read; calling Dispose twice records a second entry
            // with a later stop time.
            Stop();

            NotifPerfTraceDb.Instance.AddEntry(this.message, this.Duration);
        }
        #endregion
    }
    #endregion
}
