#pragma warning disable 1591

namespace Ralsanex.Kernos.UI.WinForms
{
    using System.Drawing;

    public sealed class RalsanexColors
    {
        /// <summary>
        /// Color.FromArgb with three arguments takes red, green and blue, so each of these colors
        /// is fully opaque.
        /// </summary>
        public static readonly Color HighlightBack = Color.FromArgb(10, 36, 106);
        public static readonly Color LightButton = Color.FromArgb(173, 209, 255);
        public static readonly Color PushButtonDisabledLightBack = Color.FromArgb(250, 250, 250);
        public static readonly Color PushButtonDisabledDarkBack = Color.LightGray;
        public static readonly Color FocusBack = Color.FromArgb(69, 143, 216);
        public static readonly Color AppButton = Color.FromArgb(64, 115, 186);
        public static readonly Color ExitButton = Color.FromArgb(216, 19, 7);
        public static readonly Color PanelStripBack = Color.FromArgb(219, 219, 219);
        public static readonly Color PanelLightBack = Color.FromArgb(58, 86, 148);
        /// <summary>
        /// LightSelectedBack, LightHoverBack and WindowBack share the same value, and InactiveItem
        /// is WindowBack again.
        /// </summary>
        public static readonly Color LightSelectedBack = Color.FromArgb(242, 242, 242);
        public static readonly Color DarkHoverBack = Color.FromArgb(255, 211, 147);
        public static readonly Color PushButtonCheckedBack = Color.FromArgb(255, 210, 0);
        public static readonly Color PushButtonBack = Color.FromArgb(79, 132, 202);
        public static readonly Color ButtonDisabledBack = Color.FromArgb(234, 234, 234);
        public static readonly Color HighlightText = Color.FromArgb(255, 255, 255);
        public static readonly Color WarningText = Color.FromArgb(153, 35, 22);
        public static readonly Color MsgBoxInfoSubtitleText = Color.FromArgb(0, 58, 99);
        public static readonly Color MsgBoxErrorSubtitleText = Color.FromArgb(128, 0, 0);
        public static readonly Color MsgBoxQuestionSubtitleText = Color.FromArgb(0, 0, 128);
        public static readonly Color MsgBoxWarningSubtitleText = Color.FromArgb(90, 90, 37);
        public static readonly Color MsgBoxInfoBack = Color.FromArgb(232, 245, 255);
        public static readonly Color MsgBoxErrorBack = Color.FromArgb(244, 236, 198);
        public static readonly Color MsgBoxQuestionBack = Color.FromArgb(219, 233, 240);
        public static readonly Color MsgBoxWarningBack = Color.FromArgb(235, 235, 207);
        /// <summary>
        /// MenuItemButton uses this as the bottom color of a selected toggle gradient, with
        /// LightSelectedBack as the top.
        /// </summary>
        public static readonly Color DarkSelectedBack = Color.FromArgb(255, 153, 0);
        public static readonly Color CompactLightSelectedBack = Color.FromArgb(255, 189, 89);
        public static readonly Color CompactDarkSelectedBack = Color.FromArgb(255, 181, 68);
        public static readonly Color LightHoverBack = Color.FromArgb(242, 242, 242);
        public static readonly Color PanelBack = Color.FromArgb(16, 55, 124);
        public static readonly Color DisabledText = Color.FromArgb(178, 178, 178);
        public static readonly Color HeaderText = Color.FromArgb(0, 0, 0);
        /// <summary>
        /// NormalText and HeaderText are both black.
        /// </summary>
        public static readonly Color NormalText = Color.FromArgb(0, 0, 0);
        public static readonly Color WorkspaceBorder = Color.FromArgb(129, 149, 183);
        public static readonly Color WorkspaceBack = Color.FromArgb(250, 250, 250);
        public static readonly Color InfoBack = Color.FromArgb(255, 255, 240);
        public static readonly Color InfoText = Color.FromArgb(0, 0, 112);
        public static readonly Color Border = Color.FromArgb(139, 179, 218);
        public static readonly Color DisabledBorder = Color.DarkGray;
        public static readonly Color WindowBack = Color.FromArgb(242, 242, 242);
        public static readonly Color Pass = Color.Green;
        public static readonly Color Fail = Color.Red;
        public static readonly Color DisabledItem = Color.FromArgb(220, 220, 220);
        public static readonly Color DisabledItemLight = Color.FromArgb(237, 237, 237);
        /// <summary>
        /// Static fields are set in the order they appear. WindowBack must stay above this line;
        /// otherwise InactiveItem would copy an empty color.
        /// </summary>
        public static readonly Color InactiveItem = RalsanexColors.WindowBack;
        public static readonly Color Grid = Color.FromArgb(105, 105, 105);
        public static readonly Color DarkPanelBack = Color.FromArgb(163, 163, 163);
        public static readonly Color ListSelectionBack = Color.FromArgb(51, 153, 255);
        /// <summary>
        /// Same rule as InactiveItem: DisabledItem must be declared above this field.
        /// </summary>
        public static readonly Color ListSelectionDisabledBack = RalsanexColors.DisabledItem;
        public static readonly Color ListSummary = Color.DarkBlue;
    }
}
#pragma warning restore 1591
