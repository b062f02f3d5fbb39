/*
 * Loads theme colours once, when the class is first used, from the read-only machine key
 * Software\Ralsanex\Theme, falling back per value to built-in defaults. Menu and panel colours
 * come from named registry values through GetColorInfo. The form colours follow system colours,
 * and the exit-button normal and active colours are constants. Several disabled and active colours
 * are copied from fields set earlier in the same constructor, so assignment order matters. Every
 * field is static readonly, so a registry change takes effect only in a new process.
 */
using System;
using Microsoft.Win32;
using System.Drawing;
using System.Globalization;

namespace Ralsanex.Kernos.Windows.Forms;

public static class ConfigInfo
{
    public static readonly Color FormBackColor;
    public static readonly Color FormForeColor;

    public static readonly Color MenuBackColor;

    public static readonly Color MenuButtonBackColor;
    public static readonly Color MenuButtonBorderColor;
    public static readonly Color MenuButtonForeColor;

    public static readonly Color MenuButtonDisabledBackColor;
    public static readonly Color MenuButtonDisabledForeColor;

    public static readonly Color MenuButtonActiveBackColor;
    public static readonly Color MenuButtonActiveForeColor;

    public static readonly Color PanelForeColor;
    public static readonly Color PanelBackColor;
    public static readonly Color PanelBorderColor;

    public static readonly Color PanelHeaderTopColor;
    public static readonly Color PanelHeaderBottomColor;

    public static readonly Color ExitButtonBackColor;
    public static readonly Color ExitButtonForeColor;
    public static readonly Color ExitButtonBorderColor;

    public static readonly Color ExitButtonDisabledBackColor;
    public static readonly Color ExitButtonDisabledForeColor;

    public static readonly Color ExitButtonActiveBackColor;
    public static readonly Color ExitButtonActiveForeColor;

    static ConfigInfo()
    { 
        // OpenSubKey yields null when the key is absent; GetColorInfo then returns each default,
        // and the using block skips disposal of a null key.
        using (RegistryKey config = Registry.LocalMachine.OpenSubKey("Software\\Ralsanex\\Theme", false))
        {
            FormBackColor = SystemColors.Control;
            FormForeColor = SystemColors.ControlText;

            MenuBackColor = GetColorInfo(config, "menuBackColor", Color.FromArgb(176, 196, 222));

            MenuButtonBackColor = GetColorInfo(config, "menuButtonColor", Color.FromArgb(240, 248, 255));
            MenuButtonBorderColor = GetColorInfo(config, "menuButtonBorder", Color.FromArgb(70, 130, 180));
            MenuButtonForeColor = GetColorInfo(config, "menuButtonText", Color.Black);

            // These reads must follow the assignments above, because an unassigned static field
            // still reads as default(Color), an empty colour, inside the static constructor.
            MenuButtonDisabledBackColor = MenuBackColor;
            MenuButtonDisabledForeColor = MenuButtonBorderColor;

            // The active button swaps the normal border and back colours: with defaults, back is
            // 70,130,180 and fore is 240,248,255.
            MenuButtonActiveBackColor = MenuButtonBorderColor;
            MenuButtonActiveForeColor = MenuButtonBackColor;

            PanelForeColor = ConfigInfo.GetColorInfo(config, "panelText", Color.Black);
            PanelBackColor = ConfigInfo.GetColorInfo(config, "panelBackColor", Color.White);
            PanelBorderColor = ConfigInfo.GetColorInfo(config, "panelBorder", Color.FromArgb(70, 130, 180));

            PanelHeaderTopColor = ConfigInfo.GetColorInfo(config, "panelHeaderColor1", Color.White);
            PanelHeaderBottomColor = ConfigInfo.GetColorInfo(config, "panelHeaderColor2", Color.FromArgb(70, 130, 180));

            ExitButtonBackColor = Color.Wheat;
            ExitButtonBorderColor = Color.SaddleBrown;
            ExitButtonForeColor = Color.Black;

            // Tied to the menu disabled colours, so themed menuBackColor and menuButtonBorder
            // values also change the disabled exit button.
            ExitButtonDisabledBackColor = MenuButtonDisabledBackColor;
            ExitButtonDisabledForeColor = MenuButtonDisabledForeColor;

            ExitButtonActiveBackColor = Color.SaddleBrown;
            ExitButtonActiveForeColor = Color.White;
        }
    }

    /// <summary>
    /// An existing value must be "R,G,B" in invariant decimals from 0 to 255, e.g. "70,130,180"
    /// gives FromArgb(70, 130, 180). A name missing under an existing key, fewer than three
    /// parts, non-numeric text or a part outside 0 to 255 gives defaultColor.
    /// </summary>
    private static Color GetColorInfo(RegistryKey key, string colorName, Color defaultColor)
    {
        if (key != null)
        {
            object raw = key.GetValue(colorName);
            if (raw == null)
            {
                return defaultColor;
            }
            // Non-string values go through ToString: a DWORD of 5 becomes "5", which splits into
            // one part and yields the default.
            string value = raw.ToString();

            string[] colors = value.Split(',');

            byte r, g, b;
            // Parts beyond the third are ignored, so "1,2,3,9" gives (1,2,3); NumberStyles.Integer
            // allows surrounding spaces, so "70, 130, 180" parses, while "256" fails the byte
            // range.
            if (colors.Length < 3
                || !byte.TryParse(colors[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out r)
                || !byte.TryParse(colors[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out g)
                || !byte.TryParse(colors[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out b))
            {
                return defaultColor;
            }

            // This overload sets alpha to 255, so registry colours are always opaque.
            return Color.FromArgb(r, g, b);
        }

        return defaultColor;
    }
}
