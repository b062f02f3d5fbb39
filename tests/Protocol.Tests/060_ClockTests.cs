using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFInterfaceTypes;
using Xunit;
using ClockTexts = Ralsanex.Protocol.Client.Clock.Properties.LanguageResources;
using ClockImages = Ralsanex.Protocol.Client.Clock.Properties.Resources;

namespace Protocol.Tests
{
    /// <summary>
    /// The clock feature (060): the clock interface captions follow the module's European standard option, and the
    /// clock synchronization page's status icon follows the loss-of-clock alarm.
    /// </summary>
    public class ClockTests
    {
        private sealed class Provider : IDbConnectorsGlobalizationModelProvider
        {
            public IInterfaceCapabilities InterfaceCapabilities { get; set; }
        }

        private static IDbClockInterfaceNameGlobalizationProcessor Captions(bool european)
        {
            var capabilities = new ConnectorsTests.Recorder();
            capabilities.Answers["get_IsEuropeanStandardEnabled"] = european;
            var processor = new DbClockGlobalizationProcessor(new ConnectorsTests.Distribution());
            processor.ConnectModels(new Provider { InterfaceCapabilities = ConnectorsTests.Recorder.For<IInterfaceCapabilities>(capabilities) });
            return processor;
        }

        [Fact]
        public void ClockInterfaceCaptionsFollowTheEuropeanStandardOption()
        {
            IDbClockInterfaceNameGlobalizationProcessor normal = Captions(false);
            Assert.Equal(ClockTexts.E1, normal.E1Caption);
            Assert.Equal(ClockTexts.Ds1, normal.Ds1Caption);

            IDbClockInterfaceNameGlobalizationProcessor european = Captions(true);
            Assert.Equal(ClockTexts.EuropeanE1, european.E1Caption);
            Assert.Equal(ClockTexts.EuropeanE1Bnc, european.E1BncCaption);
            Assert.NotEqual(normal.Ds1Caption, european.Ds1Caption);
        }

        /// <summary>Hands out one image per resource name, so the icon a page shows can be told by its instance.</summary>
        private sealed class OneImageEach : ResourceManager
        {
            private readonly ResourceManager m_resources;
            private readonly Dictionary<string, object> m_objects = new Dictionary<string, object>();

            public OneImageEach(ResourceManager resources) { m_resources = resources; }

            public override object GetObject(string name, CultureInfo culture)
            {
                object value;
                if (!m_objects.TryGetValue(name, out value))
                    m_objects[name] = value = m_resources.GetObject(name, culture);
                return value;
            }
        }

        [Fact]
        public void TheClockStatusIconShowsFailWhileLossOfClockIsPresent()
        {
            // A present loss of clock showed the pass icon; only a masked alarm gave the fail icon.
            FieldInfo field = typeof(ClockImages).GetField("resourceMan", BindingFlags.NonPublic | BindingFlags.Static);
            ResourceManager resources = ClockImages.ResourceManager;
            field.SetValue(null, new OneImageEach(resources));
            try
            {
                using (var page = new ClockSyncPage())
                {
                    var icon = (Label)page.Controls.Find("m_lbClockSyncIcon", true).Single();

                    page.ClockStatusIcon = AlarmState.Present;
                    Assert.Same(ClockImages.ClockSync16x16Fail, icon.Image);

                    page.ClockStatusIcon = AlarmState.Absent;
                    Assert.Same(ClockImages.ClockSync16x16Pass, icon.Image);
                }
            }
            finally
            {
                field.SetValue(null, resources);
            }
        }
    }
}
