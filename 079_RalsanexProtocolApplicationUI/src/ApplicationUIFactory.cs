/*
 * Wraps Windows Forms and library controls in view item adapters, one factory method per control
 * type, so that pages can work through the framework view item interfaces instead of the concrete
 * controls. Each method only constructs a new adapter around the control it is given and returns
 * it. The factory keeps no state and caches nothing, so two calls for the same control yield two
 * separate wrappers.
 */
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Kernos.Windows.Controls;

using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    [CoverageExclude]
    public sealed class ApplicationUIFactory : IApplicationUIFactory
    {
        #region IApplicationViewItemFactory Members

        /// <summary>
        /// Accepts any Control but gives only the generic view item interface.
        /// </summary>
        public IViewItem CreateControlViewItem(Control control)
        {
            return new ControlViewItem(control);
        }

        public IListViewItem CreateXComboBoxListViewItem(XTouchComboBox comboBox)
        {
            return new XComboBoxListViewItem(comboBox);
        }

        public IListViewItem CreateXComboButtonDropDownListViewItem(XComboButton comboBox)
        {
            return new XComboButtonDropDownListViewItem(comboBox);
        }

        public IListViewItem CreateComboButtonListViewItem(ComboButton comboButton)
        {
            return new ComboButtonListViewItem(comboButton);
        }

        public IListViewItem CreateXTouchListBoxViewItem(XTouchListBox touchListBox)
        {
            return new XTouchListBoxViewItem(touchListBox);
        }

        public IBooleanViewItem CreateXCheckBoxBooleanViewItem(XCheckBox checkBox)
        {
            return new XCheckBoxBooleanViewItem(checkBox);
        }

        /// <summary>
        /// The sortable detailed list view is exposed through the table interface by the
        /// XListViewViewItem adapter.
        /// </summary>
        public ITableViewItem CreateTableViewItem(XSortableDetailedListView listView)
        {
            return new XListViewViewItem(listView);
        }

        public IBooleanViewItem CreateXLedButtonBooleanViewItem(XLedButton ledButton)
        {
            return new XLedButtonBooleanViewItem(ledButton);
        }

        /// <summary>
        /// Plain and header pushdown buttons get separate adapters; the header one forwards
        /// CheckedChanged to StatusChanged only while its handler is attached, which follows the
        /// button's enabled state.
        /// </summary>
        public IBooleanViewItem CreatePushdownBooleanViewItem(PushdownButton pushdownButton)
        {
            return new PushdownButtonBooleanViewItem(pushdownButton);
        }

        public IBooleanViewItem CreateHeaderPushdownBooleanViewItem(HeaderPushdownButton pushdownButton)
        {
            return new HeaderPushdownButtonBooleanViewItem(pushdownButton);
        }

        public IBooleanViewItem CreateXLabelImageBooleanViewItem(XLabel label, Image trueImage, Image falseImage)
        {
            return new LabelImageBooleanViewItem(label, trueImage, falseImage);
        }

        public IMacResolutionViewItem CreateXGradientLabelMacResolutionViewItem(GradientLabel gradientLabel)
        {
            return new XGradientLabelMacResolutionViewItem(gradientLabel);
        }

        public IAlarmViewItem CreateXLabelAlarmViewItem(Label label)
        {
            return new XLabelAlarmViewItem(label);
        }

        public IOperationalRangeViewItem CreateXDegradableLabelOperationalRangeViewItem(GradientLabel gradientLabel)
        {
            return new XGradientLabelOperationalRangeViewItem(gradientLabel);
        }

        public IBooleanViewItem CreateXLaserViewItem(XLaser lazer)
        {
            return new XLaserBooleanViewItem(lazer);
        }

        public IAlarmViewItem CreateXTextAlarmViewItem(XTextBox xtextBox)
        {
            return new XTextBoxAlarmViewItem(xtextBox);
        }

        /// <summary>
        /// Takes any Control, while CreateXTextViewItem below needs an XTextBox and returns its own
        /// adapter for the same interface.
        /// </summary>
        public ITextViewItem CreateTextViewItem(Control textControl)
        {
            return new TextViewItem(textControl);
        }

        public ITextViewItem CreateXTextViewItem(XTextBox textControl)
        {
            return new XTextBoxTextViewItem(textControl);
        }

        public IRoiImageListViewItem CreateRoiImageListViewItem(ROIImage roiImage)
        {
            return new ROIImageListViewItem(roiImage);
        }

        public IMuxGridListViewItem CreateMuxGridListViewItem(MuxGrid muxGrid)
        {
            return new MuxGridListViewItem(muxGrid);
        }

        public IButtonViewItem CreateXButtonButtonViewItem(XButton button)
        {
            return new XButtonButtonViewItem(button);
        }

        /// <summary>
        /// The row appendage wraps a single alarm list item, while the column variant below wraps a
        /// whole item collection and places seconds, count and rate in consecutive items of it.
        /// </summary>
        public IAlarmErrorAppendageViewItem CreateAlarmErrorRowAppendageViewItem(XAlarmListViewItem alarmListViewItem)
        {
            return new AlarmErrorRowAppendageViewItem(alarmListViewItem);
        }

        /// <summary>
        /// The adapter throws at construction when the collection is null. Its value setters need
        /// the collection to hold an item for each enabled field.
        /// </summary>
        public IAlarmErrorAppendageViewItem CreateAlarmErrorColumnAppendageViewItem(XAlarmListViewItemCollection alarmListViewItem)
        {
            return new AlarmErrorColumnAppendageViewItem(alarmListViewItem);
        }

        /// <summary>
        /// The adapter wraps each item present in the alarm list at this moment in its own row
        /// appendage; items added later are not wrapped.
        /// </summary>
        public IAlarmListViewViewItem CreateXAlarmListViewViewItem(XAlarmListView alarmListView)
        {
            return new XAlarmListViewViewItem(alarmListView);
        }

        public IScrollerViewItem CreateScrollerControlViewItem(ScrollerControl scrollerControl)
        {
            return new ScrollerControlViewItem(scrollerControl);
        }

        /// <summary>
        /// numberOfColumns counts the item text as column 0, so the adapter pads the item with
        /// empty sub-items until it has numberOfColumns minus one of them. For example, 4 columns
        /// on an item with one sub-item adds two.
        /// </summary>
        public ITableRowViewItem CreateTableRowViewItem(XListViewItem listViewItem, int numberOfColumns)
        {
            return new XListViewItemViewItem(listViewItem, numberOfColumns);
        }

        public IIncrementalTextViewItem CreateIncrementalTextViewItem(IncrementalTextBox incrementalTextbox)
        {
            return new IncrementalTextBoxTextViewItem(incrementalTextbox);
        }

        /// <summary>
        /// The pass/fail indicator is exposed through the same alarm interface as the label and
        /// text box alarm adapters.
        /// </summary>
        public IAlarmViewItem CreateXPassFailIndicatorAlarmViewItem(XPassFailIndicator passFailIndicator)
        {
            return new XPassFailIndicatorAlarmViewItem(passFailIndicator);
        }

        public IMeterBarViewItem CreateMeterBarViewItem(MeterBar meterBar)
        {
            return new MeterBarViewItem(meterBar);
        }

        public IDateTimeViewItem CreateDateTimeViewItem(DateTimePicker dateTimePicker)
        {
            return new DateTimeViewItem(dateTimePicker);
        }

        public IListViewItem CreateXListBoxListViewItem(XListBox listBox)
        {
            return new XListBoxListViewItem(listBox);
        }

        public IImageViewItem CreatePictureBoxImageViewItem(PictureBox pictureBox)
        {
            return new PictureBoxImageViewItem(pictureBox);
        }

        public IClickableTextViewItem CreateXLinkLabelViewItem(XLinkLabel xLinkLabel)
        {
            return new XLinkLabelViewItem(xLinkLabel);
        }

        #endregion
    }
}
