/*
 * View contract for the global setup page. It exposes typed view items for a presenter to bind:
 * list items for choices, text items for entries and labels, boolean items for toggles, and a
 * button for restoring defaults. UpdateViewMode turns sections on or off depending on whether
 * SONET/SDH, LOP and DsnPdh settings apply.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;


namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IGlobalSetupView : IApplicationView<IApplicationUIFactory>, IApplicationViewItemContainer<IApplicationUIFactory>
    {
        /// <summary>
        /// The three flags are independent, so any combination, including all false, is a legal
        /// call.
        /// </summary>
        void UpdateViewMode(bool includeSonetSdh, bool includeLop, bool includeDsnPdh);

        IListViewItem BitErrorVerdictViewItem { get; }

        ITextViewItem BitErrorBerThresholdViewItem { get; }

        IListViewItem SdtLayerViewItem { get; }

        IListViewItem SdtDefectViewItem { get; }

        IListViewItem SdtVerdictViewItem { get; }

        ITextViewItem SdtNoDefectTimeViewItem { get; }

        ITextViewItem SdtThresholdViewItem { get; }

        IBooleanViewItem SdtDisruptionMonitoringViewItem { get; }

        IListViewItem BackgroundTrafficStsPathViewItem { get; }

        IListViewItem BackgroundTrafficVtPathViewItem { get; }

        IListViewItem BackgroundTrafficDsnPdhViewItem { get; }

        IListViewItem OtherSyncStatusMessageViewItem { get; }

        IListViewItem OtherReilCompMethodViewItem { get; }

        IBooleanViewItem OtherOverwriteSts1FixedStuffColumnsViewItem { get; }

        IListViewItem TestTimerSelectionViewItem { get; }

        ITextViewItem TestTimerTimeEntryViewItem { get; }

        IButtonViewItem RestoreDefaultsViewItem { get; }

        /// <summary>
        /// These are the label items for the value items above. Not every value item has one:
        /// SdtDefect, SdtDisruptionMonitoring, OtherOverwriteSts1FixedStuffColumns,
        /// TestTimerTimeEntry and RestoreDefaults have no matching label here.
        /// </summary>
        ITextViewItem LblBitErrorBerThresholdViewItem { get; }

        ITextViewItem LblSdtNoDefectTimeViewItem { get; }

        ITextViewItem LblSdtThresholdViewItem { get; }

        ITextViewItem LblOtherSyncStatusMessageViewItem { get; }

        ITextViewItem LblOtherReilCompMethodViewItem { get; }

        ITextViewItem LblBitErrorVerdictViewItem { get; }

        ITextViewItem LblSdtLayerViewItem { get; }

        ITextViewItem LblSdtVerdictViewItem { get; }

        ITextViewItem LblBackgroundTrafficStsPathViewItem { get; }

        ITextViewItem LblBackgroundTrafficVtPathViewItem { get; }

        ITextViewItem LblBackgroundTrafficDsnPdhViewItem { get; }

        ITextViewItem LblTestTimerSelectionViewItem { get; }
    }
}
