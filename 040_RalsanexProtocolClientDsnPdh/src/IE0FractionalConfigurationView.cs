/*
 * Editable view for E0 fractional configuration. It exposes list, boolean, button and text items
 * for the timeslot direction, E0 size, payload content, zero suppression code, idle value, binary
 * entry and tone frequency. It also has per-direction content button arrays and labels for these
 * fields.
 */
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE0FractionalConfigurationView : IApplicationViewContent
    {
        #region Methods Public

        void SetDirection(DirectionConfiguration directionConfiguration, bool isDualRx);

        #endregion

        #region Properties Public

        IBooleanViewItem TimeslotRxTxViewItem { get; }

        IListViewItem E0SizeViewItem { get; }

        IListViewItem PayloadContentViewItem { get; }

        IButtonViewItem SetAllViewItem { get; }

        IListViewItem ZeroSuppressionCodeViewItem { get; }

        ITextViewItem IdleViewItem { get; }

        IBooleanViewItem BinaryViewItem { get; }

        IListViewItem ToneHzViewItem { get; }

        /// <summary>
        /// The report view's content buttons are ITextViewItem arrays, but these are IListViewItem
        /// arrays, so each button here is a list item rather than plain text.
        /// </summary>
        IListViewItem[] ContentButtonsTx { get; }

        IListViewItem[] ContentButtonsRx { get; }

        ITextViewItem LblIdleViewItem { get; }

        ITextViewItem LblToneHzViewItem { get; }

        ITextViewItem LblZeroSuppressionCodeViewItem { get; }

        ITextViewItem LblE0SizeViewItem { get; }

        ITextViewItem LblPayloadContentViewItem { get; }

        /// <summary>
        /// The Windows Forms FormClosing event lets a subscriber react before the form closes, or
        /// cancel the close through FormClosingEventArgs.
        /// </summary>
        event FormClosingEventHandler FormClosing;

        #endregion

        bool ShowChannelMismatchWarning { set; }

        event System.EventHandler HelpClicked;
    }
}
