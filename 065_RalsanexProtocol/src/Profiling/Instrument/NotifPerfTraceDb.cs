/*
 * Implements the console command "notiftrace", which keeps the last 20 frames of notification
 * timings in a ring buffer. Callers open a frame with StartNewFrame, passing a performance-counter
 * reading, and record named timings into it with AddEntry. The next StartNewFrame stores the
 * finished frame and measures the seconds since the previous reading. Execute prints the stored
 * frames or empties the buffer, and one shared instance is created lazily through Instance.
 */
using System.Text;
using Ralsanex.Protocol.Instrument.Interop;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Ralsanex.Protocol.Profiling.Instrument
{
    /// <summary>
    /// Summary description for NotifPerfTraceDb.
    /// </summary>
    public class NotifPerfTraceDb : ConsoleCommand
    {
        private static NotifPerfTraceDb s_instance = null;

        // Limit at 20 trace frame
        private const int MAX_NUMBER_OF_FRAMES = 20;

        private PerfTraceFrame[] m_frameList;
        private PerfTraceFrame m_currentFrame;
        /// <summary>
        /// Slot for the next finished frame; it wraps back to 0 after slot 19, overwriting the
        /// oldest frame.
        /// </summary>
        private int m_nextFramePosition;
        /// <summary>
        /// Counts every frame saved since the last clear and is not capped at 20. It limits how
        /// many slots "all" prints and becomes each new frame's sequence number.
        /// </summary>
        private int m_numberOfFrames;

        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceCounter(out long lpPerformanceCount);

        [DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceFrequency(out long lpFrequency);

        private long m_frequency = 1000;
        private double m_lastFrameCounter = 0.0D;


        private NotifPerfTraceDb() : base( "notiftrace" )
        {
            m_frameList = new PerfTraceFrame[MAX_NUMBER_OF_FRAMES];
            m_nextFramePosition = 0;
            m_numberOfFrames = 0;

            // A failed query throws, so no instance exists without a real tick rate to divide by.
            if (!QueryPerformanceFrequency(out m_frequency))
            {
                throw new Win32Exception();
            }
        }

        /// <summary>
        /// Static method for retrieve the instance of the singleton
        /// </summary>
        /// <returns>Singleton of this class</returns>
        public static NotifPerfTraceDb Instance
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new NotifPerfTraceDb();
                }

                return s_instance;
            }
        }

        public string HelpString
        {
            get
            {
                StringBuilder txtResult = new StringBuilder();

                txtResult.Append("Dump the notification that occurs in each seconds.\r\n");
                txtResult.Append("notiftrace all: Show the notification that occurs in each second.\r\n");
                txtResult.Append("notiftrace clear: Clear the current buffer of results.\r\n");
                txtResult.Append("notiftrace help: Show the help.\r\n");

                return txtResult.ToString();
            }
        }

        public override string Execute(string[] args)
        {
            // Exactly two arguments are expected, and the second picks the action. Any other
            // count, "help" or an unknown action all return the help text.
            if (args.Length != 2)
            {
                return HelpString;
            }

            if (args[1] == "all")
            {
                StringBuilder result = new StringBuilder();

                // Once 20 or more frames are saved, every slot prints, in slot order. For example,
                // after 25 saves, slots 0-4 hold saves 21-25 and print before slots 5-19, which
                // hold saves 6-20.
                int indexLastElement = 19;

                if (m_numberOfFrames < MAX_NUMBER_OF_FRAMES)
                {
                    indexLastElement = m_numberOfFrames - 1;
                }

                // Execute the total number of cycle request
                for (int loopCommandCounter = 0; loopCommandCounter <= indexLastElement; loopCommandCounter++)
                {
                    result.Append(m_frameList[loopCommandCounter].ToString());
                }

                return result.ToString();
            }
            else if (args[1] == "clear")
            {
                // Clear the data
                m_currentFrame = null;
                // A new array drops every stored frame, and with the count back at 0 the next
                // frame gets a delta of 0.
                m_frameList = new PerfTraceFrame[MAX_NUMBER_OF_FRAMES];
                m_nextFramePosition = 0;
                m_numberOfFrames = 0;

                return "";
            }
            else if (args[1] == "help")
            {
                return HelpString;
            }
            else
            {
                return HelpString;
            }
        }

        public void AddEntry(string itemName, double newTiming)
        {
            // Timings that arrive before the first StartNewFrame or after a clear are dropped,
            // because there is no open frame.
            if (m_currentFrame != null)
            {
                m_currentFrame.AddEntry(itemName, newTiming);
            }
        }

        public void StartNewFrame(double perfCounter)
        {
            // The open frame is stored only here, so "all" never shows the frame still being
            // filled.
            if (m_currentFrame != null)
            {
                // Save the current frame in database
                m_frameList[m_nextFramePosition] = m_currentFrame;
                m_nextFramePosition++;
                m_numberOfFrames++;

                if (m_nextFramePosition >= MAX_NUMBER_OF_FRAMES)
                {
                    m_nextFramePosition = 0;
                }
            }

            double diffTime = 0.0;

            // A delta is only meaningful once a previous counter exists. For example, 3,000,000
            // ticks at 10,000,000 Hz gives 0.3 s. Note that on the very first call the count is 0,
            // so no delta is taken.
            if (m_numberOfFrames == 0)
            {

                diffTime = 0.0;
            }
            else
            {
                diffTime = (double)(perfCounter - m_lastFrameCounter) / (double)m_frequency;
            }

            m_lastFrameCounter = perfCounter;

            // Start a new frame
            m_currentFrame = new PerfTraceFrame(diffTime, m_numberOfFrames);
        }
    }
}
