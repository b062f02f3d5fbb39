// Writes the registry values of a seed file (hive\key|name|value per line, '#' starts a comment) with
// Microsoft.Win32.Registry, i.e. into Mono's own registry store. "$ROOT" in a value is replaced by the
// first argument after the file.
using System;
using System.IO;
using Microsoft.Win32;

static class RegistrySeed
{
    static void Main(string[] args)
    {
        string root = args.Length > 1 ? args[1] : Directory.GetCurrentDirectory();
        foreach (string line in File.ReadAllLines(args[0]))
        {
            if (line.Trim().Length == 0 || line.StartsWith("#"))
                continue;
            string[] parts = line.Split('|');
            int hive = parts[0].IndexOf('\\');
            RegistryKey baseKey = parts[0].Substring(0, hive) == "HKCU" ? Registry.CurrentUser : Registry.LocalMachine;
            using (RegistryKey key = baseKey.CreateSubKey(parts[0].Substring(hive + 1)))
            {
                key.SetValue(parts[1], parts[2].Replace("$ROOT", root));
            }
        }
    }
}
