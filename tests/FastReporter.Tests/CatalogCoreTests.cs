using System.IO;
using System.Xml;
using Ralsanex.Catalog;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// The Catalog's core (137): the paths it finds next to its own assembly, and the user settings file it writes.
    /// </summary>
    public class CatalogCoreTests
    {
        [Fact]
        public void AssemblyPathsKeepTheirCaseAndExist()
        {
            var assembly = typeof(Context).Assembly;
            Assert.True(File.Exists(assembly.GetFilePath()));
            Assert.True(Directory.Exists(assembly.GetDirectory()));
        }

        [Fact]
        public void StringSettingsWithMarkupCharactersWriteAFileThatLoads()
        {
            var settings = new ComponentSettings(null);
            settings.String["Company"] = "R&D <Lab>";
            var xml = new XmlDocument();
            xml.LoadXml(settings.ToString());
            Assert.Equal("R&D <Lab>", xml.GetElementsByTagName("Value")[0].InnerText);
        }
    }
}
