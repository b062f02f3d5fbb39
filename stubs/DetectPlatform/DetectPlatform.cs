// Stand-in for DetectPlatform.exe, the instrument's device query. It reads the device type from a data
// file instead of the hardware: the file named by DETECTPLATFORM_FILE, else device-type.txt beside it.
// Its first line is a device name (PC, FTB-400, IQS-500, IQS-600, FTB-500, FTB-200v2, FTB-1) or the
// number of one; the exit code is that type. An unknown name or a missing file exits with 1 (undefined).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace DetectPlatform
{
    static class Program
    {
        static readonly Dictionary<string, int> DeviceTypes = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
        {
            { "PC", 0 }, { "FTB-400", 3 }, { "IQS-500", 5 }, { "IQS-600", 6 }, { "FTB-500", 7 }, { "FTB-200v2", 8 }, { "FTB-1", 11 },
        };

        static int Main()
        {
            string file = Environment.GetEnvironmentVariable("DETECTPLATFORM_FILE");
            if (string.IsNullOrEmpty(file))
            {
                // Its callers start it by a path joined with a backslash, which Mono keeps in the
                // program's location; the folder is taken after that backslash is made a separator.
                string location = Assembly.GetEntryAssembly().Location.Replace('\\', Path.DirectorySeparatorChar);
                file = Path.Combine(Path.GetDirectoryName(location), "device-type.txt");
            }
            if (!File.Exists(file))
                return 1;

            string[] lines = File.ReadAllLines(file);
            string device = lines.Length > 0 ? lines[0].Trim() : "";
            int type;
            if (DeviceTypes.TryGetValue(device, out type) || int.TryParse(device, out type))
                return type;
            return 1;
        }
    }
}
