/*
 * Small helpers for the link view. The first shrinks a font until the text fits a width. The
 * second picks a source label by the measurement object's runtime type. The third derives a
 * section's pass/fail from per-wavelength attenuation statuses. GetSectionPfStatus checks the
 * section's current element first and falls back to scanning its element list, using GetFailStatus
 * for each attenuation dictionary.
 */
namespace Ralsanex.Olm.UI.LinkView.HelperClasses
{
    using Ralsanex.FastReporter.LinkViewData;
    using Ralsanex.FastReporter.LinkViewData.LinkViewData;
    using Ralsanex.Olm.UI.LinkView.LinkViewData;
    using Ralsanex.Olm.UI.LinkView.Properties;
    using Ralsanex.Otdr.Threshold;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using LinkViewData = Ralsanex.FastReporter.LinkViewData.LinkViewData;

    internal class Utils
    {
        /// <summary>
        /// Steps the font down by one point until the text, wrapped to maxWidth, fits that width.
        /// It never goes below 1 point and ignores height. A new Font is created on each step and
        /// each intermediate one is disposed here; the suggested font is not.
        /// </summary>
        internal static Font GetFontToFitInGivenArea(Graphics graphics, string textToDraw, int maxWidth, int maxHeight, Font suggestedFont)
        {
            var font = suggestedFont;
            var stringSize = TextRenderer.MeasureText(textToDraw, font, new Size(maxWidth, maxHeight), TextFormatFlags.WordBreak);

            // With WordBreak the text wraps inside maxWidth, so the measured width only stays
            // above maxWidth when some unbreakable run is wider than the box.
            while (stringSize.Width > maxWidth)
            {
                if (font.Size <= 1f)
                    break;
                var smallerFont = new Font(font.FontFamily.Name, font.Size - 1f, font.Style);
                // The caller owns the returned font only when it differs from suggestedFont.
                if (font != suggestedFont)
                    font.Dispose();
                font = smallerFont;
                stringSize = TextRenderer.MeasureText(textToDraw, font, new Size(maxWidth, maxHeight), TextFormatFlags.WordBreak);
            }
            return font;
        }
        internal static string GetSourceType(ITargtetMultiMeasurement multiMeasurement)
        {
            // Any MeasurementBuilderBase instance is labelled as fibers; every other
            // implementation is labelled as measurements.
            return multiMeasurement is MeasurementBuilderBase ? Resources.Fibers : Resources.Measurements;
        }
        /// <summary>
        /// The result is always Pass or Fail, because GetFailStatus returns nothing else. Missing
        /// element, section data or attenuation data counts as Pass.
        /// </summary>
        internal static LinkViewData.Status GetSectionPfStatus(LinkElementSection section)
        {
            LinkViewData.Status sectionPfstatus = LinkViewData.Status.Pass;
            if (section.CurrentElement != null && section.CurrentElement.SectionData != null && section.CurrentElement.SectionData.WavelengthSectionLossAttenuationData != null)
            {
                sectionPfstatus = GetFailStatus(section.CurrentElement.SectionData.WavelengthSectionLossAttenuationData);
            }
            // The element list is consulted only when the current element did not already fail.
            // The loop stops at the first failing element, so the last value assigned decides the
            // result.
            if (sectionPfstatus == LinkViewData.Status.Pass && section.CurrentElements != null && section.CurrentElements.Count > 0)
            {
                foreach (IBaseElement item in section.CurrentElements)
                {
                    if (item != null && item.SectionData != null && item.SectionData.WavelengthSectionLossAttenuationData != null)
                    {
                        sectionPfstatus = GetFailStatus(item.SectionData.WavelengthSectionLossAttenuationData);
                        if (sectionPfstatus == LinkViewData.Status.Fail)
                        {
                            break;
                        }
                    }
                }
            }

            return sectionPfstatus;
        }
        /// <summary>
        /// Returns Fail if any wavelength entry is Fail; Warning or other statuses count as Pass,
        /// and an empty dictionary gives Pass.
        /// </summary>
        private static LinkViewData.Status GetFailStatus(Dictionary<string, SectionLossAttenuation> sectionLossAttenuationData)
        {
            LinkViewData.Status sectionPfstatus = LinkViewData.Status.Pass;
            foreach (SectionLossAttenuation item in sectionLossAttenuationData.Values)
            {
                if (item.AttenuationStatus == LinkViewData.Status.Fail)
                {
                    sectionPfstatus = LinkViewData.Status.Fail;
                    break;
                }
            }
            return sectionPfstatus;
        }
    }
}
