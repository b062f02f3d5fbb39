/*
 * Holds the shared palette of colors, solid brushes and resource images used for drawing, as
 * public static fields set up once when the class is first used. None of the fields is readonly,
 * so assigning one changes it for every reader.
 */
using System.Drawing;

namespace Ralsanex.Olm.UI.LinkView
{
    public class Constant
    {
        /// <summary>
        /// Three-argument FromArgb gives full alpha (255), so every color built this way here is
        /// opaque.
        /// </summary>
        public static Color LettersColor = Color.FromArgb(41, 90, 140);
        public static Color BackColor = Color.FromArgb(255, 255, 255);
        public static Color BackColorTransparent = Color.FromArgb(255, 255, 255);
        public static Color ShadeBlueColor = Color.FromArgb(230, 241, 255);        
        public static Color SelectedHighlightColor = Color.FromArgb(16, 55, 124);
        public static Color SectionSelectedBackColor = Color.Beige;

        /// <summary>
        /// Each brush is created once and shared by all callers, so disposing one affects every
        /// later use of that field.
        /// </summary>
        public static Brush GradientBrushLayer1 = new SolidBrush(System.Drawing.Color.FromArgb(124, 168, 211));
        public static Brush GradientBrushLayer2 = new SolidBrush(System.Drawing.Color.FromArgb(163, 193, 224));
        public static Brush GradientBrushLayer3 = new SolidBrush(System.Drawing.Color.FromArgb(117, 163, 209));
        public static Brush GradientBrushLayer4 = new SolidBrush(System.Drawing.Color.FromArgb(45, 91, 137));

        /// <summary>
        /// Same RGB values as ShadeBlueColor.
        /// </summary>
        public static Color SelectedColor = Color.FromArgb(230, 241, 255);
        public static Color BlackColor = Color.FromArgb(0, 0, 0);
        /// <summary>
        /// Fill colors for the fail, pass and unknown verdicts.
        /// </summary>
        public static Color FailColor = Color.FromArgb(255, 76, 76);
        public static Color PassColor = Color.FromArgb(181, 241, 152);
        public static Color UnknownColor = Color.FromArgb(240, 240, 246);

        public static Color Groupbordercolor = Color.Black;

        /// <summary>
        /// Darker border counterparts of the three verdict fill colors above.
        /// </summary>
        public static Color GroupborderFailColor = Color.FromArgb(177, 19, 19);
        public static Color GroupborderPassColor = Color.FromArgb(85, 183, 25);
        public static Color GroupborderUnknownColor = Color.FromArgb(127,127,127);

        /// <summary>
        /// Read from the project resources once at type initialization and shared afterwards.
        /// </summary>
        public static Image FailImage = Properties.Resources.Fail;
        public static Image SuccessImage = Properties.Resources.Success;

        public static Image FailImageFiber = Properties.Resources.Fail___Fiber;
        public static Image SuccessImageFiber = Properties.Resources.Success___Fiber;

        /// <summary>
        /// Second set of four layer brushes with the Lite suffix, parallel to the set above but
        /// with different shades.
        /// </summary>
        public static Brush GradientBrushLayer1Lite = new SolidBrush(System.Drawing.Color.FromArgb(205, 221, 238));
        public static Brush GradientBrushLayer2Lite = new SolidBrush(System.Drawing.Color.FromArgb(139, 179, 224));
        public static Brush GradientBrushLayer3Lite = new SolidBrush(System.Drawing.Color.FromArgb(75, 122, 171));
        public static Brush GradientBrushLayer4Lite = new SolidBrush(System.Drawing.Color.FromArgb(172, 189, 207));


        /// <summary>
        /// Same RGB values as LettersColor.
        /// </summary>
        public static Color SplitterLettersColor = Color.FromArgb(41, 90, 140);



    }
}
