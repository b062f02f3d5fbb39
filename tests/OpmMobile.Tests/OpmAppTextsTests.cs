using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using Ralsanex.Opm.MobileApp.Resources;
using Ralsanex.Opm.MobileApp.Views.MarkupExtensions;
using Xunit;

namespace OpmMobile.Tests
{
    /// <summary>The texts the app's pages, alerts and PDF report show, read as its markup reads them.</summary>
    public class OpmAppTextsTests
    {
        /// <summary>
        /// Every key of AppResources and every key the pages' markup translates gives a text that does not read the
        /// key's name: the key itself (a key the table lacks), or its words where they end in what only a key holds
        /// (Label, Message, Title, Website...) or join a prefix to its member (MeasurementValidity_Overrange).
        /// </summary>
        [Fact]
        public void NoShownTextReadsItsKeysName()
        {
            string[] kinds = { "Label", "Placeholder", "Message", "Title", "Header", "Button", "Description", "Footer", "Instructions",
                               "Website", "Email", "Url", "Error", "Exception", "Android", "IOS" };
            string Letters(string text) => Regex.Replace(text, "[^A-Za-z]", "").ToLowerInvariant();
            // The pages' markup as the tree holds it (a compiled page keeps no markup in the assembly).
            string views = Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "..", "215_RalsanexOpmMobileApp", "src");
            var markupKeys = from file in Directory.GetFiles(views, "*.xaml", SearchOption.AllDirectories)
                             from Match match in Regex.Matches(File.ReadAllText(file), @"Translate (?:Text=)?(\w+)")
                             select match.Groups[1].Value;
            var tableKeys = from DictionaryEntry entry in AppResources.ResourceManager.GetResourceSet(System.Globalization.CultureInfo.InvariantCulture, true, true)
                            select (string)entry.Key;

            var readingTheirKeys = (from key in markupKeys.Concat(tableKeys).Distinct()
                                    let text = (string)new TranslateExtension { Text = key }.ProvideValue(null)
                                    let words = Regex.Split(key, "(?<=[a-z])(?=[A-Z])|_")
                                    where words.Length > 1 && words.All(word => word.Length > 1) && (text == key
                                        || (Letters(text) == Letters(key) && (kinds.Contains(words.Last()) || key.Contains('_'))))
                                    select key + " = " + text).ToList();

            Assert.True(readingTheirKeys.Count == 0, string.Join("\n", readingTheirKeys));
        }
    }
}
