/*
 * Builds and paints a fixed-width vertical side bar. Build stacks an optional title strip, a main
 * panel holding a start bar, a quick bar and a menu bar, and a bottom bar with about, help and
 * exit items. Each child's bounds come from constants and the bar's current Height. The public
 * properties return null until Build has run. OnPaint draws the whole surface as a horizontal
 * gradient through an off-screen bitmap, and the transparent SidePanel children let it show
 * through.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using Ralsanex.Kernos.AppModel;

namespace Ralsanex.Kernos.UI.WinForms {
  public class SideBar : Panel {

    public const int DefaultWidth = 128;

    private const int BatteryWidth = 14;
    private const int BatteryHeight = 32;

    private const int TitleBarHeight = 32;

    private const int LargeStartItemHeight = 76;
    private const int StartBarMarginTop = 5;
    private const int StartBarMarginBottom = 5;

    private const int QuickBarItemHeight = 52;
    private const int QuickBarMarginBottom = 10;

    private SidePanel _titlePanel;
    private TitleBar _titleBar;
    private TitleBatteryIndicator _battery;

    private SidePanel _mainPanel;
    private ToolBarPanel _startBar;
    private StartToolBarItem _startItem;
    private ToolBarPanel _quickBar;
    private MenuBar _menuBar;

    private SidePanel _bottomPanel;
    private ToolBarPanel _bottomBar;

    private ToolBarItem _aboutItem;
    private ToolBarItem _helpItem;
    private ToolBarItem _exitItem;

    private const int BottomBarHeight = 48;
    private const int BottomBarCellHeight = 39;

    public TitleBar TitleBar {
      get { return _titleBar; }
    }

    public StartToolBarItem StartItem {
      get { return _startItem; }
    }

    public ToolBarPanel StartBar {
      get { return _startBar; }
    }

    public ToolBarPanel QuickToolBar {
      get { return _quickBar; }
    }

    public MenuBar MenuBar {
      get { return _menuBar; }
    }

    public ToolBarItem AboutItem {
      get { return _aboutItem; }
    }

    public ToolBarItem HelpItem {
      get { return _helpItem; }
    }

    public ToolBarItem ExitItem {
      get { return _exitItem; }
    }

    /// <summary>
    /// Height is read at call time, so the bar should already have its size; afterwards anchors
    /// keep the layout in step. Each call adds new children without removing earlier ones. Example:
    /// with Height 600 and a title bar, the main panel spans y 32 to 552 and the bottom panel y 552
    /// to 600.
    /// </summary>
    public void Build(MainViewStyle style) {

      var buttonStart = 0;

      if (style.TitleBar == MainViewStyle.TitleBarStyle.SideBarTop || style.TitleBar == MainViewStyle.TitleBarStyle.SideBarTopWithBattery) {

        _titlePanel = new SidePanel();
        _titlePanel.Bounds = new Rectangle(0, 0, DefaultWidth, TitleBarHeight);
        // Anchored Right without Left, these 128-pixel panels keep their width and hug the right
        // edge when the bar widens.
        _titlePanel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        Controls.Add(_titlePanel);

        _titleBar = new TitleBar();
        // The title bar is 112 wide, which leaves 16 pixels where the battery indicator is placed
        // at x 112.
        _titleBar.Bounds = new Rectangle(0, 0, _titlePanel.Width - 16, TitleBarHeight);
        _titlePanel.Controls.Add(_titleBar);

        if (style.TitleBar == MainViewStyle.TitleBarStyle.SideBarTopWithBattery) {
          _battery = new TitleBatteryIndicator();
          _battery.Bounds = new Rectangle(_titleBar.Right, 2, BatteryWidth, TitleBarHeight);
          _titlePanel.Controls.Add(_battery);
        }

        // Everything in the main panel starts below the 32-pixel title strip. Without a title bar
        // it starts at 0.
        buttonStart = TitleBarHeight;

      }

      _mainPanel = new SidePanel();
      // The height leaves room for the title strip above and the 48-pixel bottom bar below.
      _mainPanel.Bounds = new Rectangle(0, buttonStart, DefaultWidth, Height - (buttonStart + BottomBarHeight));
      _mainPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
      Controls.Add(_mainPanel);

      // A running y offset inside the main panel, advanced after each bar.
      var buttonTop = StartBarMarginTop;

      // START BAR
      _startBar = new ToolBarPanel();
      _startBar.GridCellSize = new Size(DefaultWidth, LargeStartItemHeight);
      _startBar.ButtonMargins = new Margins(0, 0, 0, 1);
      _startBar.Margins = new Margins(0, 0, 0, 1);
      _startBar.Bounds = new Rectangle(0, buttonTop, DefaultWidth, LargeStartItemHeight);
      _startBar.KeepDisabledButtonBackground = true;
      _startBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

      _startItem = new StartToolBarItem();
      _startBar.Items.Add(_startItem);

      _mainPanel.Controls.Add(_startBar);

      // After the start bar, the offset is 5 + 76 + 5 = 86.
      buttonTop += LargeStartItemHeight + StartBarMarginBottom;

      // QUICK BAR
      _quickBar = new ToolBarPanel();

      // This depends on ToolBarPanel's default Margins. With zero margins it is 52 + 10 = 62,
      // which puts the menu bar at y 148.
      var quickHeight = _quickBar.Margins.Top + QuickBarItemHeight + _quickBar.Margins.Bottom + QuickBarMarginBottom;

      _quickBar.Bounds = new Rectangle(0, buttonTop, DefaultWidth, quickHeight);
      _quickBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      _mainPanel.Controls.Add(_quickBar);

      buttonTop += quickHeight;

      // MENU BAR
      _menuBar = new MenuBar();
      _menuBar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      // The menu bar fills the rest of the main panel, inset 3 pixels on each side. It is anchored
      // on all sides, so it absorbs any later resizing.
      _menuBar.Bounds = new Rectangle(3, buttonTop, DefaultWidth - 6, (_mainPanel.Height) - buttonTop);
      _mainPanel.Controls.Add(_menuBar);

      // BOTTOM BAR
      _bottomPanel = new SidePanel();
      _bottomPanel.Bounds = new Rectangle(0, Height - BottomBarHeight, DefaultWidth, BottomBarHeight);
      _bottomPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      Controls.Add(_bottomPanel);

      _bottomBar = new ToolBarPanel();
      // Cells are 40 by 39 inside the 48-pixel-high bottom bar.
      _bottomBar.GridCellSize = new Size(40, BottomBarCellHeight);
      _bottomBar.Bounds = new Rectangle(0, 0, _bottomPanel.Width, BottomBarHeight);
      _bottomBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      _bottomPanel.Controls.Add(_bottomBar);

      _aboutItem = ToolBarItem.CreateDefaultAboutItem();
      _bottomBar.Items.Add(_aboutItem, 0, 0);

      _helpItem = ToolBarItem.CreateDefaultHelpItem();
      _bottomBar.Items.Add(_helpItem, 0, 1);

      _exitItem = ToolBarItem.CreateDefaultExitItem();
      _bottomBar.Items.Add(_exitItem, 0, 2);

    }

    public SideBar() {
      // With these styles and the empty OnPaintBackground, no separate background erase happens,
      // which avoids flicker. Every pixel comes from OnPaint.
      SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
      UpdateStyles();
    }

    protected override void OnPaintBackground(PaintEventArgs e) {
      // do nothing
    }

    protected override void OnPaint(PaintEventArgs e) {
      // A Bitmap cannot be created with a zero or negative dimension, so painting stops early.
      if (Width <= 0 || Height <= 0) return;

      // Drawing into a bitmap and copying it with one DrawImage shows the finished gradient at
      // once. A new bitmap is made on each paint.
      using (var image = new Bitmap(Width, Height)) {
        using (var mem = Graphics.FromImage(image)) {
          DrawGradient(mem);
          e.Graphics.DrawImage(image, ClientRectangle);
        }
      }
    }

    private void DrawGradient(Graphics graphics) {
      GraphicHelper.Clear(graphics, Color.White);
      
      var rect = new Rectangle(0, 0, Width, Height);

      var backColor = RalsanexColors.PanelBack;
      var lightBackColor = RalsanexColors.PanelLightBack;

      // The horizontal gradient runs from PanelBack at the left edge to PanelLightBack at the
      // right edge.
      using (Brush brush = new LinearGradientBrush(rect, backColor, lightBackColor, LinearGradientMode.Horizontal)) {
        // Each factor is the share of the end colour at that position, and it rises fast on the
        // left. At a width of 128, x 32 is 40 percent and x 64 is 70 percent toward the light
        // colour. The last quarter changes only from 90 to 100 percent.
        var blend = new Blend(9);
        blend.Positions[0] = 0.0f;
        blend.Positions[1] = 0.125f;
        blend.Positions[2] = 0.25f;
        blend.Positions[3] = 0.375f;
        blend.Positions[4] = 0.5f;
        blend.Positions[5] = 0.625f;
        blend.Positions[6] = 0.75f;
        blend.Positions[7] = 0.875f;
        blend.Positions[8] = 1.0f;

        blend.Factors[0] = 0.00f;
        blend.Factors[1] = 0.20f;
        blend.Factors[2] = 0.40f;
        blend.Factors[3] = 0.60f;
        blend.Factors[4] = 0.70f;
        blend.Factors[5] = 0.80f;
        blend.Factors[6] = 0.90f;
        blend.Factors[7] = 0.95f;
        blend.Factors[8] = 1f;

        ((LinearGradientBrush)brush).Blend = blend;

        graphics.FillRectangle(brush, rect);

      }

    }

  }

}
