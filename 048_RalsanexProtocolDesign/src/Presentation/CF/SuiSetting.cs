using System.Collections.Generic;

namespace Ralsanex.Protocol.Design.Presentation.CF
{
    /// <summary>
    /// A configuration setting of type <typeparamref name="T"/> (int, bool, double, long or string); setting a
    /// new value raises <see cref="SettingChanged"/>, upon which the setting manager saves the settings.
    /// </summary>
    public class SuiSetting<T> : ISuiSetting
    {
        private T m_value;

        public SuiSetting(T value)
        {
            m_value = value;
        }

        public event SettingChangedEventHandler SettingChanged;

        public T Value
        {
            get { return m_value; }
            set
            {
                if (EqualityComparer<T>.Default.Equals(m_value, value))
                    return;

                m_value = value;
                SettingChangedEventHandler handler = SettingChanged;
                if (handler != null)
                    handler();
            }
        }
    }
}
