/*
 * Read-only report view for E0 fractional configuration. It shows text items for the E0 size, zero
 * suppression code, tone frequency and idle value with their labels, plus separate Tx and Rx
 * arrays of content buttons.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE0FractionalConfigurationReportView : IApplicationViewContent
    {
        #region Methods Public

        /// <summary>
        /// Takes the direction configuration and a dual-Rx flag; the editable E0 view declares the
        /// same method with the same parameters.
        /// </summary>
        void SetDirection(DirectionConfiguration directionConfiguration, bool isDualRx);

        #endregion

        #region Properties Public              

        ITextViewItem E0SizeViewItem { get; }

        ITextViewItem ZeroSuppressionCodeViewItem { get; }

        ITextViewItem[] ContentButtonsTx { get; }

        ITextViewItem[] ContentButtonsRx { get; }

        ITextViewItem ToneFrequencyViewItem { get; }

        ITextViewItem ToneFrequencyLabelViewItem { get; }

        ITextViewItem IdleViewItem { get; }

        ITextViewItem IdleLabelViewItem { get; }

        ITextViewItem LblZeroSuppressionCodeViewItem { get; }

        ITextViewItem LblE0SizeViewItem { get; }
        #endregion
    }
}
