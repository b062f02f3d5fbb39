using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Xml;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Represents component settings.
    /// </summary>
    public class ComponentSettingsFactory
    {
        /// <summary>
        /// Settings file extension. This allows to have as many settings files as needed using partial classes.
        /// </summary>
        internal const string SETTINGS_FILE_EXTENSION = ".settings";

        /// <summary>
        /// The bool system type.
        /// </summary>
        private static readonly Type BoolType = typeof(bool);

        /// <summary>
        /// The int system type.
        /// </summary>
        private static readonly Type IntType = typeof(int);

        /// <summary>
        /// Creates a new <see cref="ComponentSettings"/> object.
        /// This object is loaded with a component library embedded Settings file.
        /// </summary>
        /// <param name="component">The owner component.</param>
        /// <returns>A setting instance.</returns>
        public static ComponentSettings CreateFromEmbeddedSettings(Component component)
        {
            try
            {
                var settings = new ComponentSettings(component);
                // Every embedded resource ending in ".settings" is merged in resource order; a
                // later one overwrites keys from an earlier one.
                foreach (string resourceName in component.Assembly.GetManifestResourceNames())
                {
                    if (resourceName.EndsWith(SETTINGS_FILE_EXTENSION))
                    {
                        using (var reader = new StreamReader(component.Assembly.GetManifestResourceStream(resourceName)))
                        {
                            LoadFromXml(settings, reader.ReadToEnd());
                        }
                    }
                }

                return settings;
            }
            catch (Exception)
            {
                // Any failure discards all embedded defaults and yields null, not a partial set.
                return null;
            }
        }

        /// <summary>
        /// Loads the user settings.
        /// </summary>
        /// <param name="component">The component.</param>
        public static void LoadUserSettings(Component component)
        {
            try
            {
                var settings = component.Settings;
                if (settings == null)
                {
                    settings = new ComponentSettings(component);
                    component.Settings = settings;
                }

                // The directory is not created when reading; a missing file leaves the defaults
                // unchanged.
                string settingsFilePath = GetUserSettingsFilePath(component, false);
                if (File.Exists(settingsFilePath))
                {
                    using (var reader = new StreamReader(settingsFilePath))
                    {
                        LoadFromXml(settings, reader.ReadToEnd());
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Saves the user settings.
        /// </summary>
        /// <param name="component">The component.</param>
        public static void SaveUserSettings(Component component)
        {
            if (component.Settings != null)
            {
                string settingsFilePath = GetUserSettingsFilePath(component, true);
                try
                {
                    using (var writer = new StreamWriter(settingsFilePath))
                    {
                        writer.Write(component.Settings.ToString());
                    }
                }
                catch (Exception ex)
                {
                    // A failed save is reported to the user rather than thrown; the directory
                    // creation above runs outside the try, so its errors still propagate.
                    MessageBox.Show(ex.GetInnerMostException().Message,
                        MessageBox.DefaultTitle, null, WindowButtons.OK, WindowIcon.Error);
                }
            }
        }

        /// <summary>
        /// Loads the default settings.
        /// </summary>
        /// <param name="settings">The settings.</param>
        /// <param name="xml">The XML.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We don't know what errors we can have.")]
        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes", Justification = "We don't know what errors we can have.")]
        [SuppressMessage("Microsoft.Usage", "CA2202:DoNotDisposeObjectsMultipleTimes", Justification = "We don't care.")]
        private static void LoadFromXml(ComponentSettings settings, string xml)
        {
            var xdoc = new XmlDocument();
            // With no resolver, external entities and DTDs referenced by the file are not fetched.
            xdoc.XmlResolver = null;
            xdoc.LoadXml(xml);
            foreach (XmlNode node in xdoc.GetElementsByTagName("Setting"))
            {
                try
                {
                    string name = node.Attributes["Name"].Value;
                    // Type names are resolved by full name, e.g. "System.Boolean"; an unresolved
                    // type becomes null and the value is stored as a string.
                    var type = Type.GetType(node.Attributes["Type"].Value);
                    string value = string.Empty;
                    foreach (XmlNode child in node.ChildNodes)
                    {
                        // Only the first child's text is used as the value; a setting with no
                        // children stores an empty string.
                        value = child.InnerText;
                        break;
                    }

                    if (type == BoolType)
                    {
                        settings.boolSettings[name] = Boolean.Parse(value);
                    }
                    else if (type == IntType)
                    {
                        settings.intSettings[name] = Int32.Parse(value);
                    }
                    else
                    {
                        settings.stringSettings[name] = value;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Gets the user settings file path.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="createDir">if set to <c>true</c> creates directory.</param>
        /// <returns>The settings file path.</returns>
        private static string GetUserSettingsFilePath(Component component, bool createDir)
        {
            // With no backslash in the folder name, e.g. "GUI", the path becomes local app
            // data\Ralsanex\GUI; a name containing one is used as given.
            string folderName = component.FolderName.Trim('\\');
            if (!folderName.Contains("\\"))
            {
                folderName = Path.Combine("Ralsanex", folderName);
            }

            string settingsFileDir = Path.Combine(EnvironmentHelper.GetLocalApplicationDataFolderPath(), folderName);
            if (createDir && !Directory.Exists(settingsFileDir))
            {
                Directory.CreateDirectory(settingsFileDir);
            }

            return Path.Combine(settingsFileDir, component.SettingsFileName);
        }
    }
}
