using System;
using System.Collections.Generic;
using System.Text;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Represents a component's user and default settings.
    /// </summary>
    public class ComponentSettings
    {
        /// <summary>
        /// Occurs when user's have been updated.
        /// </summary>
        public event EventHandler SettingsChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentSettings"/> class.
        /// </summary>
        /// <param name="ownerComponent">The owner component.</param>
        public ComponentSettings(Component ownerComponent)
        {
            // The three typed stores are independent, so one name can exist in each of them.
            this.OwnerComponent = ownerComponent;
        }

        /// <summary>
        /// Gets the owner component.
        /// </summary>
        public Component OwnerComponent { get; private set; }

        /// <summary>
        /// The boolean settings.
        /// </summary>
        internal SettingsData<bool> boolSettings = new SettingsData<bool>();

        /// <summary>
        /// The integer settings.
        /// </summary>
        internal SettingsData<int> intSettings = new SettingsData<int>();

        /// <summary>
        /// The string settings.
        /// </summary>
        internal SettingsData<string> stringSettings = new SettingsData<string>();

        /// <summary>
        /// Gets a dictionary of user <see cref="Boolean"/> settings.
        /// </summary>
        public SettingsData<bool> Bool
        {
            get { return this.boolSettings; }
        }

        /// <summary>
        /// Gets a dictionary of user <see cref="Int32"/> settings.
        /// </summary>
        public SettingsData<int> Int
        {
            get { return this.intSettings; }
        }

        /// <summary>
        /// Gets a dictionary of user <see cref="String"/> settings.
        /// </summary>
        public SettingsData<string> String
        {
            get { return this.stringSettings; }
        }

        /// <summary>
        /// Fires the changed event.
        /// </summary>
        public void FireChanged()
        {
            if (this.SettingsChanged != null)
            {
                this.SettingsChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// ToString implementation.
        /// </summary>
        /// <returns>A XML string.</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            // The output follows the Visual Studio settings file layout so it round-trips through
            // LoadFromXml.
            sb.Append("<?xml version='1.0' encoding='utf-8'?>\n");
            sb.Append("<SettingsFile xmlns=\"http://schemas.microsoft.com/VisualStudio/2004/01/settings\"");
            sb.Append(" CurrentProfile=\"(Default)\" GeneratedClassNamespace=\"\" GeneratedClassName=\"\">\n");
            sb.Append("<Profiles />\n");
            sb.Append("<Settings>\n");
            sb.Append(this.Bool.ToString());
            sb.Append(this.Int.ToString());
            sb.Append(this.String.ToString());
            sb.Append("</Settings>\n");
            sb.Append("</SettingsFile>");
            return sb.ToString();
        }

        /// <summary>
        /// Typed settings data.
        /// </summary>
        public class SettingsData<T>
        {
            #region Private Members

            /// <summary>
            /// The settings data.
            /// </summary>
            private readonly Dictionary<string, T> data = new Dictionary<string, T>();

            #endregion

            /// <summary>
            /// Gets or sets a custom data associated to settings name.
            /// </summary>
            /// <param name="settingName">Name of the setting.</param>
            public T this[string settingName]
            {
                // A missing name yields default(T), so false, 0 or null are indistinguishable from
                // stored values; use Contains to tell them apart.
                get { return this.data.ContainsKey(settingName) ? this.data[settingName] : default(T); }
                set { this.data[settingName] = value; }
            }

            /// <summary>
            /// Determines whether the specified setting exists.
            /// </summary>
            /// <param name="settingName">Name of the setting.</param>
            /// <returns>True if it's contained, false otherwise.</returns>
            public bool Contains(string settingName)
            {
                return this.data.ContainsKey(settingName);
            }

            /// <summary>
            /// Removes the specified setting.
            /// </summary>
            /// <param name="settingName">Name of the setting.</param>
            public void Remove(string settingName)
            {
                if (this.data.ContainsKey(settingName))
                {
                    this.data.Remove(settingName);
                }
            }

            /// <summary>
            /// Determines whether a setting is being held.
            /// </summary>
            /// <param name="settingName">Name of the setting.</param>
            /// <returns>True if the setting holds a value, false otherwise.</returns>
            public bool IsValid(string settingName)
            {
                if (Contains(settingName))
                {
                    // The stored value is converted to a string and reparsed, so for bool and int
                    // this checks that its text form parses, using the current culture.
                    var val = Convert.ToString(this[settingName]);
                    if (val != null && val.Trim().Length > 0)
                    {
                        int intVal;
                        if (typeof (T) == typeof (int))
                        {
                            return Int32.TryParse(val, out intVal);
                        }

                        double dblVal;
                        if (typeof (T) == typeof (double))
                        {
                            return Double.TryParse(val, out dblVal);
                        }

                        bool boolVal;
                        if (typeof (T) == typeof (bool))
                        {
                            return Boolean.TryParse(val, out boolVal);
                        }

                        // Any non-blank value of another type counts as valid.
                        return true;
                    }
                }

                return false;
            }

            /// <summary>
            /// ToString implementation.
            /// </summary>
            /// <returns>A XML string.</returns>
            public override string ToString()
            {
                var sb = new StringBuilder();
                var typeName = typeof (T).ToString();
                foreach (var pair in this.data)
                {
                    // Names and values are XML escaped, so a value containing "<" or "&" still
                    // produces a file that loads.
                    sb.AppendFormat("<Setting Name=\"{0}\" Type=\"{1}\" Scope=\"User\">\n", System.Security.SecurityElement.Escape(pair.Key), typeName);
                    // A bool is written as "True" or "False", which Boolean.Parse accepts on
                    // reload.
                    sb.AppendFormat("<Value Profile=\"(Default)\">{0}</Value>\n", System.Security.SecurityElement.Escape(Convert.ToString(pair.Value)));
                    sb.Append("</Setting>\n");
                }

                return sb.ToString();
            }
        }
    }
}
