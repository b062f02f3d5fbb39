using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    /// <summary>
    /// Gives the names of alarm and error values. The instrument names a value by its enum type's
    /// name and its number; the features register the enums they know while they are in the test.
    /// </summary>
    internal class AlarmErrorEnumTranslationService : IAlarmErrorEnumTranslationService
    {
        private readonly Dictionary<string, Type> m_alarms = new Dictionary<string, Type>();
        private readonly Dictionary<string, Type> m_errors = new Dictionary<string, Type>();

        public void RegisterAlarm<Generic>()
        {
            lock (m_alarms) m_alarms[typeof(Generic).Name] = typeof(Generic);
        }

        public void UnRegisterAlarm<Generic>()
        {
            lock (m_alarms) m_alarms.Remove(typeof(Generic).Name);
        }

        public string GetAlarmEnumValueAsString(string alarmEnumTypeAsString, int value)
        {
            return GetValueAsString(m_alarms, alarmEnumTypeAsString, value);
        }

        public void RegisterError<Generic>()
        {
            lock (m_errors) m_errors[typeof(Generic).Name] = typeof(Generic);
        }

        public void UnRegisterError<Generic>()
        {
            lock (m_errors) m_errors.Remove(typeof(Generic).Name);
        }

        public string GetErrorEnumValueAsString(string errorEnumTypeAsString, int value)
        {
            return GetValueAsString(m_errors, errorEnumTypeAsString, value);
        }

        public bool ContainsAlarm(string alarmEnumTypeAsString, int value)
        {
            return Contains(m_alarms, alarmEnumTypeAsString, value);
        }

        public bool ContainsError(string errorEnumTypeAsString, int value)
        {
            return Contains(m_errors, errorEnumTypeAsString, value);
        }

        private static bool Contains(Dictionary<string, Type> enums, string enumTypeAsString, int value)
        {
            Type enumType;
            lock (enums)
            {
                if (enumTypeAsString == null || !enums.TryGetValue(enumTypeAsString, out enumType))
                    return false;
            }
            return Enum.IsDefined(enumType, Enum.ToObject(enumType, value));
        }

        /// <summary>
        /// A value of an enum not registered, or not in its enum, is given as its number.
        /// </summary>
        private static string GetValueAsString(Dictionary<string, Type> enums, string enumTypeAsString, int value)
        {
            Type enumType;
            lock (enums)
            {
                if (enumTypeAsString == null || !enums.TryGetValue(enumTypeAsString, out enumType))
                    return value.ToString();
            }
            return Enum.GetName(enumType, Enum.ToObject(enumType, value)) ?? value.ToString();
        }
    }
}
