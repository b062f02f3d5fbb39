using System;
using System.Drawing;
using Microsoft.Win32;

namespace Ralsanex.Kernos.Windows.Controls
{
	/// <summary>
	/// Description résumée de RalsanexColors.
	/// </summary>
	public sealed class RalsanexColors
	{
		#region Attributes
		/// <summary>
		/// Static flag shared by every instance, so colors are loaded only once per process even if
		/// a new RalsanexColors is created with another path.
		/// </summary>
		private static bool s_bColorInitialized = false;

		/// <summary>
		/// Theme colors below are either all read from the registry or all set from the built-in
		/// defaults, never a mix of the two sources.
		/// </summary>
		private Color m_windowBackground;
		
		private Color	m_borderColor;
		private Color	m_workspaceBorderColor;
		
		private Color m_normalText;
		private Color m_headerForeground;
		private Color m_disabledText;
		private Color m_panelBackColor;
		private Color m_panelLightBackColor;
		private Color m_panelStripBackColor;

		private Color	m_compactDarkSelectedBackColor;
		private Color	m_compactLightSelectedBackColor;
		private Color	m_darkSelectedBackColor;
		private Color	m_lightSelectedBackColor;
		private Color	m_buttonHoverBackColor;
		private Color	m_darkHoverBackColor;
		private Color	m_lightHoverBackColor;
		private Color m_panelForeColor;
		private Color m_focusBackColor;

		/// <summary>
		/// Alarm indicator colors come from the registry when a key is found, but are always
		/// overwritten afterwards with fixed values in InitializeColor.
		/// </summary>
		private Color m_alarmIndicatorOnBackColor;
		private Color m_alarmIndicatorOffBackColor;
		private Color m_alarmIndicatorHistoryOnBackColor;
		private Color m_messageBoxWarningBackground;
		private Color m_messageBoxQuestionBackground;
		private Color m_messageBoxErrorBackground;
		private Color m_messageBoxInfoBackground;
		private Color m_messageBoxWarningTitle;
		private Color m_messageBoxQuestionTitle;
		private Color m_messageBoxErrorTitle;
		private Color m_messageBoxInfoTitle;

		private Color m_applicationButtonColor;
		private Color m_exitButtonColor;
		private Color m_lightButtonColor;
		
		private Color m_highlight;
		private Color m_highlightText;

		/// <summary>
		/// LED and alarm appendage colors have no registry entry and are always set to fixed
		/// values.
		/// </summary>
		private Color m_ledRed;
		private Color m_ledGreen;
		private Color m_ledYellow;
		private Color m_ledGray;
		private Color m_ledAmber;

		private Color	m_stopButtonBackColor;
		private Color m_startButtonBackColor;
		private Color m_alarmAppendageOnColor;
		private Color m_alarmAppendageOffColor;
		private Color m_alarmAppendageNoResultColor;

		#endregion //Attributes
		/// <summary>
		/// Creates a RalsanexColors using a given registry path for theme colors
		/// </summary>
		/// <param name="registryPath">Path in the registry with theme color values</param>
		public RalsanexColors(string registryPath)
		{
			// Writes the static path used by every instance; it only takes effect if set before
			// the first color property is read, because loading happens once.
			s_themeRegistryPath = registryPath;
		}
		/// <summary>
		/// Lazy loader called by every public property getter. It is not synchronized, so two
		/// threads reading a color for the first time may both run the load.
		/// </summary>
		private void InitializeColor()
		{
			// Once the flag is set, later calls return at once and the registry is never read
			// again, so theme changes need a process restart to show.
			if (!s_bColorInitialized)
			{
				// Defaults are used only when neither the theme key nor the platform key could be
				// opened; a malformed value throws instead of falling back.
				if (!LoadColorsFromRegistry()) // try to read colors from registry
				{
					// set default colors
					m_windowBackground = Color.FromArgb(242,242,242); //Control
					// Each default here must match the fallback string passed for the same color
					// in LoadColorsFromRegistry, or an opened key missing a value would look
					// different from no key at all.
					m_borderColor = Color.FromArgb(139,179,218);
					m_workspaceBorderColor = Color.FromArgb(129,149,183);
					m_normalText = Color.FromArgb(0,0,0); //Black
					m_headerForeground = Color.FromArgb(0,0,0); //Black
					m_disabledText = Color.FromArgb(178,178,178); //ControlBorderColor
					m_panelBackColor = Color.FromArgb(16,55,124);
					m_panelLightBackColor = Color.FromArgb(58,86,148);
					m_panelStripBackColor = Color.FromArgb(219,219,219); // gray
					m_darkSelectedBackColor = Color.FromArgb(255,153,0); // orange
					m_lightSelectedBackColor = Color.FromArgb(242,242,242); // gray
					m_compactDarkSelectedBackColor = Color.FromArgb(255,181,68); // light orange
					m_compactLightSelectedBackColor = Color.FromArgb(255,189,89); // light orange
					m_buttonHoverBackColor = Color.FromArgb(255,189,89); // light orange
					m_darkHoverBackColor = Color.FromArgb(255,211,147); // very light orange
					m_lightHoverBackColor = Color.FromArgb(242,242,242); // gray
					m_panelForeColor = Color.FromArgb(255,255,255); // White
					m_focusBackColor = Color.FromArgb(69,143,216); // HighLightColor
					m_messageBoxWarningBackground = Color.FromArgb(235,235,207); // Creme
					m_messageBoxQuestionBackground = Color.FromArgb(219,233,240); // Bleu très pâle
					m_messageBoxErrorBackground = Color.FromArgb(244,236,198); // Rosattre
					m_messageBoxInfoBackground = Color.FromArgb(232,245,255);
					m_messageBoxWarningTitle = Color.FromArgb(90,90,37); // Olive
					m_messageBoxQuestionTitle = Color.FromArgb(0,0,128); // Bleu Marine foncé
					m_messageBoxErrorTitle = Color.FromArgb(128,0,0); // Bordeau
					m_messageBoxInfoTitle = Color.FromArgb(0,58,99); // Bleu très foncé

					m_highlight = Color.FromArgb(10,36,106); // Bleu marine très foncé
					m_highlightText = Color.FromArgb(255,255,255);// White
					m_stopButtonBackColor = Color.FromArgb(216,19,7); // dark red
					m_startButtonBackColor = Color.FromArgb(73,163,34); // dark green
					m_applicationButtonColor = Color.FromArgb(64,115,186);
					m_exitButtonColor = Color.FromArgb(216,19,7); //Red
					m_lightButtonColor = Color.FromArgb(173,209,255); // Very light blue
				}
				// These colors do not change with themes
				m_ledGreen = Color.FromArgb(0, 255, 0);
				m_ledRed = Color.FromArgb(255,0,0);
				m_ledYellow = Color.FromArgb(255,255,0);
				m_ledAmber = Color.FromArgb(255, 215, 51);
				m_ledGray = Color.FromArgb(64,64,64);
				m_alarmAppendageOnColor = Color.FromArgb(214,19,7); // mix of dark red and red
				m_alarmAppendageOffColor = Color.FromArgb(166,224,166); // mix of WhiteSmoke and green
				m_alarmAppendageNoResultColor = Color.FromArgb(182,193,214); // light-darkened gray
				m_alarmIndicatorOnBackColor = Color.FromArgb(255,0,0);
				m_alarmIndicatorOffBackColor = Color.FromArgb(0,206,0);
				m_alarmIndicatorHistoryOnBackColor = Color.FromArgb(255,216,0);
				// Set last, so an exception thrown while reading the registry leaves the flag
				// false and the next property access tries the whole load again.
				s_bColorInitialized = true;
			}
		}
		/// <summary>
		/// Returns true when a key was opened and every color was read from it; values missing from
		/// the key take the given default string.
		/// </summary>
		private bool LoadColorsFromRegistry()
		{
			// With the static instance built from an empty path, no theme key is opened unless a
			// later constructor call changed the path.
			RegistryKey registryKey = (s_themeRegistryPath == String.Empty) ? null : Registry.LocalMachine.OpenSubKey(s_themeRegistryPath);
			// Falls back to the platform key when the theme key does not exist or cannot be
			// opened.
			if (registryKey == null)
				registryKey = Registry.LocalMachine.OpenSubKey(RalsanexWindowsControlAttributes.PlatformRegistryPath);

			// Disposing a null key in a using block is allowed, so the null check can stay inside.
			using (registryKey)
			{
				if (registryKey != null)
				{
					// Try to load colors from registry
					m_windowBackground = GetRegistryColor(registryKey, "WindowBackground", "242, 242, 242"); //Control
					m_borderColor = GetRegistryColor(registryKey, "BorderColor", "139, 179, 218");
					m_workspaceBorderColor = GetRegistryColor(registryKey, "WorkspaceBorderColor", "129, 149, 183");
					m_normalText = GetRegistryColor(registryKey, "NormalText", "0, 0, 0"); //Black
					m_headerForeground = GetRegistryColor(registryKey, "HeaderForeground", "0, 0, 0"); //Black
					m_disabledText = GetRegistryColor(registryKey, "DisabledText", "178, 178, 178"); //ControlBorderColor
					m_panelBackColor = GetRegistryColor(registryKey, "PanelBackColor", "16, 55, 124");
					m_panelLightBackColor = GetRegistryColor(registryKey, "PanelLightBackColor", "58, 86, 148");
					m_panelStripBackColor = GetRegistryColor(registryKey, "PanelStripBackColor", "219, 219, 219"); //gray
					m_darkSelectedBackColor = GetRegistryColor(registryKey, "DarkSelectedBackColor", "255, 153, 0"); // orange
					m_lightSelectedBackColor = GetRegistryColor(registryKey, "LightSelectedBackColor", "242, 242, 242"); // gray
					m_compactDarkSelectedBackColor = GetRegistryColor(registryKey, "CompactDarkSelectedBackColor", "255, 181, 68"); // light orange
					m_compactLightSelectedBackColor = GetRegistryColor(registryKey, "CompactLightSelectedBackColor", "255, 189, 89"); // light orange
					m_buttonHoverBackColor = GetRegistryColor(registryKey, "ButtonHoverBackColor", "255, 189, 89"); // light orange
					m_darkHoverBackColor = GetRegistryColor(registryKey, "DarkHoverBackColor", "255, 211, 147"); // very light orange
					m_lightHoverBackColor = GetRegistryColor(registryKey, "LightHoverBackColor", "242, 242, 242"); // gray
					m_panelForeColor = GetRegistryColor(registryKey, "PanelForeColor", "255, 255, 255"); // White
					m_focusBackColor = GetRegistryColor(registryKey, "FocusBackColor", "69, 143, 216"); // Selection Color
					// These three reads are overwritten in InitializeColor, so changing them in
					// the registry has no visible effect.
					m_alarmIndicatorOnBackColor = GetRegistryColor(registryKey, "AlarmIndicatorOnBackColor", "255, 0, 0");
					m_alarmIndicatorOffBackColor = GetRegistryColor(registryKey, "AlarmIndicatorOffBackColor", "0, 206, 0");
					m_alarmIndicatorHistoryOnBackColor = GetRegistryColor(registryKey, "AlarmIndicatorHistoryOnBackColor", "255, 216, 0");
					m_messageBoxWarningBackground = GetRegistryColor(registryKey, "MessageBoxWarningBackground", "235, 235, 207"); // Creme
					m_messageBoxQuestionBackground = GetRegistryColor(registryKey, "MessageBoxQuestionBackground", "219, 233, 240"); // Bleu très pâle
					m_messageBoxErrorBackground = GetRegistryColor(registryKey, "MessageBoxErrorBackground", "244, 236, 198"); // Rosattre
					m_messageBoxInfoBackground = GetRegistryColor(registryKey, "MessageBoxInfoBackground", "232, 245, 255");
					m_messageBoxWarningTitle = GetRegistryColor(registryKey, "MessageBoxWarningTitle", "90, 90, 37"); // Olive
					m_messageBoxQuestionTitle = GetRegistryColor(registryKey, "MessageBoxQuestionTitle", "0, 0, 128"); // Bleu Marine foncé
					m_messageBoxErrorTitle = GetRegistryColor(registryKey, "MessageBoxErrorTitle", "128, 0, 0"); // Bordeau
					m_messageBoxInfoTitle = GetRegistryColor(registryKey, "MessageBoxInfoTitle", "0, 58, 99"); // Bleu très foncé
					m_highlight = GetRegistryColor(registryKey, "Highlight", "10, 36, 106"); // Bleu marine très foncé
					m_highlightText = GetRegistryColor(registryKey, "HighlightText", "255, 255, 255");// White
					m_stopButtonBackColor = GetRegistryColor(registryKey, "StopButtonBackColor", "216, 19, 7"); // dark red
					m_startButtonBackColor = GetRegistryColor(registryKey, "StartButtonBackColor", "73, 163, 34"); // dark green
					m_applicationButtonColor = GetRegistryColor(registryKey, "ApplicationButtonColor", "64, 115, 186");
					m_exitButtonColor = GetRegistryColor(registryKey, "ExitButtonColor", "216, 19, 7"); //Red
					m_lightButtonColor = GetRegistryColor(registryKey, "LightButtonColor", "173, 209, 255"); // Very light blue

					return true; // colors were read from registry
				}
				return false;
			}
		}
		#region Attributes
		/// <summary>
		/// Static state is declared after the instance fields, but field initializers run in
		/// textual order, so this path is set before the instance below is created.
		/// </summary>
		private static String s_themeRegistryPath = String.Empty;
		/// <summary>
		/// Single shared instance behind all static properties; its constructor resets the path to
		/// empty.
		/// </summary>
		private static RalsanexColors s_ralsanexColors = new RalsanexColors("");
		#endregion //Attributes
		/// <summary>
		/// Reads one "R, G, B" string and builds an opaque color from its three parts.
		/// </summary>
		private static Color GetRegistryColor(RegistryKey themeKey, string colorName, string defaultValue)
		{
			// The cast throws InvalidCastException if the value is stored as a non-string type,
			// such as a DWORD.
			string colorValue = (string)themeKey.GetValue(colorName, defaultValue);
			string[] valueComponents = colorValue.Split(',');
			// A value with two or four parts, such as "255, 0" or an ARGB string, is rejected
			// rather than padded or trimmed.
			if (valueComponents.Length != 3)
			{
				throw new System.NotSupportedException("Invalid color value format in the registry");
			}
			// Each part is trimmed and parsed in the current culture. A non-number throws
			// FormatException, and a value outside 0 to 255 throws ArgumentException from
			// FromArgb.
			Color registryColor = Color.FromArgb(int.Parse(valueComponents[0].Trim()), int.Parse(valueComponents[1].Trim()), int.Parse(valueComponents[2].Trim()));
			return registryColor;
		}
		#region Public Properties

		/// <summary>
		/// Gets the color of red LED.
		/// </summary>
		/// <returns>
		/// The color of red LED.
		/// </returns>
		public static Color LedRed
		{
			get
			{
				// Every getter first ensures the one-time load has run, so the first color read
				// anywhere may touch the registry.
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_ledRed;
			}
		}

		/// <summary>
		/// Gets the color of green LED.
		/// </summary>
		/// <returns>
		/// The color of green LED.
		/// </returns>
		public static Color LedGreen
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_ledGreen;
			}
		}

		/// <summary>
		/// Gets the color of yellow LED.
		/// </summary>
		/// <returns>
		/// The color of yellow LED.
		/// </returns>
		public static Color LedYellow
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_ledYellow;
			}
		}	

		/// <summary>
		/// Gets the color of gray LED.
		/// </summary>
		/// <returns>
		/// The color of gray LED.
		/// </returns>
		public static Color LedGray
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_ledGray;
			}
		}

		/// <summary>
		/// Gets the color of amber LED.
		/// </summary>
		/// <returns>
		/// The color of amber LED.
		/// </returns>
		public static Color LedAmber
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_ledAmber;
			}
		}

		/// <summary>
		/// Gets the color of text selection background.
		/// </summary>
		/// <returns>
		/// The color of text selection background.
		/// </returns>
		public static Color Highlight
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_highlight;
			}
		}

		/// <summary>
		/// Gets the color of text selection foreground.
		/// </summary>
		/// <returns>
		/// The color of text selection foreground.
		/// </returns>
		public static Color HightlightText
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_highlightText;
			}
		}
		
		
		/// <summary>
		/// Gets the color of message box information title background.
		/// </summary>
		/// <returns>
		/// The color of message box information title background.
		/// </returns>
		public static Color MessageBoxInfoTitle
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_messageBoxInfoTitle;
			}
		}

		/// <summary>
		/// Gets the color of message box error title background.
		/// </summary>
		/// <returns>
		/// The color of message box error title background.
		/// </returns>
		public static Color MessageBoxErrorTitle
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_messageBoxErrorTitle;
			}
		}	

		/// <summary>
		/// Gets the color of message box question title background.
		/// </summary>
		/// <returns>
		/// The color of message box question title background.
		/// </returns>
		public static Color MessageBoxQuestionTitle
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_messageBoxQuestionTitle;
			}
		}

		/// <summary>
		/// Gets the color of message box warning title background.
		/// </summary>
		/// <returns>
		/// The color of message box warning title background.
		/// </returns>
		public static Color MessageBoxWarningTitle
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_messageBoxWarningTitle;
			}
		}

		/// <summary>
		/// Gets the color of message box information display background.
		/// </summary>
		/// <returns>
		/// The color of message box information display background.
		/// </returns>
		public static Color MessageBoxInfoBackground
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_messageBoxInfoBackground;
			}
		}

		/// <summary>
		/// Gets the color of message box error display background.
		/// </summary>
		/// <returns>
		/// The color of message box error display background.
		/// </returns>
		public static Color MessageBoxErrorBackground
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_messageBoxErrorBackground;
			}
		}	

		/// <summary>
		/// Gets the color of message box question display background.
		/// </summary>
		/// <returns>
		/// The color of message box question display background.
		/// </returns>
		public static Color MessageBoxQuestionBackground
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_messageBoxQuestionBackground;
			}
		}

		/// <summary>
		/// Gets the color of message box warning display background.
		/// </summary>
		/// <returns>
		/// The color of message box warning display background.
		/// </returns>
		public static Color MessageBoxWarningBackground
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_messageBoxWarningBackground;
			}
		}	
		
		/// <summary>
		/// Gets the color of the alarm zone indicator on the history OnState.
		/// </summary>
		/// <returns>
		/// The color of the alarm zone indicator on the history OnState.
		/// </returns>
		public static Color AlarmIndicatorHistoryOnBackColor
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_alarmIndicatorHistoryOnBackColor;
			}
		}
		
		/// <summary>
		/// Gets the color of the alarm zone indicator on the OffState.
		/// </summary>
		/// <returns>
		/// The color of the alarm zone indicator on the OffState.
		/// </returns>
		public static Color AlarmIndicatorOffBackColor
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_alarmIndicatorOffBackColor;
			}
		}
		
		/// <summary>
		/// Gets the color of the alarm zone indicator on the OnState.
		/// </summary>
		/// <returns>
		/// The color of the alarm zone indicator on the OnState.
		/// </returns>
		public static Color AlarmIndicatorOnBackColor
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_alarmIndicatorOnBackColor;
			}
		}

		/// <summary>
		/// Gets the color of the focused elements background.
		/// </summary>
		/// <returns>
		/// The color of the focused elements background.
		/// </returns>
		public static Color FocusBackColor
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_focusBackColor;
			}
		}

		/// <summary>
		/// Gets the color of the items which are hoovered with the mouse.
		/// </summary>
		/// <returns>
		/// The color of the items which are hoovered with the mouse.
		/// </returns>
		public static Color LightHoverBackColor
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_lightHoverBackColor;
			}
		}

		/// <summary>
		/// Gets the color of the items which are hoovered with the mouse which are on a dark background.
		/// </summary>
		/// <returns>
		/// The color of the items which are hoovered with the mouse which are on a dark background.
		/// </returns>
		public static Color DarkHoverBackColor
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_darkHoverBackColor;
			}
		}

		/// <summary>
		/// Gets the color of the buttons which are hoovered with the mouse.
		/// </summary>
		/// <returns>
		/// The color of the buttons which are hoovered with the mouse.
		/// </returns>
		public static Color ButtonHoverBackColor
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_buttonHoverBackColor;
			}
		}

		/// <summary>
		/// Gets the color of the elements which are clicked with the mouse which are on a light background.
		/// </summary>
		/// <returns>
		/// The color of the elements which are clicked with the mouse which are on a light background.
		/// </returns>
		public static Color LightSelectedBackColor
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_lightSelectedBackColor;
			}
		}

		/// <summary>
		/// Gets the color of the elements which are clicked with the mouse which are on a dark background.
		/// </summary>
		/// <returns>
		/// The color of the elements which are clicked with the mouse which are on a dark background.
		/// </returns>
		public static Color DarkSelectedBackColor
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_darkSelectedBackColor;
			}
		}

		/// <summary>
		/// Gets the color of the background when using compact controls on lightly-colored background.
		/// </summary>
		/// <returns>
		/// The color of the background when using compact controls on lightly-colored background.
		/// </returns>
		public static Color CompactLightSelectedBackColor
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_compactLightSelectedBackColor;
			}
		}

		/// <summary>
		/// Gets the color of the background when using compact controls on heavily-colored background.
		/// </summary>
		/// <returns>
		/// The color of the background when using compact controls on heavily-colored background.
		/// </returns>
		public static Color CompactDarkSelectedBackColor
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_compactDarkSelectedBackColor;
			}
		}

		/// <summary>
		/// Gets the color of the panel back color strip.
		/// </summary>
		/// <returns>
		/// The color of the panel back color strip.
		/// </returns>
		public static Color PanelStripBackColor
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_panelStripBackColor;
			}
		}

		/// <summary>
		/// Gets the light color of the panel background.
		/// </summary>
		/// <returns>
		/// The light color of the panel background.
		/// </returns>
		public static Color PanelLightBackColor
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_panelLightBackColor;
			}
		}

		/// <summary>
		/// Gets the color of the panel that contains all alarms and activity windows.
		/// </summary>
		/// <returns>
		/// The color of the panel that contains all alarms and activity windows.
		/// </returns>
		public static Color PanelBackColor
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_panelBackColor;
			}
		}

		/// <summary>
		/// Gets the color of disabled text.
		/// </summary>
		/// <returns>
		/// The color of disabled text.
		/// </returns>
		public static Color DisabledText
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_disabledText;
			}
		}

		/// <summary>
		/// Gets the color of header text.
		/// </summary>
		/// <returns>
		/// The color of header text.
		/// </returns>
		public static Color HeaderForeground
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_headerForeground;
			}
		}

		/// <summary>
		/// Gets the color of normal text.
		/// </summary>
		/// <returns>
		/// The color of normal text.
		/// </returns>
		public static Color NormalText
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_normalText;
			}
		}

		/// <summary>
		/// Gets the border color of the workspace.
		/// </summary>
		/// <returns>
		/// The border color of the Workspace.
		/// </returns>
		public static Color WorkspaceBorderColor
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_workspaceBorderColor;
			}
		}

		/// <summary>
		/// Gets the color of borders of elements.
		/// </summary>
		/// <returns>
		/// The color of borders.
		/// </returns>
		public static Color BorderColor
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_borderColor;
			}
		}

		/// <summary>
		/// Gets the color of window background.
		/// </summary>
		/// <returns>
		/// The color of window background.
		/// </returns>
		public static Color WindowBackground
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_windowBackground;
			}
		}

		/// <summary>
		/// Gets the color of stop button background.
		/// </summary>
		/// <returns>
		/// The color of stop button background.
		/// </returns>
		public static Color StopButtonBackColor
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_stopButtonBackColor;
			}
		}

		/// <summary>
		/// Gets the color of start button background.
		/// </summary>
		/// <returns>
		/// The color of start button background.
		/// </returns>
		public static Color StartButtonBackColor
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_startButtonBackColor;
			}
		}

		/// <summary>
		/// Gets the color of components when Values are in alarm.
		/// </summary>
		/// <returns>
		/// The color of components when Values are in alarm.
		/// </returns>
		public static Color AlarmAppendageOnColor
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_alarmAppendageOnColor;
			}
		}

		/// <summary>
		/// Gets the color of components when Values are not in alarm but are associated to an alarm.
		/// </summary>
		/// <returns>
		/// The color of components when Values are not in alarm but are associated to an alarm.
		/// </returns>
		public static Color AlarmAppendageOffColor
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_alarmAppendageOffColor;
			}
		}

		/// <summary>
		/// Gets the color of components when Values are not associated to an alarm.
		/// </summary>
		/// <returns>
		/// The color of components when Values are not associated to an alarm.
		/// </returns>
		public static Color AlarmAppendageNoResultColor
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_alarmAppendageNoResultColor;
			}
		}

		/// <summary>
		/// Gets the color of the application button background.
		/// </summary>
		/// <returns>
		/// The color of the application button background.
		/// </returns>
		public static Color ApplicationButtonColor
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_applicationButtonColor;
			}
		}

		/// <summary>
		/// Gets the color of the exit button background.
		/// </summary>
		/// <returns>
		/// The color of the exit button background.
		/// </returns>
		public static Color ExitButtonColor
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_exitButtonColor;
			}
		}

		/// <summary>
		/// Gets the color of the light button background.
		/// </summary>
		/// <returns>
		/// The color of the light button background.
		/// </returns>
		public static Color LightButtonColor
		{
			get
			{
				s_ralsanexColors.InitializeColor();
				return s_ralsanexColors.m_lightButtonColor;
			}
		}

		#endregion
	}
}
