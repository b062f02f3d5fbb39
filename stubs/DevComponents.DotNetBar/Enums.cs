// Stand-in for DevComponents DotNetBar (not served): the enumerations its callers set on items and controls.
// They pick looks the stand-in draws plainly; only the values the callers name.
namespace DevComponents.DotNetBar
{
    public enum eBorderSide { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8, All = 15 }
    public enum eBorderType { None, SingleLine, DoubleLine }
    public enum eButtonColor { Default, BlueOrb, BlueWithBackground, Office2007WithBackground, OrangeWithBackground }
    public enum eButtonStyle { Default, TextOnlyAlways, ImageAndText }
    public enum eCheckBoxStyle { CheckBox, RadioButton }
    public enum eCircularProgressType { Line, Dot }
    public enum eColorSchemePart { None, BarBackground, BarBackground2, BarDockedBorder, ItemText, PanelBackground, PanelBackground2, PanelBorder, PanelText }
    public enum eCornerType { Inherit, Square, Rounded }
    public enum eDotNetBarStyle { StyleManagerControlled, OfficeXP, Office2007, Office2010, Windows7, OfficeMobile2014 }
    public enum eHorizontalItemsAlignment { Left, Center, Right }
    public enum eImagePosition { Left, Right, Top, Bottom }
    public enum eItemAlignment { Near, Center, Far }
    public enum eMenuVisibility { VisibleAlways, VisibleIfRecentlyUsed }
    public enum eOrientation { Horizontal, Vertical }
    public enum ePopupSide { Default, Left, Right, Top, Bottom }
    public enum eStyle { Office2007Blue, Office2016 }
    public enum eStyleBorderType { None, Solid, Dash, Dot, DashDot, Double }
    public enum eStyleTextAlignment { Near, Center, Far }
    public enum eStyleTextTrimming { None, EllipsisCharacter }
    public enum eSuperTabStyle { Office2007, Office2010BackstageBlue, BlueMetroTabs }
    public enum eTabStripAlignment { Top, Bottom, Left, Right }
    public enum eTitleImagePosition { Left, Right }
    public enum eTitlePosition { Top, Bottom }
    public enum eTooltipColor { System, Blue, Gray, Lemon, Office2003, Yellow }
    public enum eVerticalItemsAlignment { Top, Middle, Bottom }
    public enum eTabItemColor { Default, Blue }
    /// <summary>Where a dock bar stands: docked in a tab, at the border, floating or hidden.</summary>
    public enum eBarState { Docked, Tab, Border, Auto, AutoHide, AutoHidden, Floating, Popup }
}

namespace DevComponents.AdvTree
{
    public enum eNodeExpandVisibility { Auto, Visible, Hidden }
}
