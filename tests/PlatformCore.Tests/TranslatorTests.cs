using System;
using System.Globalization;
using System.IO;
using Ralsanex.Kernos.Globalization;
using Xunit;

namespace PlatformCore.Tests
{
    public class TranslatorTests
    {
        private static Translator Create()
        {
            return new Translator(typeof(TranslatorTests).Assembly.Location, "PlatformCore.Tests.TestStrings", CultureInfo.InvariantCulture);
        }

        [Fact]
        public void FindsKeywordAndRefusesUnknownOne()
        {
            Translator translator = Create();
            Assert.Equal("Save", translator.GetString("Save"));
            Assert.Equal("Save", translator.GetString((object)"Save"));
            Assert.Throws<Exception>(() => translator.GetString("Open"));
        }

        [Fact]
        public void DebugModeMarksMissingKeyword()
        {
            Translator translator = Create();
            translator.DebugMode = true;
            Assert.Equal("[?:Open]", translator.GetString("Open"));
        }

        [Fact]
        public void MissingAssemblyAndCultureFoldersThrow()
        {
            string path = Path.Combine(Path.GetTempPath(), "NoSuchFolder", "Missing.dll");
            Assert.Throws<FileNotFoundException>(() => new Translator(path, "X", new CultureInfo("fr-CA")));
        }
    }
}
