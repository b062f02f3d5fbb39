using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// The texts of the resources written for the build of the reporting program (010) and its plug-ins' parts (152,
    /// 153, 154, 157, 161, 166, 167, 174), as their callers show them.
    /// </summary>
    public class ReporterResourceTextTests
    {
        /// <summary>
        /// A value out of its range (Add element's position, a loop's tolerance, a grid field) is refused with the
        /// range message, which its callers format with the quantity and its lower and upper limits.
        /// </summary>
        [Fact]
        public void TheRangeRefusalNamesTheQuantityAndItsLimits()
        {
            foreach (string message in new[]
            {
                Ralsanex.FastReporter.Common.Properties.Resources.InvalidRange_Message,
                Ralsanex.FastReporter.iOLM.Properties.Resources.InvalidRange_Message,
                Ralsanex.FastReporter.Otdr.Properties.Resource.InvalidRange_Message,
            })
            {
                Assert.Equal("Position must be between 0.1498 and 0.7987.", string.Format(message, "Position", "0.1498", "0.7987"));
            }
        }

        // Words that name a kind of resource or control, not what it shows (a tab, a label, a message...).
        private static readonly HashSet<string> KindWords = new HashSet<string>(
            "text message msg caption label lbl btn button tab panel box chk check rad radio cbo cmb combo item string str error err exception title tooltip description desc node column col control dialog dialouge form menu category grid grd txt tip info header grb grp rdb rbtn lnk cntl uctl".Split(' '));

        // Shown texts that are their key's words by meaning: a connector's and a standard's names, the view menus'
        // "as text" and "as icon" items, the configuration list's Description column, the EC vault's check in and check out.
        private static readonly HashSet<string> NamedByTheirKey = new HashSet<string>
        {
            "OptiTip", "NetworkStandard_40GBase_SR4", "DisplayEventTypeAsText", "DisplayEventTypeAsImage",
            "DisplayElementTypeasText", "DisplayElementTypeasIcon", "btnDisplayElementAsText.Text",
            "CONFIG_DIALOG_DESCRIPTION", "CheckIn", "CheckInComments", "CheckOut", "CheckOutandEdit", "DiscardCheckOut",
            "btnCheckIn.Text", "RibbonButtonCheckIn.Text",
        };

        private static string[] Words(string key)
        {
            string s = Regex.Replace(key, "([a-z])([A-Z0-9])", "$1 $2");
            s = Regex.Replace(s, "([0-9])([A-Za-z])", "$1 $2");
            s = Regex.Replace(s, "([A-Z]+)([A-Z][a-z])", "$1 $2");
            return Regex.Replace(s, "[^A-Za-z0-9]+", " ").Trim().ToLowerInvariant().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static string Letters(string text) => Regex.Replace(text.ToLowerInvariant(), "[^a-z0-9]", string.Empty);

        private static bool NamesAKind(IEnumerable<string> words)
            => words.Any(w => KindWords.Contains(w) || new[] { "text", "message", "label", "caption", "button", "panel" }.Any(k => w.Length > k.Length && w.EndsWith(k)));

        /// <summary>
        /// No text of the resources written for the build of 010, 152, 153, 154, 157, 158, 161, 162, 165, 166, 167, 172, 174 and 211 reads its
        /// key's name: the key split into words where they name the kind of resource or control ("Report ribbon tab",
        /// "Markers Tab Text", "Msg Box Trial Period Expired"), the control name's last words ("Item1", "Rad btn excel
        /// type"), in lower case where the name writes an abbreviation in capitals or with its underscore ("Otdr
        /// settings", "Lock ba", "Lock_a a"), a message's words after its Message/Msg/Err prefix with no sentence ("Fail
        /// to access file: {0}"), a generated label's number ("4" for label4), or a window titled with its class's name
        /// ("Set spans by distance form"). ConfigStrings.resx holds the names of settings (data).
        /// </summary>
        [Fact]
        public void NoTextReadsItsKeyName()
        {
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", ".."));
            var found = new List<string>();
            foreach (string part in new[] { "010_", "152_", "153_", "154_", "157_", "158_", "161_", "162_", "165_", "166_", "167_", "172_", "174_", "211_" })
            {
                foreach (string file in Directory.GetDirectories(root, part + "*").SelectMany(d => Directory.GetFiles(Path.Combine(d, "src"), "*.resx", SearchOption.AllDirectories)))
                {
                    if (Path.GetFileName(file) == "ConfigStrings.resx")
                    {
                        continue;
                    }

                    var document = new XmlDocument();
                    document.Load(file);
                    foreach (XmlElement data in document.DocumentElement.GetElementsByTagName("data"))
                    {
                        if (data.HasAttribute("type") || data.HasAttribute("mimetype"))
                        {
                            continue;
                        }

                        string key = data.GetAttribute("name");
                        string value = data["value"]?.InnerText ?? string.Empty;
                        string letters = Letters(Regex.Replace(value, @"\{\d+\}", string.Empty));
                        if (letters.Length == 0 || NamedByTheirKey.Contains(key))
                        {
                            continue;
                        }

                        string control = key.Split('.')[0];
                        string[] keyWords = Words(key), controlWords = Words(control);
                        bool glued = Regex.IsMatch(value, "[A-Za-z][0-9]|[0-9][A-Za-z]");
                        string[] nameWords = Regex.Replace(Regex.Replace(Regex.Replace(control, "([a-z])([A-Z0-9])", "$1 $2"), "([0-9])([A-Za-z])", "$1 $2"), "([A-Z]+)([A-Z][a-z])", "$1 $2").Split(new[] { ' ', '_' }, StringSplitOptions.RemoveEmptyEntries);
                        string title = Path.GetFileNameWithoutExtension(file);
                        bool readsName =
                            (letters == Letters(key) && keyWords.Length > 1 && (NamesAKind(keyWords) || glued))
                            || (letters == Letters(control) && controlWords.Length > 1 && (NamesAKind(controlWords) || glued || !key.EndsWith(".Text")) && key.Contains("."))
                            || new[] { keyWords, controlWords }.Any(w => Enumerable.Range(1, Math.Max(0, w.Length - 1)).Any(i => letters == string.Concat(w.Skip(i)) && (NamesAKind(w.Skip(i)) || glued)))
                            || (keyWords.Length > 1 && new[] { "message", "msg", "err", "error" }.Contains(keyWords[0]) && letters == string.Concat(keyWords.SkipWhile(w => w == "message" || w == "msg" || w == "err" || w == "error" || w == "box")) && !Regex.IsMatch(value.Trim(), "[.:?!]$"))
                            || (Regex.IsMatch(value.Trim(), "^[0-9]+$") && Regex.IsMatch(control, "[A-Za-z]" + value.Trim() + "$"))
                            || (Regex.IsMatch(control, "[a-z]") && value.Trim().Contains(" ") && !Regex.IsMatch(value.Substring(1), "[A-Z]") && Enumerable.Range(1, Math.Max(0, nameWords.Length - 1)).Any(i => letters == Letters(string.Concat(nameWords.Skip(i))) && (value.Contains("_") || nameWords.Skip(i).Any(w => w.Length > 1 && w == w.ToUpperInvariant() && Regex.IsMatch(w, "[A-Z]")))))
                            || (key == "$this.Text" && letters == Letters(title) && NamesAKind(Words(title)));
                        if (readsName)
                        {
                            found.Add(file.Substring(root.Length + 1) + ": " + key + " = " + value);
                        }
                    }
                }
            }

            Assert.True(found.Count == 0, string.Join(Environment.NewLine, found));
        }

        /// <summary>
        /// Every key that the OTDR and OLM plug-ins (152, 157) and their loopback wizard (170) read from the host's common
        /// resources (161, the ResourceManager the host registers) through ServiceRepository.ResourceManager or
        /// CommonResourceManager.GetString has a text there: the loopback pages' and steps' captions, column names, buttons
        /// and messages.
        /// </summary>
        [Fact]
        public void EveryCommonKeyThePlugInsReadHasAText()
        {
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", ".."));
            var keys = new[] { "152_", "157_", "170_" }
                .SelectMany(part => Directory.GetDirectories(root, part + "*"))
                .SelectMany(d => Directory.GetFiles(Path.Combine(d, "src"), "*.cs", SearchOption.AllDirectories))
                .SelectMany(file => Regex.Matches(File.ReadAllText(file), @"ServiceRepository\.(?:Common)?ResourceManager\.GetString\(\s*@?""([^""]+)""").Cast<Match>())
                .Select(m => m.Groups[1].Value)
                .Distinct()
                .ToList();
            var common = new System.Resources.ResourceManager("Ralsanex.FastReporter.Common.Properties.Resources", typeof(Ralsanex.FastReporter.Common.Properties.Resources).Assembly);

            Assert.Contains("OverviewStepCaption", keys);
            Assert.Empty(keys.Where(key => string.IsNullOrWhiteSpace(common.GetString(key))));
        }
    }
}
