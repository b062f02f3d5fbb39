using System.Collections;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Design.Presentation;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 106's string tables (Design/Presentation/Language*.resx), 048's (LanguageDesign, LanguageReportGeneration) and 019's
    /// texts, written for the build, as the program reads them: the resources embedded in the assemblies.
    /// </summary>
    public class StringTablesTests
    {
        /// <summary>
        /// A value reads its key's name when it is the key's last part split into words (at its capitals, digits and
        /// underscores) and that split shows what only a key holds: a word naming the control (Header, Label, Page,
        /// Button, Message...), a word glued to a number (Test1, Less15), or the name of the enumeration the value is a
        /// member of before the member ("Traffic Stream Shaping Mode Burst"), or the member's own type ("Alarm State
        /// Absent"); or its last two parts so split where the last names the control ("Message title"); or a unit split
        /// after its prefix letter ("M Hz", "d Bm").
        /// </summary>
        [Fact]
        public void NoStringTableValueReadsItsKeysName()
        {
            string Split(string key) => Regex.Replace(Regex.Replace(key.Replace('_', ' '), "(?<=[a-z0-9])(?=[A-Z])", " "), "(?<=[A-Z])(?=[A-Z][a-z])", " ").Trim();
            string[] controlWords = { "Header", "Label", "Page", "Button", "Message", "Msg", "Mess", "Caption", "String", "Abrev", "Err" };
            // The IPv6 header field the stream's IP page edits, the compact report's header line, the panel's two pages.
            string[] fieldNames = { "Flow Label", "Report Header", "Top Page", "Bottom Page" };
            bool ReadsItsKeysName(string key, string value)
            {
                string[] parts = key.Split('.');
                string split = Split(parts[parts.Length - 1]);
                string[] words = value.Split(' ');
                if (parts.Length > 2 && controlWords.Concat(new[] { "Title", "Description" }).Contains(parts[parts.Length - 1])
                    && string.Equals(Split(parts[parts.Length - 2]).Replace(" ", "") + parts[parts.Length - 1], value.Replace(" ", ""), System.StringComparison.OrdinalIgnoreCase))
                    return true;
                if (!string.Equals(split.Replace(" ", ""), value.Replace(" ", ""), System.StringComparison.OrdinalIgnoreCase) || fieldNames.Contains(value))
                    return false;
                string enumeration = parts.Length > 2 ? Split(parts[parts.Length - 2]) : string.Empty;
                return (words.Length > 1 && controlWords.Contains(words[words.Length - 1]))
                    || words.Any(word => Regex.IsMatch(word, "^[A-Za-z]*[a-z][A-Za-z]*[0-9]+[A-Za-z]*$") && !Regex.IsMatch(word, "^IPv[0-9]$"))
                    || words.Take(words.Length - 1).Skip(1).Any(word => word == "Type" || word == "State")
                    || (parts.Length > 2 && parts[parts.Length - 2] == "Unit" && words.Length > 1 && words.Any(word => word.Length == 1))
                    || (enumeration.Contains(" ") && value.StartsWith(enumeration + " ", System.StringComparison.OrdinalIgnoreCase)
                        && Regex.IsMatch(value.Substring(enumeration.Length), "[A-Za-z]"));
            }

            var assemblies = new[] { typeof(LanguageEtherSam).Assembly, typeof(LanguageDesign).Assembly, typeof(RestoreDefaultForm).Assembly };
            var readingTheirKeys = (from assembly in assemblies
                                    from name in assembly.GetManifestResourceNames()
                                    where name.Contains(".Language") && name.EndsWith(".resources")
                                    from DictionaryEntry entry in new ResourceSet(assembly.GetManifestResourceStream(name))
                                    where entry.Value is string && ReadsItsKeysName((string)entry.Key, (string)entry.Value)
                                    select name + ": " + entry.Key + " = " + entry.Value).ToList();

            Assert.Empty(readingTheirKeys);
        }
    }
}
