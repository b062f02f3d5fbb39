namespace Ralsanex.FastReporter.ContractLayer
{
    /// <summary>
    /// An identifier that file matching may compare (cable, fiber, OLT, ...), and whether it is chosen.
    /// </summary>
    public class MatchingIdentifier
    {
        public MatchingIdentifier(string name, string englishCaption, string caption, bool selected, bool defaultSelected, bool isCustomIdentifier)
        {
            Name = name;
            EnglishCaption = englishCaption;
            Caption = caption;
            Selected = selected;
            DefaultSelected = defaultSelected;
            IsCustomIdentifier = isCustomIdentifier;
        }

        public string Name { get; set; }
        public string EnglishCaption { get; set; }
        public string Caption { get; set; }
        public bool Selected { get; set; }
        public bool DefaultSelected { get; set; }
        public bool IsCustomIdentifier { get; set; }
    }
}
