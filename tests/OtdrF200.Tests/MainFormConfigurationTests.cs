using System;
using Ralsanex.Kernos.UI.Framework.Configuration;
using Xunit;

namespace OtdrF200.Tests
{
    /// <summary>
    /// 029: the main form layout chosen from the detected platform's model name.
    /// </summary>
    public class MainFormConfigurationTests
    {
        private class Detector : IPlatformDetector
        {
            public string Name;
            public string GetPlatformName() { return Name; }
        }

        [Fact]
        public void Ftb200v2TakesTheFtb200LayoutAndAnUnknownModelIsRefused()
        {
            PlatformBasedMainFormConfiguration configuration = new PlatformBasedMainFormConfiguration(new Detector { Name = "FTB-200v2" });
            Ftb200MainFormConfiguration ftb200 = new Ftb200MainFormConfiguration();
            Assert.Equal(ftb200.Size, configuration.Size);
            Assert.Equal(ftb200.TitleBarStyle, configuration.TitleBarStyle);
            Assert.Equal(ftb200.StatusBarStyle, configuration.StatusBarStyle);

            Assert.Throws<ApplicationException>(() => new PlatformBasedMainFormConfiguration(new Detector { Name = "ftb-200v2" }));
        }
    }
}
