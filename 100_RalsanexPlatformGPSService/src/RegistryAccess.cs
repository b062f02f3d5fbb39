/*
 * Persists the GPS service's settings as values of one machine-wide registry key: the last
 * position as a binary blob, an ordered list of baud rates, a list of excluded UART name
 * fragments, a flag that turns off automatic port scanning, and a fixed COM port. Every method
 * builds the key path one level at a time with CreateSubKey, so missing keys are created on first
 * use, and it closes every handle it opened before returning. No state is kept between calls.
 * SerialDetection reads these values before each scan and writes back the baud order and the port
 * it found.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.Collections.Generic;

namespace Ralsanex.Platform.GPS.Service
{
    internal class RegistryAccess
    {
        /// <summary>
        /// Ensures HKLM\SOFTWARE\Ralsanex\GPS exists. Every accessor below opens it the same way,
        /// so each one needs write access to that hive even when it only reads.
        /// </summary>
        internal static void CreateConfigurationSubKey()
        {
            RegistryKey regkey = Registry.LocalMachine.CreateSubKey(
                "SOFTWARE",
                RegistryKeyPermissionCheck.ReadWriteSubTree);

            // Each parent handle is closed only after its child has been opened through it, and
            // the child handle stays usable on its own.
            RegistryKey parent = regkey;
            regkey = regkey.CreateSubKey(
                "Ralsanex",
                RegistryKeyPermissionCheck.ReadWriteSubTree);
            parent.Close();

            parent = regkey;
            regkey = regkey.CreateSubKey(
                "GPS",
                RegistryKeyPermissionCheck.ReadWriteSubTree);
            parent.Close();

            regkey.Close();
        }

        /// <summary>
        /// Serializes the position through Geocoordinate.ToStream into memory and stores the bytes
        /// as the binary value SavedGeocoordinate, replacing any earlier value; Flush asks for the
        /// change to be written out before the key is closed.
        /// </summary>
        internal static void SavePosition(Geocoordinate position)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                position.ToStream(stream);
                // Writing leaves the stream position at the end, so the stream must be rewound
                // first; otherwise Read would copy nothing and the stored value would hold only
                // zeros.
                stream.Seek(0, SeekOrigin.Begin);

                byte[] data = new byte[stream.Length];
                stream.Read(data, 0, data.Length);

                RegistryKey regkey = Registry.LocalMachine.CreateSubKey(
                    "SOFTWARE",
                    RegistryKeyPermissionCheck.ReadWriteSubTree);

                RegistryKey parent = regkey;
                regkey = regkey.CreateSubKey(
                    "Ralsanex",
                    RegistryKeyPermissionCheck.ReadWriteSubTree);
                parent.Close();

                parent = regkey;
                regkey = regkey.CreateSubKey(
                    "GPS",
                    RegistryKeyPermissionCheck.ReadWriteSubTree);
                parent.Close();

                regkey.SetValue("SavedGeocoordinate", data, RegistryValueKind.Binary);
                regkey.Flush();
                regkey.Close();

                stream.Close();
            }
        }

        /// <summary>
        /// Rebuilds the saved position and returns null when the value is missing, cannot be parsed
        /// or lies outside valid coordinates, so callers only ever get an in-range position or
        /// null.
        /// </summary>
        internal static Geocoordinate GetSavedPosition()
        {
            RegistryKey regkey = Registry.LocalMachine.CreateSubKey(
                    "SOFTWARE",
                    RegistryKeyPermissionCheck.ReadWriteSubTree);

            RegistryKey parent = regkey;
            regkey = regkey.CreateSubKey(
                "Ralsanex",
                RegistryKeyPermissionCheck.ReadWriteSubTree);
            parent.Close();

            parent = regkey;
            regkey = regkey.CreateSubKey(
                "GPS",
                RegistryKeyPermissionCheck.ReadWriteSubTree);
            parent.Close();

            byte[] data = (byte[])regkey.GetValue("SavedGeocoordinate", new byte[0]);
            regkey.Close();
            Geocoordinate lastPosition = null;
            try
            {
                using (MemoryStream stream = new MemoryStream(data))
                {
                    lastPosition = new Geocoordinate(stream);
                }
            }
            catch (Exception)
            {
                // Any exception from parsing, whatever its type, is treated as no saved position.
                lastPosition = null;
            }

            if(lastPosition != null)
            {
                // The bounds are written as negated comparisons so that NaN also fails them,
                // because every comparison with NaN is false: a latitude of NaN, 91 or -90.5 ends
                // in null, while exactly 90 or a longitude of -180 passes.
                if (!(lastPosition.Latitude.TotalDegrees >= -90d) ||
                    !(lastPosition.Latitude.TotalDegrees <= 90d) ||
                    !(lastPosition.Longitude.TotalDegrees >= -180d) ||
                    !(lastPosition.Longitude.TotalDegrees <= 180d))
                {
                    lastPosition = null;
                }
            }
            return lastPosition;
        }

        /// <summary>
        /// Stores the list as consecutive DWORD values BaudRate0, BaudRate1 and so on, in list
        /// order; GetBaudList returns them in that order and SerialDetection tries them in it.
        /// </summary>
        internal static void SaveBaudList(List<int> baudList)
        {
            RegistryKey regkey = Registry.LocalMachine.CreateSubKey(
                "SOFTWARE",
                RegistryKeyPermissionCheck.ReadWriteSubTree);

            RegistryKey parent = regkey;
            regkey = regkey.CreateSubKey(
                "Ralsanex",
                RegistryKeyPermissionCheck.ReadWriteSubTree);
            parent.Close();

            parent = regkey;
            regkey = regkey.CreateSubKey(
                "GPS",
                RegistryKeyPermissionCheck.ReadWriteSubTree);
            parent.Close();

            // Example: a list of 9600, 4800 and 38400 writes BaudRate0 to BaudRate2. If an older
            // list had five entries, BaudRate3 is removed below and BaudRate4 stays but is never
            // read.
            for (int i = 0; i < baudList.Count; i++)
            {
                regkey.SetValue(string.Format("BaudRate{0}", i.ToString()), baudList[i], RegistryValueKind.DWord);
            }
            // Ends the list at the new count, since GetBaudList stops at the first missing entry.
            regkey.DeleteValue(string.Format("BaudRate{0}", baudList.Count.ToString()), false);

            regkey.Flush();
            regkey.Close();
        }

        /// <summary>
        /// Reads BaudRate0, BaudRate1 and onward until a value is missing or not positive; the
        /// default of 0 for a missing value ends the loop.
        /// </summary>
        internal static List<int> GetBaudList()
        {
            List<int> result = new List<int>();

            RegistryKey regkey = Registry.LocalMachine.CreateSubKey(
                "SOFTWARE",
                RegistryKeyPermissionCheck.ReadWriteSubTree);

            RegistryKey parent = regkey;
            regkey = regkey.CreateSubKey(
                "Ralsanex",
                RegistryKeyPermissionCheck.ReadWriteSubTree);
            parent.Close();

            parent = regkey;
            regkey = regkey.CreateSubKey(
                "GPS",
                RegistryKeyPermissionCheck.ReadWriteSubTree);
            parent.Close();

            int index = 0;
            while (true)
            {
                int baud = (int)regkey.GetValue(
                    string.Format("BaudRate{0}", index),
                    0);
                // Example: BaudRate0 = 4800, BaudRate1 = 9600 and no BaudRate2 gives [4800, 9600].
                // If BaudRate0 is missing the list is empty, and SerialDetection then falls back
                // to its built-in rates.
                if (baud > 0)
                {
                    result.Add(baud);
                    index++;
                }
                else
                {
                    break;
                }
            }

            regkey.Close();

            return result;
        }

        internal static List<string> GetExcludedUartsList()
        {            
            RegistryKey regkey = Registry.LocalMachine.CreateSubKey(
                "SOFTWARE",
                RegistryKeyPermissionCheck.ReadWriteSubTree);

            RegistryKey parent = regkey;
            regkey = regkey.CreateSubKey(
                "Ralsanex",
                RegistryKeyPermissionCheck.ReadWriteSubTree);
            parent.Close();

            parent = regkey;
            regkey = regkey.CreateSubKey(
                "GPS",
                RegistryKeyPermissionCheck.ReadWriteSubTree);
            parent.Close();

            string[] excludeUarts = regkey.GetValue(
                "ExcludedUarts",
                new string[0]) as string[];

            regkey.Close();

            // The as cast yields null for a value of any other type, such as a single string, so
            // such a value is treated like having no exclusions.
            if (excludeUarts != null)
            {
                return new List<string>(excludeUarts);
            }

            return new List<string>(0);
        }

        /// <summary>
        /// Returns true only for a DWORD of 1 or the string "1"; a missing value (default 0), 2,
        /// "true" or any other data all leave automatic detection on.
        /// </summary>
        internal static bool IsAutomaticDetectionDisabled()
        {
            RegistryKey regkey = Registry.LocalMachine.CreateSubKey(
                "SOFTWARE",
                RegistryKeyPermissionCheck.ReadWriteSubTree);

            RegistryKey parent = regkey;
            regkey = regkey.CreateSubKey(
                "Ralsanex",
                RegistryKeyPermissionCheck.ReadWriteSubTree);
            parent.Close();

            parent = regkey;
            regkey = regkey.CreateSubKey(
                "GPS",
                RegistryKeyPermissionCheck.ReadWriteSubTree);
            parent.Close();

            object disabledObj = regkey.GetValue("DisableAutomaticDetection", 0);

            regkey.Close();

            if (disabledObj is Int32 && (Int32)disabledObj == 1)
            {
                return true;
            }

            if (disabledObj is string && (string)disabledObj == "1")
            {
                return true;
            }

            return false;
        }

        internal static string GetComPort()
        {
            RegistryKey regkey = Registry.LocalMachine.CreateSubKey(
                "SOFTWARE",
                RegistryKeyPermissionCheck.ReadWriteSubTree);

            RegistryKey parent = regkey;
            regkey = regkey.CreateSubKey(
                "Ralsanex",
                RegistryKeyPermissionCheck.ReadWriteSubTree);
            parent.Close();

            parent = regkey;
            regkey = regkey.CreateSubKey(
                "GPS",
                RegistryKeyPermissionCheck.ReadWriteSubTree);
            parent.Close();

            object com = regkey.GetValue(
                "tty",
                string.Empty);
            regkey.Close();

            // A DWORD is accepted only in the range 1 to 255 and formatted, so 4 becomes COM4; 0,
            // which SaveComPort writes for an invalid name, gives null.
            if (com is Int32)
            {
                int comPort = (Int32)com;
                if (comPort > 0 &&
                    comPort <= 255)
                {
                    return string.Format("COM{0}", comPort.ToString());
                }
            }
            else if (com is string)
            {
                // A string is uppercased and stripped of trailing colons, then returned if it
                // starts with COM and has more after it, so "com4:" becomes "COM4". The characters
                // after COM are not checked to be digits, and the empty default gives null.
                string comPort = ((string)com).ToUpper();
                if (comPort != null)
                {
                    if (comPort.EndsWith(":"))
                    {
                        comPort = comPort.TrimEnd(new char[] { ':' });
                    }

                    if (comPort.StartsWith("COM") && comPort.Length > 3)
                    {
                        return comPort;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Stores the port number parsed from a name such as COM12 as the DWORD tty value. A null
        /// name, a name without the COM prefix, a suffix that is not a plain integer such as "3:",
        /// or a number outside 1 to 255 all store 0, which GetComPort reads back as no port.
        /// </summary>
        internal static void SaveComPort(string comPort)
        {
            int comNumber = 0;
            if (comPort != null)
            {
                if (comPort.Length > 3 &&
                    comPort.ToUpper().StartsWith("COM"))
                {
                    Int32.TryParse(comPort.Substring(3), out comNumber);
                    if (comNumber < 1 || comNumber > 255)
                    {
                        comNumber = 0;
                    }
                }
            }

            RegistryKey regkey = Registry.LocalMachine.CreateSubKey(
                "SOFTWARE",
                RegistryKeyPermissionCheck.ReadWriteSubTree);

            RegistryKey parent = regkey;
            regkey = regkey.CreateSubKey(
                "Ralsanex",
                RegistryKeyPermissionCheck.ReadWriteSubTree);
            parent.Close();

            parent = regkey;
            regkey = regkey.CreateSubKey(
                "GPS",
                RegistryKeyPermissionCheck.ReadWriteSubTree);
            parent.Close();

            regkey.SetValue("tty", comNumber, RegistryValueKind.DWord);

            regkey.Close();
        }
    }
}
