/*
 * Holds fixed default settings for the controls: button and touch listbox fonts, a theme registry
 * path and a text margin. All values are assigned once in the static constructor and exposed only
 * through read-only getters, so they never change while the program runs.
 */
namespace Ralsanex.Kernos.Windows.Controls
{
   public static class RalsanexWindowsControlAttributes 
   {
      private static string s_buttonDefaultFontName;
      private static float s_buttonDefaultFontSize;
      private static string s_platformRegistryPath;
      private static int s_controlTextMargin;
      private static string s_touchListboxFontName;
      private static float s_touchListBoxFontSize;

      static RalsanexWindowsControlAttributes()
      {
         // The runtime runs the static constructor before any member is first used, so no getter
         // can return an unset default.
         InitalizeConstants();
      }

      private static void InitalizeConstants()
      {
         s_buttonDefaultFontName = "Tahoma";
         s_buttonDefaultFontSize = 9.0f;
         // This is a verbatim string, so the backslashes are literal key separators, and the path
         // is relative to whatever registry root the caller opens.
         s_platformRegistryPath = @"Software\Ralsanex\CUIF\Theme";
         s_controlTextMargin = 2;
         s_touchListboxFontName = "Tahoma";
         s_touchListBoxFontSize = 9.0f;
      }

      public static string ButtonDefaultFontName
      {
         get { return s_buttonDefaultFontName; }
      }
      public static float ButtonDefaultFontSize
      {
         get { return s_buttonDefaultFontSize; }
      }

      public static string PlatformRegistryPath
      {
         get { return s_platformRegistryPath; }
      }

      public static int ControlTextMargin
      {
         get { return s_controlTextMargin; }
      }

      /// <summary>
      /// Gets the font name that the touch listbox control uses.
      /// </summary>
      public static string TouchListboxFontName
      {
         get { return s_touchListboxFontName; }
      }

      /// <summary>
      /// Gets the Font size that the touch listbox control uses.
      /// </summary>
      public static float TouchListBoxFontSize
      {
         get { return s_touchListBoxFontSize; }
      }
   }
}
