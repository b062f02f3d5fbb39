using System.Collections;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Ralsanex.Kernos.Trial;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
using Xunit;

namespace Olm.Tests
{
    /// <summary>
    /// 064's trial gate: the licensing service (the refusing stand-in, or none listening) refuses the OLM trial, which
    /// then reads as not licensed to the unit, so the application neither offers nor starts it; and its texts.
    /// </summary>
    public class OlmCuifApplicationLayerTests
    {
        [Fact]
        public void RefusedTrialReadsAsNotLicensed()
        {
            TrialInformation information = TrialMode.GetTrialInformation("IOLM1.0:2", false);

            Assert.Equal(TrialState.OptionNotLicensed, information.TrialState);
            Assert.NotEqual(TrialState.DaysCounting, information.TrialState);
        }

        /// <summary>
        /// No text of 064's resources, written for the build, reads its own key's name (the key split into words,
        /// compared on letters and digits, placeholders aside), as "Sc lbljobid:" read SC_LBLJOBID.
        /// </summary>
        [Fact]
        public void NoTextReadsItsKeyName()
        {
            var texts = Resources.ResourceManager.GetResourceSet(CultureInfo.InvariantCulture, true, true).Cast<DictionaryEntry>()
                .Where(entry => entry.Value is string);

            Assert.Empty(texts.Where(entry => Letters(Regex.Replace((string)entry.Value, @"\{\d+[^}]*\}", string.Empty)) == Letters((string)entry.Key))
                .Select(entry => entry.Key));
        }

        private static string Letters(string text)
        {
            return Regex.Replace(text.ToLowerInvariant(), "[^a-z0-9]", string.Empty);
        }
    }
}
