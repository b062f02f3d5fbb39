/*
 * Builds the dark theme's colours, one brush and a set of image styles, and stores each one under
 * a string key so pages can look them up by name. Every entry is added in the constructor, so the
 * dictionary is complete as soon as it is created. Each key is added once with Add. Adding a key a
 * second time would throw at construction rather than replace the first value.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Ralsanex.CalvaVel.App.Resources.Styles
{
    public class DarkTheme : ResourceDictionary
    {
        /// <summary>
        /// The order of the entries does not matter for lookups, because each value is reached by
        /// its key. Some keys repeat another key's literal, but each entry is an independent value.
        /// </summary>
        public DarkTheme()
        {
            // Color.FromArgb parses hex strings. Six digits give an opaque RGB colour, and eight
            // digits put alpha first, as #AARRGGBB.
            this.Add("DorlerexBlue", Color.FromArgb("#0069aa"));
            this.Add("DorlerexLightBlue", Color.FromArgb("#00aeef"));
            this.Add("DorlerexDarkBlue", Color.FromArgb("#003a63"));
            // Each key holds its own literal. This matches DorlerexDarkBlue, but changing one does
            // not change the other.
            this.Add("NavigationBarColor", Color.FromArgb("#003a63"));
            this.Add("NavigationTextColor", Microsoft.Maui.Graphics.Colors.White);
            this.Add("PrimaryTextColor", Microsoft.Maui.Graphics.Colors.White);
            this.Add("SecondaryTextColor", Color.FromArgb("#D2D2D2"));
            this.Add("TertiaryTextColor", Color.FromArgb("#0069aa"));
            this.Add("PrimaryLabelColor", Microsoft.Maui.Graphics.Colors.White);
            // The leading 99 is alpha: 0x99 = 153 of 255, about 60% opacity over an ebebf5 tint.
            this.Add("SecondaryLabelColor", Color.FromArgb("#99ebebf5"));
            this.Add("TertiaryLabelColor", Color.FromArgb("#4cebebf5"));
            // Here alpha is 0x2d = 45 of 255, about 18% opacity, so this is the faintest of the
            // four label colours.
            this.Add("QuaternaryLabelColor", Color.FromArgb("#2debebf5"));
            this.Add("PrimarySystemFillColor", Color.FromArgb("#5b787880"));
            this.Add("SecondarySystemFillColor", Color.FromArgb("#51787880"));
            this.Add("TertiarySystemFillColor", Color.FromArgb("#3d767680"));
            this.Add("QuaternarySystemFillColor", Color.FromArgb("#2d767680"));
            // This uses the same literal as TertiaryLabelColor, but the two are separate entries.
            this.Add("PlaceholderTextColor", Color.FromArgb("#4cebebf5"));
            this.Add("PrimaryPageBackgroundColor", Microsoft.Maui.Graphics.Colors.Black);
            this.Add("SecondaryPageBackgroundColor", Color.FromArgb("#1c1c1e"));
            this.Add("TertiaryPageBackgroundColor", Color.FromArgb("#2c2c2e"));
            this.Add("PrimarySystemGroupedBackgroundColor", Microsoft.Maui.Graphics.Colors.Black);
            this.Add("SecondarySystemGroupedBackgroundColor", Color.FromArgb("#1c1c1e"));
            this.Add("TertiarySystemGroupedBackgroundColor", Color.FromArgb("#2c2c2e"));
            // Hex parsing ignores case, so this is the same colour as TertiaryPageBackgroundColor.
            this.Add("PopupBackgroundColor", Color.FromArgb("#2C2C2E"));
            this.Add("SeparatorColor", Color.FromArgb("#99545458"));
            this.Add("OpaqueSeparatorColor", Color.FromArgb("#38383a"));
            this.Add("LinkColor", Color.FromArgb("#00aeef"));
            this.Add("DarkText", Color.FromArgb("#0d0d0d"));
            this.Add("LightText", Color.FromArgb("#99FFFFFF"));
            this.Add("DrawerText", Color.FromArgb("#D2D2D2"));
            this.Add("TabBarSelectedItem", Color.FromArgb("#00aeef"));
            // Alpha 0x30 = 48 of 255, about 19%, gives a faint wash of the 00aeef light blue.
            this.Add("LastTestBackgroundColor", Color.FromArgb("#3000aeef"));
            this.Add("IndicatorViewIndicatorColor", Color.FromArgb("#000000"));
            this.Add("IndicatorViewSelectedIndicatorColor", Color.FromArgb("#cccccc"));
            this.Add("DisabledItemBackgroundColor", Color.FromArgb("#A6A6A6"));
            // Alpha 00 makes this fully transparent, whatever its white RGB part.
            this.Add("Transparent", Color.FromArgb("#00FFFFFF"));
            this.Add("SubHeaderBackgroundColor", Microsoft.Maui.Graphics.Colors.Black);

            // Keyed styles apply only where a control names them explicitly. Each one creates a
            // single ImageSource that every control using the style shares.
            this.Add("LoginImage", new Style(typeof(Image))
            {
                Setters = {
          new Setter { Property = Image.SourceProperty, Value = ImageSource.FromFile("logo_calvavel_white.png") }
        }
            });
            // This style targets ImageButton and sets ImageButton.SourceProperty, unlike the Image
            // styles around it.
            this.Add("BackButtonImage", new Style(typeof(ImageButton))
            {
                Setters = {
          new Setter { Property = ImageButton.SourceProperty, Value = ImageSource.FromFile("ic_back_white.png") }
        }
            });
            this.Add("CollapsedExpanderImage", new Style(typeof(Image))
            {
                Setters = {
          new Setter { Property = Image.SourceProperty, Value = ImageSource.FromFile("ic_right_white.png") }
        }
            });
            this.Add("OpenedExpanderImage", new Style(typeof(Image))
            {
                Setters = {
          new Setter { Property = Image.SourceProperty, Value = ImageSource.FromFile("ic_down_white.png") }
        }
            });
            this.Add("LinkImage", new Style(typeof(Image))
            {
                Setters = {
          new Setter { Property = Image.SourceProperty, Value = ImageSource.FromFile("ic_link.png") }
        }
            });
            this.Add("LockImage", new Style(typeof(Image))
            {
                Setters = {
          new Setter { Property = Image.SourceProperty, Value = ImageSource.FromFile("ic_lock_white.png") }
        }
            });
            this.Add("BackArrowImage", new Style(typeof(Image))
            {
                Setters = {
          new Setter { Property = Image.SourceProperty, Value = ImageSource.FromFile("ic_back_arrow_white.png") }
        }
            });
            this.Add("StatusPass", Color.FromArgb("#00c300"));
            this.Add("StatusFail", Color.FromArgb("#c30000"));
            // StatusMissing and TestRunning share this literal but are stored as separate entries.
            this.Add("StatusMissing", Color.FromArgb("#f24533"));
            this.Add("StatusUnknown", Color.FromArgb("#999999"));
            this.Add("TestRunning", Color.FromArgb("#f24533"));
            this.Add("TestDisabled", Color.FromArgb("#d2d2d2"));
            this.Add("StatusConflict", Color.FromArgb("#0069aa"));
            // This file name has no extension, unlike the .png names above. The string goes to
            // FromFile as it is.
            this.Add("GenerateToneImage", new Style(typeof(Image))
            {
                Setters = {
          new Setter { Property = Image.SourceProperty, Value = ImageSource.FromFile("fiber_detection_dark") }
        }
            });
            this.Add("ModalTitleColor", Color.FromArgb("#0069aa"));
            this.Add("ModalCloseImage", new Style(typeof(Image))
            {
                Setters = {
          new Setter { Property = Image.SourceProperty, Value = ImageSource.FromFile("ic_close_dark") }
        }
            });
            this.Add("SearchBarBackgroundColor", Color.FromArgb("#a2a2a2"));
            this.Add("SearchBarTextColor", Color.FromArgb("#ffffff"));
            this.Add("CalibrationDiagramBackground", Color.FromArgb("#0069aa"));
            this.Add("CalibrationDiagramBorder", Color.FromArgb("#003a63"));
            // This entry is a SolidColorBrush rather than a Color, for properties that take a
            // Brush. It wraps the same 2C2C2E used by PopupBackgroundColor.
            this.Add("PopupBrushColor", new SolidColorBrush { Color = Color.FromArgb("#2C2C2E") });
            this.Add("TestCordColor", Color.FromArgb("#F1F1F1"));
        }
    }
}
