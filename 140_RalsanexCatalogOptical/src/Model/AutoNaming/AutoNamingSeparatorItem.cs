/*
 * Wraps one separator kind and gives it two forms: Value, the text inserted between name parts,
 * and ToString, the localized label shown to the user. Both switch on the same AutonamingSeparator
 * value, which is fixed at construction.
 */
using Ralsanex.Catalog.Optical.Properties;

namespace Ralsanex.Catalog.Optical.Model.AutoNaming
{
    public class AutoNamingSeparatorItem
    {
        public AutoNamingSeparatorItem(AutonamingSeparator autoNamingSeparator)
        {
            AutoNamingSeparator = autoNamingSeparator;
        }

        public AutonamingSeparator AutoNamingSeparator { get; private set; }

        public string Value
        {
            get
            {
                // None yields an empty string, so the parts are joined with nothing between them;
                // a value outside the listed cases also yields an empty string.
                switch (AutoNamingSeparator)
                {
                    case AutonamingSeparator.Hyphen:
                        return "-";
                    case AutonamingSeparator.Dot:
                        return ".";
                    case AutonamingSeparator.None:
                        return string.Empty;
                    case AutonamingSeparator.Space:
                        return " ";
                    case AutonamingSeparator.UnderScore:
                        return "_";
                    default:
                        return string.Empty;
                }
            }
        }

        public override string ToString()
        {
            // A value outside the listed cases is shown with the underscore label.
            switch (AutoNamingSeparator)
            {
                case AutonamingSeparator.Hyphen:
                    return Resources.AutonamingSeparatorDash;
                case AutonamingSeparator.Dot:
                    return Resources.AutonamingSeparatorDot;
                case AutonamingSeparator.None:
                    return Resources.AutonamingSeparatorNone;
                case AutonamingSeparator.Space:
                    return Resources.AutonamingSeparatorSpace;
                case AutonamingSeparator.UnderScore:
                    return Resources.AutonamingSeparatorUnderScore;
                default:
                    return Resources.AutonamingSeparatorUnderScore;
            }
        }


    }
}
