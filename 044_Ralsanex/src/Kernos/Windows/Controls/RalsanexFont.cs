/*
 * Hands out shared fonts through static properties backed by one private instance. The fixed
 * Tahoma fonts are all created together on the first property read. GetDynamicFont pools fonts
 * passed in by callers so that equal ones resolve to one object.
 */
namespace Ralsanex.Kernos.Windows.Controls
{
  using System.Drawing;
  using System.Windows.Forms;

  public sealed class RalsanexFont
  {
    /// <summary>
    /// Guards Initialize so the five fonts are built once. The flag is static while the fonts live
    /// on the instance, which holds because s_instance is the only instance created.
    /// </summary>
    private static bool s_bFontInitialized = false;
    private static RalsanexFont s_instance = new RalsanexFont();

    private Font m_tahoma8Regular;
    private Font m_tahoma8Bold;
    private Font m_tahoma9Regular;
    private Font m_tahoma9Bold;
    private Font m_normalFont;
    /// <summary>
    /// Keyed by Font equality, so a later font equal to a stored one maps back to the first object
    /// stored; entries are only ever added.
    /// </summary>
    private System.Collections.Generic.Dictionary<Font, Font> m_dynamicFonts = new System.Collections.Generic.Dictionary<Font, Font>();

    private RalsanexFont()
    {

    }

    private void Initialize()
    {
      if (!s_bFontInitialized)
      {
        m_tahoma8Regular = new Font("Tahoma", 8.25F, FontStyle.Regular);
        m_tahoma8Bold = new Font("Tahoma", 8.25F, FontStyle.Bold);
        m_tahoma9Regular = new Font("Tahoma", 9.25F, FontStyle.Regular);
        m_tahoma9Bold = new Font("Tahoma", 9.25F, FontStyle.Bold);
        m_normalFont = new Font("Tahoma", 9F, FontStyle.Regular);
        s_bFontInitialized = true;
      }
    }

    public static Font Tahoma8Regular
    {
      get 
      { 
        s_instance.Initialize();
        return s_instance.m_tahoma8Regular;
      }
    }

    public static Font Tahoma8Bold
    {
      get 
      { 
        s_instance.Initialize();
        return s_instance.m_tahoma8Bold;
      }
    }

    public static Font Tahoma9Regular
    {
      get 
      { 
        s_instance.Initialize();
        return s_instance.m_tahoma9Regular;
      }
    }

    public static Font Tahoma9Bold
    {
      get 
      { 
        s_instance.Initialize();
        return s_instance.m_tahoma9Bold;
      }
    }

    /// <summary>
    /// Default font of the controls: Tahoma 9pt.
    /// </summary>
    public static Font NormalFont
    {
      get
      {
        s_instance.Initialize();
        return s_instance.m_normalFont;
      }
    }

    /// <summary>
    /// Returns the shared instance equal to the given font (same family, size, style and unit),
    /// keeping the first one seen, so controls given equal fonts share one. Null stays null.
    /// </summary>
    public static Font GetDynamicFont(Font font)
    {
      if (font == null)
      {
        return null;
      }
      // The dictionary itself is the lock, so the TryGetValue and Add pair runs as one step and
      // two callers cannot both add the same key.
      lock (s_instance.m_dynamicFonts)
      {
        Font shared;
        if (!s_instance.m_dynamicFonts.TryGetValue(font, out shared))
        {
          shared = font;
          s_instance.m_dynamicFonts.Add(font, shared);
        }
        return shared;
      }
    }
  }
}
