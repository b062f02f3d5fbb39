/*
 * Loads the appSettings key/value pairs from an App.config file beside this assembly into a static
 * collection, once, on first use of the class; a missing file makes that first use fail.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Xml;


namespace Ralsanex.TestFlow.Persistency
{
    public static class SettingsConfiguration
    {
        static SettingsConfiguration()
        {
            // CodeBase is a file URI, so it is turned into a local path to find the assembly's
            // folder.
            var codeBasePath = new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath;
            var codeDir = Path.GetDirectoryName(codeBasePath);
            var fullPath = Path.Combine(codeDir, "App.config");

            if (!File.Exists(fullPath))
            {
                // Because it is thrown from the static constructor, this reaches callers as a
                // TypeInitializationException, and the class stays unusable for the rest of the
                // process.
                throw new FileNotFoundException(string.Format("Application configuration file '{0}' not found.", fullPath));
            }

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(fullPath);

            XmlNodeList appSettings = doc.GetElementsByTagName("appSettings");
            Settings = new NameValueCollection();
            foreach (var appSetting in appSettings)
            {
                var childNodes = ((XmlNode)appSetting).ChildNodes;
                foreach (XmlNode childNode in childNodes)
                {
                    if (childNode.NodeType != XmlNodeType.Element)
                    {
                        continue;
                    }

                    Settings.Add(childNode.Attributes["key"].Value, childNode.Attributes["value"].Value);
                }
            }
        }

        public static NameValueCollection Settings;
    }
}
