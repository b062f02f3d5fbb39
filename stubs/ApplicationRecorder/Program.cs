// Stand-in for a module application started by the application launcher (062): appends the arguments it
// was started with, as one line, to the file named by the environment variable APPLICATION_RECORDER_FILE.
using System;
using System.IO;

namespace ApplicationRecorder
{
    static class Program
    {
        static int Main(string[] args)
        {
            string file = Environment.GetEnvironmentVariable("APPLICATION_RECORDER_FILE");
            if (string.IsNullOrEmpty(file))
            {
                Console.Error.WriteLine("APPLICATION_RECORDER_FILE is not set.");
                return 1;
            }
            File.AppendAllText(file, string.Join(" ", args) + Environment.NewLine);
            return 0;
        }
    }
}
