// Stand-in for 7-Zip's console program 7za.exe: the one command the VPN installer (069) gives it,
// "e -aoa <archive> -o<folder>", for a zip archive: every file is extracted into the folder without
// its subfolders, existing files are overwritten.
using System;
using System.IO;
using System.IO.Compression;

namespace SevenZip
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2 || args[0] != "e")
            {
                Console.Error.WriteLine("usage: 7za e [-aoa] <archive> -o<folder>");
                return 7;
            }
            string archive = null;
            string folder = Directory.GetCurrentDirectory();
            for (int i = 1; i < args.Length; i++)
            {
                if (args[i].StartsWith("-o", StringComparison.Ordinal))
                    folder = args[i].Substring(2);
                else if (!args[i].StartsWith("-", StringComparison.Ordinal))
                    archive = args[i];
            }
            try
            {
                Directory.CreateDirectory(folder);
                using (ZipArchive zip = ZipFile.OpenRead(archive))
                {
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        if (entry.Name.Length > 0)
                            entry.ExtractToFile(Path.Combine(folder, entry.Name), true);
                    }
                }
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                return 2;
            }
        }
    }
}
