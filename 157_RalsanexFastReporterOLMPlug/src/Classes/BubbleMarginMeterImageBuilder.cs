namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Ralsanex.Kernos;

    /// <summary>
    /// Draws the global pass/fail bubble of the iOLM plug-in: one row a standard, with the pass, fail or unknown icon of
    /// its state before its name.
    /// </summary>
    internal static class BubbleMarginMeterImageBuilder
    {
        private const int Margin = 6;

        /// <summary>The image of the states given, or null when there are none.</summary>
        internal static Bitmap CreateImageFromStandardsList(Dictionary<string, MeasureState> states, Form owner, Font font,
            Color backColor, Image passImage, Image failImage, Image unknownImage)
        {
            if (states == null || states.Count == 0)
            {
                return null;
            }

            int iconSize = passImage?.Height ?? 16;
            int rowHeight = System.Math.Max(iconSize, font.Height) + 2;
            int textWidth = 0;
            foreach (string name in states.Keys)
            {
                textWidth = System.Math.Max(textWidth, TextRenderer.MeasureText(name, font).Width);
            }

            var bitmap = new Bitmap(Margin * 3 + iconSize + textWidth, Margin * 2 + rowHeight * states.Count);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(backColor);
                int y = Margin;
                foreach (KeyValuePair<string, MeasureState> state in states)
                {
                    Image icon = state.Value == MeasureState.Pass ? passImage : state.Value == MeasureState.Fail ? failImage : unknownImage;
                    if (icon != null)
                    {
                        graphics.DrawImage(icon, Margin, y + (rowHeight - iconSize) / 2, iconSize, iconSize);
                    }

                    TextRenderer.DrawText(graphics, state.Key, font, new Point(Margin * 2 + iconSize, y + (rowHeight - font.Height) / 2),
                        owner?.ForeColor ?? Color.Black);
                    y += rowHeight;
                }
            }

            return bitmap;
        }
    }
}
