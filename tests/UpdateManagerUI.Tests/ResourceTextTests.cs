using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using Xunit;

namespace UpdateManagerUI.Tests
{
    /// <summary>
    /// The texts of 132's Properties/Resources.resx (written for the build), as its windows and message boxes show them.
    /// </summary>
    public class ResourceTextTests
    {
        // Words that name a kind of resource or control, not what it shows.
        static readonly string[] KindWords = { "text", "message", "msg", "caption", "label", "lablel", "lbl", "btn", "button", "header", "title", "error" };

        // Message box captions that read "Error"; the Norrazo About view's address lines, which no window opens.
        static readonly string[] NotKeyNames = { "Application_Error", "Eula_Error", "About_NorrazoAddrs1", "About_NorrazoAddrs2", "About_NorrazoAddrs3" };

        /// <summary>
        /// No text reads its key's name: the key's last words where they name the kind of control or message ("Btn
        /// cancel", "Sys upgrade msg1", "Lablel header", "Error handling message1") or glue a number to a word.
        /// </summary>
        [Fact]
        public void NoTextReadsItsKeyName()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "132_RalsanexPlatformUpdateManager", "src", "Properties", "Resources.resx");
            var document = new XmlDocument();
            document.Load(file);
            var found = new List<string>();
            foreach (XmlElement data in document.DocumentElement.GetElementsByTagName("data"))
            {
                string key = data.GetAttribute("name"), value = data["value"].InnerText;
                if (data.HasAttribute("type") || NotKeyNames.Contains(key))
                    continue;
                string[] words = Regex.Replace(Regex.Replace(key, "([a-z])([A-Z0-9])", "$1 $2"), "[^A-Za-z0-9]+", " ").Trim().ToLowerInvariant().Split(' ');
                string letters = Regex.Replace(value.ToLowerInvariant(), "[^a-z0-9]", string.Empty);
                bool glued = Regex.IsMatch(value, "[A-Za-z][0-9]");
                if (Enumerable.Range(0, words.Length).Any(i => letters == string.Concat(words.Skip(i)) && (glued || words.Skip(i).Any(w => KindWords.Contains(w)))))
                    found.Add(key + " = " + value);
            }

            Assert.True(found.Count == 0, string.Join(Environment.NewLine, found));
        }

        /// <summary>
        /// The summary's system upgrade line names the upgrade, the unit and the system image its callers fill in.
        /// </summary>
        [Fact]
        public void TheSystemUpgradeLineNamesTheUpgradeTheUnitAndTheSystemImage()
        {
            Assert.Equal("Install system upgrade 3 on the FTB-200 (system image 2.1) first.",
                string.Format(Ralsanex.Platform.UpdateManager.Properties.Resources.SysUpgradeMsg2, 3, "FTB-200", "2.1"));
        }
    }
}
