// The resources of the OTDR/OLM user interface (Ralsanex.FastReporter.OtdrOlm.UI.Properties.Resources) that the element grid
// (OtdrOlmElementGridBase.cs) reads: its element texts, default column widths (pixels) and element and status icons,
// blank placeholders, in Resources.resx beside it.
namespace Ralsanex.FastReporter.OtdrOlm.UI.Properties
{
    using System.Globalization;
    using System.Resources;

    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager =>
            resourceMan ??= new ResourceManager("Ralsanex.FastReporter.OtdrOlm.UI.Properties.Resources", typeof(Resources).Assembly);

        internal static CultureInfo Culture { get; set; }

        internal static string Attenuation => ResourceManager.GetString("Attenuation", Culture);
        internal static string Attenuation_ShortName => ResourceManager.GetString("Attenuation_ShortName", Culture);
        internal static string Avg => ResourceManager.GetString("Avg", Culture);
        internal static string Coupler => ResourceManager.GetString("Coupler", Culture);
        internal static string DefaultDirectionColumnWidth => ResourceManager.GetString("DefaultDirectionColumnWidth", Culture);
        internal static string DefaultElementColumnWidth => ResourceManager.GetString("DefaultElementColumnWidth", Culture);
        internal static string DefaultIdentifierColumnWidth => ResourceManager.GetString("DefaultIdentifierColumnWidth", Culture);
        internal static string DefaultStatusColumnWidth => ResourceManager.GetString("DefaultStatusColumnWidth", Culture);
        internal static string DefaultTitleColumnWidth => ResourceManager.GetString("DefaultTitleColumnWidth", Culture);
        internal static string DefaultWavelengthColumnWidth => ResourceManager.GetString("DefaultWavelengthColumnWidth", Culture);
        internal static System.Drawing.Bitmap Diagnosed => (System.Drawing.Bitmap)ResourceManager.GetObject("Diagnosed", Culture);
        internal static string ELEMENTTYPE_MICROBEND => ResourceManager.GetString("ELEMENTTYPE_MICROBEND", Culture);
        internal static string Element => ResourceManager.GetString("Element", Culture);
        internal static System.Drawing.Bitmap ElementCoupler => (System.Drawing.Bitmap)ResourceManager.GetObject("ElementCoupler", Culture);
        internal static string ElementType_Connector => ResourceManager.GetString("ElementType_Connector", Culture);
        internal static string ElementType_OutOfRange => ResourceManager.GetString("ElementType_OutOfRange", Culture);
        internal static string ElementType_Splice => ResourceManager.GetString("ElementType_Splice", Culture);
        internal static string ElementType_Splitter => ResourceManager.GetString("ElementType_Splitter", Culture);
        internal static string ElementType_UnbalancedSplitter => ResourceManager.GetString("ElementType_UnbalancedSplitter", Culture);
        internal static string ElementType_UnbalancedSplitterPort => ResourceManager.GetString("ElementType_UnbalancedSplitterPort", Culture);
        internal static System.Drawing.Bitmap Element_Combiner => (System.Drawing.Bitmap)ResourceManager.GetObject("Element_Combiner", Culture);
        internal static System.Drawing.Bitmap Element_EndOfFiber => (System.Drawing.Bitmap)ResourceManager.GetObject("Element_EndOfFiber", Culture);
        internal static System.Drawing.Bitmap Element_FirstConnector => (System.Drawing.Bitmap)ResourceManager.GetObject("Element_FirstConnector", Culture);
        internal static System.Drawing.Bitmap Element_Group => (System.Drawing.Bitmap)ResourceManager.GetObject("Element_Group", Culture);
        internal static System.Drawing.Bitmap Element_Macrobend => (System.Drawing.Bitmap)ResourceManager.GetObject("Element_Macrobend", Culture);
        internal static System.Drawing.Bitmap Element_OutOfRange => (System.Drawing.Bitmap)ResourceManager.GetObject("Element_OutOfRange", Culture);
        internal static System.Drawing.Bitmap Element_Splice => (System.Drawing.Bitmap)ResourceManager.GetObject("Element_Splice", Culture);
        internal static System.Drawing.Bitmap Element_Splitter => (System.Drawing.Bitmap)ResourceManager.GetObject("Element_Splitter", Culture);
        internal static System.Drawing.Bitmap Element_Splitter_OneRatioEight => (System.Drawing.Bitmap)ResourceManager.GetObject("Element_Splitter_OneRatioEight", Culture);
        internal static System.Drawing.Bitmap Element_Splitter_OneRatioOneTwentyEight => (System.Drawing.Bitmap)ResourceManager.GetObject("Element_Splitter_OneRatioOneTwentyEight", Culture);
        internal static System.Drawing.Bitmap Element_Splitter_OneRatioSixteen => (System.Drawing.Bitmap)ResourceManager.GetObject("Element_Splitter_OneRatioSixteen", Culture);
        internal static System.Drawing.Bitmap Element_Splitter_OneRatioThirtyTwo => (System.Drawing.Bitmap)ResourceManager.GetObject("Element_Splitter_OneRatioThirtyTwo", Culture);
        internal static System.Drawing.Bitmap Element_Splitter_OneRatioTwo => (System.Drawing.Bitmap)ResourceManager.GetObject("Element_Splitter_OneRatioTwo", Culture);
        internal static System.Drawing.Bitmap Element_Splitter_TwoRatioEight => (System.Drawing.Bitmap)ResourceManager.GetObject("Element_Splitter_TwoRatioEight", Culture);
        internal static System.Drawing.Bitmap Element_Splitter_TwoRatioFour => (System.Drawing.Bitmap)ResourceManager.GetObject("Element_Splitter_TwoRatioFour", Culture);
        internal static System.Drawing.Bitmap Element_Splitter_TwoRatioOneTwentyEight => (System.Drawing.Bitmap)ResourceManager.GetObject("Element_Splitter_TwoRatioOneTwentyEight", Culture);
        internal static System.Drawing.Bitmap Element_Splitter_TwoRatioSixteen => (System.Drawing.Bitmap)ResourceManager.GetObject("Element_Splitter_TwoRatioSixteen", Culture);
        internal static System.Drawing.Bitmap Element_Splitter_TwoRatioSixtfour => (System.Drawing.Bitmap)ResourceManager.GetObject("Element_Splitter_TwoRatioSixtfour", Culture);
        internal static System.Drawing.Bitmap Element_Splitter_TwoRatioThirtyTwo => (System.Drawing.Bitmap)ResourceManager.GetObject("Element_Splitter_TwoRatioThirtyTwo", Culture);
        internal static System.Drawing.Bitmap Element_Splitter_TwoRatioTwo => (System.Drawing.Bitmap)ResourceManager.GetObject("Element_Splitter_TwoRatioTwo", Culture);
        internal static System.Drawing.Bitmap Element_Splitter__OneRatioFour => (System.Drawing.Bitmap)ResourceManager.GetObject("Element_Splitter__OneRatioFour", Culture);
        internal static System.Drawing.Bitmap Element_Splitter__OneRatioSixtfour => (System.Drawing.Bitmap)ResourceManager.GetObject("Element_Splitter__OneRatioSixtfour", Culture);
        internal static System.Drawing.Bitmap Element_Splitter_unknown => (System.Drawing.Bitmap)ResourceManager.GetObject("Element_Splitter_unknown", Culture);
        internal static string Element_Type_UnbalancedSplitter => ResourceManager.GetString("Element_Type_UnbalancedSplitter", Culture);
        internal static System.Drawing.Bitmap Element_Unbalanced_Splitter_None_Splitter => (System.Drawing.Bitmap)ResourceManager.GetObject("Element_Unbalanced_Splitter_None_Splitter", Culture);
        internal static System.Drawing.Bitmap Element_Unbalanced_Splitter_Tap => (System.Drawing.Bitmap)ResourceManager.GetObject("Element_Unbalanced_Splitter_Tap", Culture);
        internal static System.Drawing.Bitmap Element_Unbalanced_Splitter_Thru => (System.Drawing.Bitmap)ResourceManager.GetObject("Element_Unbalanced_Splitter_Thru", Culture);
        internal static System.Drawing.Bitmap Element_Unknown => (System.Drawing.Bitmap)ResourceManager.GetObject("Element_Unknown", Culture);
        internal static System.Drawing.Bitmap Fail_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("Fail_16", Culture);
        internal static string Fault => ResourceManager.GetString("Fault", Culture);
        internal static string Group_Details => ResourceManager.GetString("Group_Details", Culture);
        internal static string Header => ResourceManager.GetString("Header", Culture);
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_1x128 => (System.Drawing.Bitmap)ResourceManager.GetObject("Inverted_Mini_Combiner_1x128", Culture);
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_1x16 => (System.Drawing.Bitmap)ResourceManager.GetObject("Inverted_Mini_Combiner_1x16", Culture);
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_1x2 => (System.Drawing.Bitmap)ResourceManager.GetObject("Inverted_Mini_Combiner_1x2", Culture);
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_1x32 => (System.Drawing.Bitmap)ResourceManager.GetObject("Inverted_Mini_Combiner_1x32", Culture);
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_1x4 => (System.Drawing.Bitmap)ResourceManager.GetObject("Inverted_Mini_Combiner_1x4", Culture);
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_1x64 => (System.Drawing.Bitmap)ResourceManager.GetObject("Inverted_Mini_Combiner_1x64", Culture);
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_1x8 => (System.Drawing.Bitmap)ResourceManager.GetObject("Inverted_Mini_Combiner_1x8", Culture);
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_1xN => (System.Drawing.Bitmap)ResourceManager.GetObject("Inverted_Mini_Combiner_1xN", Culture);
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_20 => (System.Drawing.Bitmap)ResourceManager.GetObject("Inverted_Mini_Combiner_20", Culture);
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_2x128 => (System.Drawing.Bitmap)ResourceManager.GetObject("Inverted_Mini_Combiner_2x128", Culture);
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_2x16 => (System.Drawing.Bitmap)ResourceManager.GetObject("Inverted_Mini_Combiner_2x16", Culture);
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_2x2 => (System.Drawing.Bitmap)ResourceManager.GetObject("Inverted_Mini_Combiner_2x2", Culture);
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_2x32 => (System.Drawing.Bitmap)ResourceManager.GetObject("Inverted_Mini_Combiner_2x32", Culture);
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_2x4 => (System.Drawing.Bitmap)ResourceManager.GetObject("Inverted_Mini_Combiner_2x4", Culture);
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_2x64 => (System.Drawing.Bitmap)ResourceManager.GetObject("Inverted_Mini_Combiner_2x64", Culture);
        internal static System.Drawing.Bitmap Inverted_Mini_Combiner_2x8 => (System.Drawing.Bitmap)ResourceManager.GetObject("Inverted_Mini_Combiner_2x8", Culture);
        internal static string Length => ResourceManager.GetString("Length", Culture);
        internal static string Loss => ResourceManager.GetString("Loss", Culture);
        internal static System.Drawing.Bitmap Mini_switch => (System.Drawing.Bitmap)ResourceManager.GetObject("Mini_switch", Culture);
        internal static System.Drawing.Bitmap Mini_unexpected => (System.Drawing.Bitmap)ResourceManager.GetObject("Mini_unexpected", Culture);
        internal static System.Drawing.Bitmap Pass_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("Pass_16", Culture);
        internal static string Position => ResourceManager.GetString("Position", Culture);
        internal static System.Drawing.Bitmap PositionA => (System.Drawing.Bitmap)ResourceManager.GetObject("PositionA", Culture);
        internal static System.Drawing.Bitmap PositionB => (System.Drawing.Bitmap)ResourceManager.GetObject("PositionB", Culture);
        internal static string PositionOrLength => ResourceManager.GetString("PositionOrLength", Culture);
        internal static string Reflectance => ResourceManager.GetString("Reflectance", Culture);
        internal static string ReflectanceOrAttenuation => ResourceManager.GetString("ReflectanceOrAttenuation", Culture);
        internal static string Reflectance_ShortName => ResourceManager.GetString("Reflectance_ShortName", Culture);
        internal static string Switch => ResourceManager.GetString("Switch", Culture);
        internal static string Type => ResourceManager.GetString("Type", Culture);
        internal static int UnbalancedColumnWidth => (int)ResourceManager.GetObject("UnbalancedColumnWidth", Culture);
        internal static string Unknown => ResourceManager.GetString("Unknown", Culture);
    }
}
