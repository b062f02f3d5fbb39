/*
 * Holds shared string constants: a list separator, device model names with their display forms, a
 * default vendor name and accelerator identifiers. Because they are const, their values are
 * compiled into every caller that uses them.
 */
namespace Ralsanex.Catalog
{
    /// <summary>
    /// Constants
    /// </summary>
    public sealed class CatalogConst
    {
        #region Const Names

        public const string StringSeparator = "|";

        public const string ModelNamePC = "PC PLATFORM";

        public const string ModelDisplayNamePC = "PC";

        /// <summary>
        /// This upper-case suffix has a leading space, so appending it to "FTB-2" gives "FTB-2
        /// PRO", which equals ModelNameFtb2Pro. "FTB-1v2 Pro" ends in " Pro", so it matches the
        /// suffix only in a case-insensitive comparison.
        /// </summary>
        internal const string ModelNameProSuffixUpperCase = " PRO";

        public const string ModelNameFtb1 = "FTB-1";
        public const string ModelNameFtb1v2 = "FTB-1v2";
        public const string ModelNameFtb1v2Pro = "FTB-1v2 Pro";

        public const string ModelNameFtb2 = "FTB-2";
        public const string ModelNameFtb2Pro = "FTB-2 PRO";
        /// <summary>
        /// The display name differs from the model name above only in the case of "Pro".
        /// </summary>
        public const string ModelDisplayNameFtb2Pro = "FTB-2 Pro";

        public const string ModelNameFtb4 = "FTB-4";
        public const string ModelNameFtb4Pro = "FTB-4 PRO";
        public const string ModelDisplayNameFtb4Pro = "FTB-4 Pro";

        public const string ModelNameLtb8 = "LTB-8";

        public const string ModelNameMax700 = "MAX-700";

        public const string ModelNameFtb500 = "FTB-500";

        /// <summary>
        /// "IQS-6" is the common start of both IQS model names below.
        /// </summary>
        public const string ModelNamePrefixIqs600 = "IQS-6";
        public const string ModelNameIqs605 = "IQS-605P";
        public const string ModelNameIqs610 = "IQS-610P";

        #endregion Const Names

        #region Default Names

        public const string DefaultVendorName = "DORLEREX";

        #endregion Default Names

        #region Accelerator

        /// <summary>
        /// These identifiers name the start/stop accelerator and the four function accelerators.
        /// </summary>
        public const string StartStopAcceleratorId = "STARTSTOP";

        public const string Function1AcceleratorId = "FUNC1";

        public const string Function2AcceleratorId = "FUNC2";

        public const string Function3AcceleratorId = "FUNC3";

        public const string Function4AcceleratorId = "FUNC4";

        #endregion Accelerator
    }
}
