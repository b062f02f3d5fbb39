using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Ralsanex.CalvaVel.App.Resources;
using Xunit;

namespace CalvaVelMobile.Tests
{
    /// <summary>The texts the app's pages show and the addresses its links open, as Localization gives them.</summary>
    public class CalvaVelAppTextsTests
    {
        /// <summary>
        /// No shown text reads its key's name (Err..., Status..., Url...), nor its words where the key ends in what only a
        /// key holds (Title, Msg, Question, Request, Key); the keys that are data (preferences, secure storage) aside. The
        /// links of the Support page and the disclosure open addresses.
        /// </summary>
        [Fact]
        public void NoShownTextReadsItsKeysNameAndTheLinksAreAddresses()
        {
            string[] kinds = { "TITLE", "MSG", "QUESTION", "REQUEST", "KEY" };
            string Letters(string text) => Regex.Replace(text, "[^A-Za-z0-9]", "").ToLowerInvariant();
            var texts = typeof(Localization).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => !Regex.IsMatch(p.Name, "^(PREFERENCES_|SYS_|GENERATE_TONE_|TEST_CONFIG|MONITORING_TEST_TYPE$)"))
                .Select(p => (Key: p.Name, Text: (string)p.GetValue(null))).ToList();

            var readingTheirKeys = (from t in texts
                                    where Letters(t.Text) == Letters(t.Key) || (kinds.Contains(t.Key.Split('_')[^1]) && Letters(t.Key).EndsWith(Letters(t.Text)))
                                    select t.Key + " = " + t.Text).ToList();

            Assert.True(readingTheirKeys.Count == 0, string.Join("\n", readingTheirKeys));
            Assert.All(new[] { Localization.URL_ABOUT, Localization.URL_PRIVACY, Localization.URL_SUPPORT },
                url => Assert.Equal("https", new Uri(url).Scheme));
        }
    }
}
