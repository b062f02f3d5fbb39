using System;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.Windows.Controls;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.Controls;
using System.Drawing;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Interface Definition for the application UI Item Factory
    /// </summary>
    public interface IApplicationUIFactory : IApplicationViewItemFactory
    {
        #region .NetControl Based View Items

        /// <summary>
        /// Creates a view item for a control that doesn't require more specialized behavior
        /// </summary>
        /// <param name="control">The control that requires the view item</param>
        /// <returns>The view item created for the control</returns>
        IViewItem CreateControlViewItem(Control control);

        /// <summary>
        /// Creates a list view item for the XComboButton control
        /// </summary>
        /// <param name="comboBox">The control requiring the list view item behavior</param>
        /// <returns>The list view item created for the control</returns>
        IListViewItem CreateXComboButtonDropDownListViewItem(XComboButton comboBox);

        /// <summary>
        /// Creates a list view item for the XTouchComboBox control
        /// </summary>
        /// <param name="comboBox">The control requiring the list view item behavior</param>
        /// <returns>The list view item created for the control</returns>
        IListViewItem CreateXComboBoxListViewItem(XTouchComboBox comboBox);
       
        /// <summary>
        /// Creates a list view item for the XTouchListBox control
        /// </summary>
        /// <param name="touchListBox">The control requiring the list view item behavior</param>
        /// <returns>The list view item created for the control</returns>
        IListViewItem CreateXTouchListBoxViewItem( XTouchListBox touchListBox );

        /// <summary>
        /// Creates a list view item for the ComboButton control
        /// </summary>
        /// <param name="comboButton">The control requiring the list view item behavior</param>
        /// <returns>The list view item created for the control</returns>
        IListViewItem CreateComboButtonListViewItem(ComboButton comboButton);

        /// <summary>
        /// Creates a boolean view item for the XCheckBox control
        /// </summary>
        /// <param name="checkBox">The control requiring the boolean view item behavior</param>
        /// <returns>The boolean view item created for the control</returns>
        IBooleanViewItem CreateXCheckBoxBooleanViewItem( XCheckBox checkBox );

        /// <summary>
        /// Creates a boolean view item for the XLedButton control
        /// </summary>
        /// <param name="ledButton">The control requiring the boolean view item behavior</param>
        /// <returns>The boolean view item created for the control</returns>
        IBooleanViewItem CreateXLedButtonBooleanViewItem( XLedButton ledButton );

        /// <summary>
        /// Creates a boolean view item for the PushdownButton control
        /// </summary>
        ///<param name="pushdownButton">The control requiring the boolean view item behavior</param>
        ///<returns> boolean view item created for the control</returns>
        IBooleanViewItem CreatePushdownBooleanViewItem(PushdownButton pushdownButton);

        /// <summary>
        /// Creates a boolean view item for the HeaderPushdownButton control
        /// </summary>
        ///<param name="pushdownButton">The control requiring the boolean view item behavior</param>
        ///<returns> boolean view item created for the control</returns>
        IBooleanViewItem CreateHeaderPushdownBooleanViewItem(HeaderPushdownButton pushdownButton);

        /// <summary>
        /// Creates a boolean view item for the XLabel control
        /// </summary>
        /// <param name="label">The control requiring the boolean view item behavior</param>
        /// <param name="trueImage">The image displayed when the value is true</param>
        /// <param name="falseImage">The image displayed when the value is false</param>
        /// <returns>The boolean view item created for the control</returns>
        IBooleanViewItem CreateXLabelImageBooleanViewItem(XLabel label, Image trueImage, Image falseImage);

        ///<summary>
        /// Creates a boolean view item for the XLaser Control
        /// The Power On is the Boolean Condition.  Active (Lit) is True
        ///</summary>
        /// <param name="laser">The laser control requiring the boolean view item behavior</param>
        /// <returns>The boolean view item created for the control</returns>
        IBooleanViewItem CreateXLaserViewItem(XLaser laser);

        /// <summary>
        /// Creates an operational range view item for the Ralsanex.Protocol.Application.UI.GradientLabel control
        /// </summary>
        /// <param name="gradientLabel">The control requiring the operational range behavior</param>
        /// <returns>The operational view item created for the control</returns>
        IOperationalRangeViewItem CreateXDegradableLabelOperationalRangeViewItem(GradientLabel gradientLabel);

        /// <summary>
        /// Creates an Resolved Mac Address view item for the Ralsanex.Protocol.Application.UI.GradientLabel control
        /// </summary>
        /// <param name="gradientLabel">The control requiring the mac resolution behavior</param>
        /// <returns>The mac resolution view item created for the control</returns>
        IMacResolutionViewItem CreateXGradientLabelMacResolutionViewItem(GradientLabel gradientLabel);

        /// <summary>
        /// Creates an alarm view item for the Label control
        /// </summary>
        /// <param name="label">The control requiring the alarm view item behavior</param>
        /// <returns>The alarm view item created for the control</returns>
        IAlarmViewItem CreateXLabelAlarmViewItem(Label label);

        /// <summary>
        /// Creates an alarm view item for the XTextBox control
        /// </summary>
        /// <param name="xtextBox">The control requiring the alarm view item behavior</param>
        /// <returns>The alarm view item created for the control</returns>
        IAlarmViewItem CreateXTextAlarmViewItem(XTextBox xtextBox);

        /// <summary>
        /// Creates an incremental text view item for the IncrementalTextBox 
        /// control.
        /// </summary>
        /// <param name="incrementalTextBox">The control requiring the incremental text behavior</param>
        /// <returns>The incremental text view item created for the control</returns>
        IIncrementalTextViewItem CreateIncrementalTextViewItem(IncrementalTextBox incrementalTextBox);

        /// <summary>
        /// Creates a text view item for the Control. The control must contain
        /// a Text property.
        /// </summary>
        /// <param name="textControl">The control for which a view item is to be created</param>
        /// <returns>The view item created for the control</returns>
        ITextViewItem CreateTextViewItem(Control textControl);

        /// <summary>
        /// Creates a text view item for an XTextBox
        /// </summary>
        /// <param name="textControl">The control for which a view item is to be created</param>
        /// <returns>The view item created for the control</returns>
        ITextViewItem CreateXTextViewItem(XTextBox textControl);

        /// <summary>
        /// Creates a list view item for a ROI Image.
        /// </summary>
        /// <param name="roiImage">The ROI image</param>
        /// <returns>The list view item created for the control.</returns>
        IRoiImageListViewItem CreateRoiImageListViewItem (ROIImage roiImage);

        /// <summary>
        /// Creates a list view item for a mux grid.
        /// </summary>
        /// <param name="muxGrid">The mux grid</param>
        /// <returns>The list view item created for the control.</returns>
        IMuxGridListViewItem CreateMuxGridListViewItem (MuxGrid muxGrid);

        /// <summary>
        /// Creates a button view item for the XButton control
        /// </summary>
        /// <param name="button">The control for which a button view item is to be created</param>
        /// <returns>The view item created for the XButton control</returns>
        IButtonViewItem CreateXButtonButtonViewItem (XButton button);

        /// <summary>
        /// Creates an Alarm Error Appendage View Item for the Appendage called AlarmErrorResultViewAppendage
        /// </summary>
        /// <param name="alarmListViewItem">XAlarmListViewItem meant to occupy the XAlarmListView 
        /// that the Appendage will be setup on</param>
        /// <returns>The Alarm Error Appendage View Item for the Appendage called AlarmErrorResultViewAppendage</returns>
        IAlarmErrorAppendageViewItem CreateAlarmErrorRowAppendageViewItem(XAlarmListViewItem alarmListViewItem);

        /// <summary>
        /// Creates an Alarm Error Appendage View Item for the Appendage called AlarmErrorResultViewAppendage
        /// </summary>
        /// <param name="alarmListViewItem">XAlarmListViewItemCollection meant to occupy the XAlarmListView 
        /// that the Appendage will be setup on</param>
        /// <returns>The Alarm Error Appendage View Item for the Appendage called AlarmErrorResultViewAppendage</returns>
        IAlarmErrorAppendageViewItem CreateAlarmErrorColumnAppendageViewItem(XAlarmListViewItemCollection alarmListViewItem);

        /// <summary>
        /// Creates an Alarm List View View Item for the XAlarmListView control
        /// </summary>
        /// <param name="alarmListView">XAlarmListView control</param>
        /// <returns>The Alarm List View View Item for the XAlarmListView control</returns>
        IAlarmListViewViewItem CreateXAlarmListViewViewItem(XAlarmListView alarmListView);

        /// <summary>
        /// Creates a Scroller View Item for the ScrollerControl control
        /// </summary>
        /// <param name="scrollerControl">ScrollerControl control</param>
        /// <returns>The Scroller View Item for the ScrollerControl control</returns>
        IScrollerViewItem CreateScrollerControlViewItem(ScrollerControl scrollerControl);

		/// <summary>
		/// Creates a Table View Item for the XSortableDetailedListView control
		/// </summary>
		/// <param name="listView">XSortableDetailedListView control</param>
		/// <returns>Returns the Table View Item for the listView</returns>
		ITableViewItem CreateTableViewItem( XSortableDetailedListView listView );

		/// <summary>
		/// Creates a TableRow View Item for the XListViewItem control
		/// </summary>
		/// <param name="listViewItem">XListViewItem control</param>
		/// <param name="numberOfColumns">Number of columns</param>
		/// <returns> Returns the TableRow View Item for the listViewItem </returns>
        ITableRowViewItem CreateTableRowViewItem( XListViewItem listViewItem, int numberOfColumns );

        /// <summary>
        /// Creates an alarm view item for the XPassFailIndicator control
        /// </summary>
        /// <param name="passFailIndicator">The control requiring the alarm view item behavior</param>
        /// <returns>The alarm view item created for the control</returns>
        IAlarmViewItem CreateXPassFailIndicatorAlarmViewItem( XPassFailIndicator passFailIndicator );

        /// <summary>
        /// Creates a Meter Bar View Item for the MeterBarControl control
        /// </summary>
        /// <param name="meterBar">MeterBar</param>
        /// <returns>The Meter Bar View Item for the MeterBarControl control</returns>
        IMeterBarViewItem CreateMeterBarViewItem(MeterBar meterBar);

        /// <summary>
        /// Creates a DateTime View Item for the DateTimePicker control
        /// </summary>
        /// <param name="dateTimePicker">DateTimePicker</param>
        /// <returns>The DateTime View Item for the DateTimePicker control</returns>
        IDateTimeViewItem CreateDateTimeViewItem(DateTimePicker dateTimePicker);

        /// <summary>
        /// Creates a list view item for the XListBox control
        /// </summary>
        /// <param name="listBox">The control requiring the list view item behavior</param>
        /// <returns>The list view item created for the control</returns>
        IListViewItem CreateXListBoxListViewItem(XListBox listBox);

        /// <summary>
        /// Creates an image view item for the PictureBox control
        /// </summary>
        /// <param name="logo">The control requiring the image view item behavior</param>
        /// <returns>The image view item created for the control</returns>
        IImageViewItem CreatePictureBoxImageViewItem(PictureBox logo);

        /// <summary>
        /// Creates a clickable text view item for the XLinkLabel control
        /// </summary>
        /// <param name="label">The XLinkLabel requiring the clickable text view item behavior</param>
        /// <returns>The clickable text view item created for the control</returns>
        IClickableTextViewItem CreateXLinkLabelViewItem(XLinkLabel label);

        #endregion

    }
    
}
