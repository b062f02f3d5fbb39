namespace Ralsanex.Kernos.Windows.Controls
{
  using System.Drawing;
  using System.Windows.Forms;

  /// <summary>
  /// Shared fonts. Every caller gets the same Font objects, so disposing one affects all users.
  /// </summary>
  public sealed class RalsanexFont
  {
    private static bool s_bFontInitialized = false;
    private static RalsanexFont s_instance = new RalsanexFont();

    private Font m_tahoma8Regular;
    private Font m_tahoma8Bold;
    private Font m_tahoma9Regular;
    private Font m_tahoma9Bold;

    private RalsanexFont()
    {

    }

    private void Initialize()
    {
      // All four fonts are created together on the first read of any property, then reused.
      if (!s_bFontInitialized)
      {
        m_tahoma8Regular = new Font("Tahoma", 8.25F, FontStyle.Regular);
        m_tahoma8Bold = new Font("Tahoma", 8.25F, FontStyle.Bold);
        m_tahoma9Regular = new Font("Tahoma", 9.25F, FontStyle.Regular);
        m_tahoma9Bold = new Font("Tahoma", 9.25F, FontStyle.Bold);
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


  }
}
