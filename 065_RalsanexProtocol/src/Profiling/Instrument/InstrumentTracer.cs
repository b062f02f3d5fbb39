/*
 * Sends trace text to one shared ConsoleOutput named "tracer"; Write and WriteLine forward to it,
 * and Instance exposes it.
 */
namespace Ralsanex.Protocol.Profiling.Instrument
{
    public static class InstrumentTracer
    {
        /// <summary>
        /// Created once for the class and shared by all callers.
        /// </summary>
        private static ConsoleOutput s_consoleOutput = new ConsoleOutput("tracer");


        public static ConsoleOutput Instance
        {
            get
            {
                return s_consoleOutput;
            }
        }

        public static void Write(string outputString)
        {
            s_consoleOutput.Write(outputString);
        }

        public static void WriteLine(string outputString)
        {
            s_consoleOutput.WriteLine(outputString);
        }
    }
}
