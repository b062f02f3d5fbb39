/*
 * Holds one advertised service: its type, port and a dictionary of TXT key-value pairs. Typed
 * setters and getters convert to and from strings, with booleans encoded by presence: a true flag
 * is stored as a key with a null value and a false flag by removing the key. GetTextRecords
 * flattens the dictionary into "key" or "key=value" strings for output.
 */
using System;
using System.Collections.Generic;

namespace Com.Dorlerex.Zeroconf
{
    public class Service
    {
        public const string TxtRecTrue = "T";

        public Dictionary<string, string> TxtRecs { get; private set; }

        public Service(string serviceType, int port)
        {
            ServiceType = serviceType;
            Port = port;
            TxtRecs = new Dictionary<string, string>();
        }

        /// <summary>
        /// Shares the other service's TxtRecs dictionary rather than copying it, so later edits
        /// through either object show in both.
        /// </summary>
        protected Service(Service other)
        {
            ServiceType = other.ServiceType;
            Port = other.Port;
            TxtRecs = other.TxtRecs;
        }

        public string ServiceType { get; }

        public int Port { get; }

        public IEnumerable<string> GetTextRecords()
        {
            var txtDictionary = new List<string>();
            foreach (var key in TxtRecs.Keys)
            {
                string value = TxtRecs[key];
                // Null or empty values become a bare key, e.g. a true flag gives "jobs" while
                // TxtVer 1 gives "txtvers=1".
                if (string.IsNullOrEmpty(value))
                    txtDictionary.Add(key);
                else
                    txtDictionary.Add(key + "=" + value);
            }
            return txtDictionary;
        }

        public void SetValue(string key, string value)
        {
            TxtRecs[key] = value;
        }

        public void SetValue(string key, int value)
        {
            TxtRecs[key] = value.ToString();
        }

        public void SetValue(string key, bool value)
        {
            // Boolean values are true or absent
            if (value)
                TxtRecs[key] = null;
            else if (TxtRecs.ContainsKey(key))
                TxtRecs.Remove(key);
        }

        public string GetValue(string key)
        {
            if (TxtRecs.TryGetValue(key, out string value))
                return value;
            else
                return null;
        }

        public int GetInt(string key)
        {
            if (TxtRecs.TryGetValue(key, out string value) && int.TryParse(value, out var intValue))
                return intValue;
            else
                return 0;
        }

        public bool GetBool(string key)
        {
            // Boolean values are true or absent
            if (TxtRecs.TryGetValue(key, out string value))
            {
                // A bare key counts as true; any other value is true only when it equals "T"
                // exactly, case-sensitively.
                if (string.IsNullOrEmpty(value))
                    return true;
                else
                    return value.Equals(TxtRecTrue);
            }
            else
                return false;
        }
    }
}
