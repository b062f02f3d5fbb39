/*
 * Supplies font names and point sizes, and factory methods for regular and bold fonts in the
 * default face. The UI culture is checked once in the static constructor, and the title, tool and
 * menu header sizes grow by a point for Chinese cultures.
 */
using System;
using System.Drawing;
using System.Globalization;

namespace Ralsanex.Kernos.UI.WinForms
{
    public sealed class RalsanexFonts
    {
        private static bool _isChineseUI;

        static RalsanexFonts()
        {
            // Only names beginning with "zh-" match, such as "zh-CN" or "zh-TW"; a bare "zh" does
            // not. The result is fixed for the life of the process.
            _isChineseUI = CultureInfo.CurrentUICulture.Name.ToLower().StartsWith("zh-");
        }

        public static float TitleBarSize
        {
            get { return _isChineseUI ? 9F : 8F; }
        }

        public static float ToolBarSize
        {
            get { return _isChineseUI ? 9F : 8F; }
        }
        
        public static float MenuHeaderSize
        {
            get { return _isChineseUI ? 9F : 8F; }
        }

        public static float StatusBarSize
        {
            // Unlike the other sizes, this is 9 points in both branches.
            get { return _isChineseUI ? 9F : 9F; }
        }

        public const string DefaultName = "Tahoma";

        public const float DefaultSize = 9;

        public const float SmallSize = 8;

        public const float GlobalResultSize = 14;
        public const float MessageBoxSize = 9;

        public const float MessageBoxSubtitleSize = 12;

        public static Font CreateDefault()
        {
            return (CreateDefault(RalsanexFonts.DefaultSize));
        }

        public static Font CreateDefault(float size)
        {
            // Each call returns a new Font that the caller owns and must dispose.
            return new Font(RalsanexFonts.DefaultName, size, FontStyle.Regular);
        }

        public static Font CreateDefaultBold()
        {
            return CreateDefaultBold(RalsanexFonts.DefaultSize);
        }

        public static Font CreateDefaultBold(float size)
        {
            return new Font(RalsanexFonts.DefaultName, size, FontStyle.Bold);
        }
    }
}
