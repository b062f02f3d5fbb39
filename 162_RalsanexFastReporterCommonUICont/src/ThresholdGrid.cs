/*
 * A user control for viewing and editing a collection of threshold items in a grid. The rows can
 * be filtered by the wavelengths picked in a side list, and items marked as not shown in the grid
 * are edited through a separate text box. Assigning ThresholdItems stores a clone and rebuilds
 * everything: the wavelength table is regenerated from the items, a data set is built for the
 * current selection and bound, and columns are then formatted, styled for read-only and checkbox
 * state, and grayed where rows are mixed. A cell edit runs StartEdit (captures the old text,
 * strips the unit), ValidateEdit (range check) and AfterEdit (writes the value into the matching
 * items and raises ThresholdItemChanged), sharing oldValue, isFieldEdited, disableCells and
 * rowIdToDisable across handlers and rebuilds. The edit-command methods route backspace, delete,
 * cut, copy and paste to the grid or text box through EditOperations.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos;
using C1.Win.C1FlexGrid;
using DataColumn = System.Data.DataColumn;
using Convert = System.Convert;
using KernosConvert = Ralsanex.Kernos.Convert;
using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
using Ralsanex.FastReporter.Contracts.Classes;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Common.Properties;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// Requested scroll mode for the grid. AutoScroll maps only Vertical and Horizontal to scroll
    /// bars; None, Left and TopLeft all fall through to ScrollBars.None.
    /// </summary>
    public enum ScrollPosition
    {
        Horizontal,
        Vertical,
        None,
        Left,
        TopLeft
    }

    public sealed partial class ThresholdGrid : UserControl, IEditFeatures
    {
        #region Private Variables

        /// <summary>
        /// Names of the value columns a user may type into. grdThreshold_StartEdit cancels editing
        /// on any column whose Name is not in this list unless its caption is the Apply text.
        /// EditableType returns None for the same columns, so the edit commands do nothing there.
        /// </summary>
        private readonly List<string> thresholdValueColumns = new List<string> { Resources.Fail, 
                                                                                 Resources.Warning,
                                                                                 Resources.Minimum,
                                                                                 Resources.Maximum};

        /// <summary>
        /// Column names hidden by FormatGrid. The "...Field" columns hold the RangeField or Field
        /// object behind each visible cell; AddUnit, ValidateEdit, AfterEdit and the copy and cut
        /// commands read them by appending "Field" to the visible column's Name. Because the set is
        /// static, it is built from the resource strings once, in the culture current when the type
        /// is first used.
        /// </summary>
        private static readonly HashSet<string> HiddenColumns = new HashSet<string>
                                                                {
                                                                    Resources.Apply + "Field",
                                                                    "ApplyMinField",
                                                                    "ApplyMaxField",
                                                                    Resources.Fail + "Field",
                                                                    Resources.Warning + "Field",
                                                                    Resources.Minimum + "Field",
                                                                    Resources.Maximum + "Field",
                                                                    "UnitType",
                                                                    "Unit",
                                                                    "Name",
                                                                    "IsApplySame",
                                                                    "IsApplyMinSame",
                                                                    "IsApplyMaxSame",
                                                                    "ThresholdsName",
                                                                    "MaxValue",
                                                                    "MinValue"};

        /// <summary>
        /// Working copy of the items. The ThresholdItems setter stores the result of Clone, so
        /// every later edit changes this instance, and callers learn of changes only through the
        /// ThresholdItemChanged, Added and Removed events.
        /// </summary>
        private ThresholdItemCollection thresholdItems;

        /// <summary>
        /// True when every item is a ThresholdItemMinMax; on an empty collection All also gives
        /// true. It selects which checkbox columns get intermediate and checked styling (1 and 3
        /// versus only 1), how many value columns follow a checkbox in SetFieldsChecked, and the
        /// checkbox column index used in BeforeEdit.
        /// </summary>
        private bool areMinMaxThresholds;

        /// <summary>
        /// Set by SetNonGridData when at least one item has DisplayInGrid false.
        /// ShowDefaultSettingButton uses it to size the second layout row so the
        /// minimum-section-length box fits.
        /// </summary>
        private bool hasNonGridItem;
        /// <summary>
        /// Rebuilt from the items by GetWavelengthList on every grid rebuild. Whether it has rows
        /// decides between wavelength mode and plain mode throughout the control; AddThresholdItem
        /// and RemoveThresholdItems also add and remove rows directly.
        /// </summary>
        private WavelengthDataTable waveLengthDataTable;

        private bool isReadOnly;

        /// <summary>
        /// Cell text before the current edit. BeforeEdit sets it only when the cell is non-empty,
        /// and grdThreshold_SelChange resets it to null, so it never carries over to another cell.
        /// ValidateEdit and AfterEdit compare against it, and it is written back on Escape or
        /// rejected input.
        /// </summary>
        private object oldValue;
        /// <summary>
        /// Text of the minimum-section-length box captured on Enter. While it is null,
        /// TxtBoxMinSectionLength_Validating returns at once, so nothing is validated before the
        /// box has been entered.
        /// </summary>
        private object oldTxtBoxValue;
        
        private bool showSortedList;

        /// <summary>
        /// Units for which AfterEdit stores the typed number as is instead of rounding it to the
        /// field's significant digits.
        /// </summary>
        private string[] powerUnits = { "nW", "uW", "pW", "kW", "mW", "W", "dBm" };

        private string wavelengthUnit = string.Empty;

        /// <summary>
        /// Snapshot of the selected wavelengths. The ThresholdItems setter takes it before
        /// rebuilding, and ShowWavelengthList pushes it back into the list after replacing the
        /// list's data source. Refresh reselects from it as well.
        /// </summary>
        private List<double> wavelengthsSelected = new List<double>();

        /// <summary>
        /// Text last written by SetCellText. One value is shared by all disabled cells and written
        /// into them again after each rebuild by setReadOnly and HandleWavelengthChangedEvent.
        /// </summary>
        private string disabledCellText;
        private string thresholdGroupBoxTitle;

        /// <summary>
        /// Ranges marked disabled through SetCellDisabled; null means none. SetData clears it on
        /// every full rebuild, so callers must call SetCellDisabled again after assigning
        /// ThresholdItems. StartEdit, BeforeEdit, SetFieldsChecked, EditableType and the paste path
        /// all skip cells inside it.
        /// </summary>
        private GridCellRange[] disableCells;

        /// <summary>
        /// Row indexes passed to SetRowDisabled. The row-based ManageGrid disables them again after
        /// rebinding, and SetRowEnabled removes an index. The Contains check keeps each index at
        /// most once.
        /// </summary>
        private readonly List<int> rowIdToDisable = new List<int>();

        /// <summary>
        /// Set by HandleWavelengthChangedEvent from the selection count. SetToDefault passes it to
        /// ManageGrid so the group box title after a reset matches the single or multiple
        /// selection.
        /// </summary>
        private bool isMultipleFileSelected;

        /// <summary>
        /// Tells AddUnit whether the cell text really changed. When it is false and oldValue
        /// exists, AddUnit puts the old text back before re-appending the unit. AfterEdit resets it
        /// to false at its end; the Delete key and a present RangeField set it to true.
        /// </summary>
        private bool isFieldEdited;

        private Size defaultSettingsButtonSize;

        /// <summary>
        /// Column width for the wavelength list before DPI scaling. SortedListWidth multiplies it
        /// by currentDpiFactor whenever it is applied.
        /// </summary>
        private int originalSortedListWidth;

        /// <summary>
        /// A title that contains this token is used as a format string with the wavelength prefix
        /// rather than having the prefix appended.
        /// </summary>
        private const string PLACE_HOLDER_STRING = "{0}";

        /// <summary>
        /// Created once from the text box in the constructor and reused by
        /// txtBoxMinSectionLength_MouseMove to measure the text width on each mouse move.
        /// </summary>
        private readonly Graphics textBoxGraphic;
        private Point mouseLocation;
        /// <summary>
        /// Ratio of the current DPI to 96. For example, at 144 DPI it is 1.5, so a row height of 48
        /// in ShowDefaultSettingButton becomes 72 pixels.
        /// </summary>
        private readonly float currentDpiFactor = DpiSetter.CurrentDpi / 96.0F;
		private bool displayDefaultButton;
		private bool displayMinimumSectionLengthGrid;
        private readonly System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();
        /// <summary>
        /// Set only while a Ctrl+V paste is being committed by GrdThreshold_PreviewKeyDown.
        /// AfterEdit and AfterEditPower then copy the final formatted cell text back to the
        /// clipboard. Every key press clears it again.
        /// </summary>
        private bool isPasteOperation;
        /// <summary>
        /// Column widths applied by setReadOnly. The constructor measures defaults, and the public
        /// width setters only accept values wider than those defaults. minimumWidth and
        /// maximumWidth also grow when auto-sizing finds wider content.
        /// </summary>
        private int failWidth;
        private int minimumWidth;
        private int maximumWidth;
        private int applyWidth;
        private int warningWidth;

        /// <summary>
        /// Set on Enter so the first Click after entering selects the whole text again. Click and
        /// MouseLeave clear it, so later clicks place the caret normally.
        /// </summary>
        private bool isMinSectionLengthSelected;
        #endregion Private Variables

        #region Constructors

        /// <summary>
        /// InitializeComponent must run first because every following step touches the
        /// designer-created controls.
        /// </summary>
        public ThresholdGrid()
        {
            InitializeComponent();
            grpMinimumSectionLength.Text = Resources.FiberSectionattenuation;
            thresholdGroupBoxTitle = Resources.ThresholdFor;
            ThresholdTitle = Resources.Description;
            disabledCellText = string.Empty;
            disableCells = null;
            btnDefault.Visible = false;
            AllowEdit = true;
            // StartEdit, the default button and the edit commands pass this text to bool.TryParse
            // and show the activation dialog only when it parses. With this default text no dialog
            // appears until a caller sets it to "True" or "False".
            EditNotAllowedMessage = "Edit operation is not Allowed";
            // These handlers come on top of those wired by the designer. Validating commits an
            // open grid edit, the focus handlers report edit-operation state, and PreviewKeyDown
            // implements Ctrl+V paste.
            Validating += ThresholdGrid_Validating;
            sortedList.WavelengthChanged += sortedList_WavelengthChanged;
            grdThreshold.LostFocus +=grdThreshold_LostFocus;
            grdThreshold.Leave += grdThreshold_Leave;
            grdThreshold.Enter += grdThreshold_Enter;
            grdThreshold.PreviewKeyDown += GrdThreshold_PreviewKeyDown;
            sortedList.Enter += sortedList_Enter;
            isFieldEdited = false;
            // Captures the designer width of the list column before any DPI scaling, so
            // SortedListWidth can rescale it from the unscaled value.
            originalSortedListWidth = (int)tableLayoutPanel.ColumnStyles[0].Width;
            Font = new Font("Tahoma", 8.25F);
            toolTip.InitialDelay = 0;
            toolTip.ReshowDelay = 10000;
            // Kept for the control's lifetime because MouseMove measures the text on every move.
            textBoxGraphic = txtBoxMinSectionLength.CreateGraphics();
            // The temporary Graphics is disposed by the using block once the five default widths
            // are measured. Each width depends on gbThreshold's font at this moment.
            using (Graphics g = CreateGraphics())
            {
                applyWidth = GetDefaultApplyWidth(g);
                failWidth = GetDefaultFailWidth(g);
                minimumWidth = GetDefaultMinimumWidth(g);
                maximumWidth = GetDefaultMaximumWidth(g);
                warningWidth = GetDefaultWarningWidth(g);
            }
        }

        #endregion Constructors

        #region Public Properties
        public SortedList sortedList;
        public ExtendedGrid grdThreshold;
        private GroupBox gbWavelength;
        private GroupBox gbThreshold;
        /// <summary>
        /// Selection used in place of sortedList.SelectedItems wherever the list is not visible,
        /// for example when a host hides the list and drives wavelengths through
        /// HandleWavelengthChangedEvent.
        /// </summary>
        public List<double> SelectedWavelengths { get; set; } = new List<double>();

        public SortedList WaveLengthSortedList
        {
            get { return sortedList; }
        }

        /// <summary>
        /// The unit is forwarded to the list when it exists, so the list shows the same wavelength
        /// unit as the one stored here.
        /// </summary>
        public string WavelengthUnit
        {
            get
            {
                return wavelengthUnit;
            }
            set
            {
                wavelengthUnit = value;
                if (sortedList != null)
                {
                    sortedList.ThresholdWaveLengthUnit = value;
                }
            }
        }
               
        /// <summary>
        /// Parsed as a bool to decide whether the activation dialog appears, and with which flag,
        /// when editing is not allowed. Any text other than "true" or "false" suppresses the
        /// dialog.
        /// </summary>
        public string EditNotAllowedMessage { get; set; }

        public bool AllowEdit { get; set; }

        /// <summary>
        /// This property is used to assign title for the GroupBox control 
        ///  grBoxThreshold.
        /// </summary>
        public string ThresholdGridGroupBoxTitle
        {
            // A space is appended so that concatenating the title with the wavelength prefix reads
            // correctly. For example, "Threshold for" becomes "Threshold for 1550 nm". The padded
            // value is also what ManageGrid tests for the placeholder.
            get
            {
                return thresholdGroupBoxTitle + " ";
            }
            set
            {
                thresholdGroupBoxTitle = value;
            }
        }
        /// <summary>
        /// The setter restyles every grid column at once through setReadOnly, so it takes effect on
        /// an already bound grid without a rebuild.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return isReadOnly;
            }
            set
            {
                isReadOnly = value;
                setReadOnly(value);
            }
        }

        public List<double> FixedWavelengths
        {
            get
            {
                return sortedList.FixedWavelengths;
            }
            set
            {
                sortedList.FixedWavelengths = value;
            }
        }

        /// <summary>
        /// Controls the Warning column's visibility in FormatGrid. It also gates whether SetData,
        /// WavelengthAdded and RemoveThresholdItems enable or disable the grid and default button
        /// based on how many wavelengths are listed.
        /// </summary>
        public bool ShowWarningColumn { get; set; }

        /// <summary>
        /// Setting it moves the inner layout panel in or out of the threshold group box through
        /// ShowWavelengthList.
        /// </summary>
        public bool ShowSortedList
        {
            get
            {
                return showSortedList;
            }
            set
            {
                showSortedList = value;
                ShowWavelengthList(value);
            }
        }

        /// <summary>
        /// Setting it also recomputes the second layout row's height through
        /// ShowDefaultSettingButton, so visibility and layout stay in step.
        /// </summary>
        public bool ShouldShowDefaultSettingButton
        {
            get
            {
                return displayDefaultButton;
            }
            set
            {
                displayDefaultButton = value;
                btnDefault.Visible = value;
                ShowDefaultSettingButton(value);
            }
        }

		/// <summary>
		/// When false, SetNonGridData leaves the group box visibility alone and switches the second
		/// layout row to absolute sizing instead.
		/// </summary>
		public bool ShowMinimumSectionLengthGrid
		{
			get { return displayMinimumSectionLengthGrid; }
			set
			{
                displayMinimumSectionLengthGrid = value;
                grpMinimumSectionLength.Visible = value;
			}
		}

        /// <summary>
        /// Reads 0 while the list is hidden. Otherwise it returns the stored width scaled by DPI;
        /// for example, 120 at a factor of 1.25 gives 150.
        /// </summary>
        public int SortedListWidth
        {
            get
            {
                int columnWidth = 0;
                if (ShowSortedList)
                {
                    columnWidth = (int)(originalSortedListWidth * currentDpiFactor);
                }

                return columnWidth;
            }
            set
            {
                // Writes are ignored while the list is hidden, so callers must show the list
                // before setting a width.
                if (ShowSortedList)
                {
                    originalSortedListWidth = value;
                    tableLayoutPanel.ColumnStyles[0].Width = originalSortedListWidth * currentDpiFactor;
                }
            }
        }

        /// <summary>
        /// Gets the wavelength count.
        /// </summary>
        /// <value>The wavelength count.</value>
        public int WavelengthCount
        {
            get
            {
                int wavelengthCount = 0;

                if (sortedList.DataSource != null)
                {
                    wavelengthCount = sortedList.DataSource.Rows.Count;
                }

                return wavelengthCount;
            }
        }

        /// <summary>
        /// Null is ignored and leaves the current grid untouched. A non-null value rebuilds the
        /// whole grid from a clone of the collection.
        /// </summary>
        public ThresholdItemCollection ThresholdItems
        {
            get
            {   
                return thresholdItems;
            }
            set
            {
                if (value == null)
                {
                    return;
                }
                // The current selection is captured before SetData, because the rebuild replaces
                // the list's data source and then reapplies this snapshot. The hidden-list branch
                // takes a copy of SelectedWavelengths.
                if (sortedList.Visible)
                {
                    wavelengthsSelected = sortedList.SelectedItems;
                }
                else
                {
                    wavelengthsSelected = SelectedWavelengths.ToList();
                }
                // If Clone does not return a ThresholdItemCollection, the cast yields null, and
                // ManageGrid then returns without building a grid.
                thresholdItems = value.Clone() as ThresholdItemCollection;
                // The min/max flag must be set before SetData, since setReadOnly and
                // SetIntermediateState read it during the rebuild.
                SetMinMaxThresholdsFlag();
                SetData();
                if (Parent != null)
                {
                    // Makes the grid's unused area blend with the parent's background. This
                    // happens only when the control is already parented.
                    grdThreshold.Styles.EmptyArea.BackColor = Parent.BackColor;
                }
            }
        }
        /// <summary>
        /// Gets or sets the over-all threshold description that is used
        /// as the title column of the grid.
        /// </summary>
        /// <value>The over-all threshold description.</value>
        public string ThresholdTitle { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [show add button].
        /// </summary>
        /// <value><c>true</c> if [show add button]; otherwise, <c>false</c>.</value>
        public bool ShowAddButton
        {
            get
            {
                return sortedList.ShowAddButton;
            }
            set
            {
                sortedList.ShowAddButton = value;
            }
        }

        public bool EnableAddButton
        {
            get
            {
                return sortedList.EnableAddButton;
            }
            set
            {
                sortedList.EnableAddButton = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show remove button].
        /// </summary>
        /// <value><c>true</c> if [show remove button]; otherwise, <c>false</c>.</value>
        public bool ShowRemoveButton
        {
            get
            {
                return sortedList.ShowRemoveButton;
            }
            set
            {
                sortedList.ShowRemoveButton = value;
            }
        }

        public bool EnableRemoveButton
        {
            get
            {
                return sortedList.EnableRemoveButton;
            }
            set
            {
                sortedList.EnableRemoveButton = value;
            }
        }

        /// <summary>
        /// Forwarded to the list, which uses it together with MaximumWavelength when accepting
        /// added wavelengths.
        /// </summary>
        public double MinimumWavelength
        {
            get
            {
                return sortedList.MinimumWavelength;
            }
            set
            {
                sortedList.MinimumWavelength = value;
            }
        }

        public double MaximumWavelength
        {
            get
            {
                return sortedList.MaximumWavelength;
            }
            set
            {
                sortedList.MaximumWavelength = value;
            }
        }

        /// <summary>
        /// Write-only. The size is applied to the button immediately, and ShowDefaultSettingButton
        /// later compares the button's preferred width against its layout column.
        /// </summary>
        public Size DefaultSettingsButtonSize
        {
            set
            {
                defaultSettingsButtonSize = value;
                btnDefault.Size = defaultSettingsButtonSize;
            }
        }

        /// <summary>
        /// Template of items for a new wavelength. AddThresholdItem and
        /// SetNullThresholdItemCollection clone it, so the template itself is never changed by
        /// edits.
        /// </summary>
        public ThresholdItemCollection DefaultWavelengthThresholdCollection { get; set; } = new ThresholdItemCollection();

        /// <summary>
        /// When true, FillDataSet builds rows for every selected wavelength, and SetNonGridData
        /// joins the text-box values of all selected wavelengths.
        /// </summary>
        public bool DisplayMultipleWavelength { get; set; }

        /// <summary>
        /// When false, and the row carries both MinValue and MaxValue, ValidateEdit checks every
        /// value column of that row against those row bounds instead of each field's own range.
        /// </summary>
        public bool UseDifferentRangeForWarningField { get; set; }

        /// <summary>
        /// Used as a format string with {0} the item name, {1} the minimum and {2} the maximum. An
        /// empty value falls back to the resource message.
        /// </summary>
        public string OutOfRangeMessage { get; set; } = "Out of Range";

		public bool DisplayAllWavelengthsOption
		{
			get { return sortedList.DisplayAllOption; }
			set { sortedList.DisplayAllOption = value; }
		}
        /// <summary>
        /// Only widths larger than the measured default are kept. The stored width takes effect the
        /// next time setReadOnly runs.
        /// </summary>
        public int FailWidth
        {
            set
            {
                int width;
                using (Graphics g = CreateGraphics())
                {
                    width = GetDefaultFailWidth(g);
                }
                if(value > width)
                {
                    failWidth = value;
                }
            }
        }

        /// <summary>
        /// Same rule as FailWidth: widths at or below the measured Warning caption width are
        /// ignored.
        /// </summary>
        public int WarningWidth
        {
            set
            {
                int width;
                using (Graphics g = CreateGraphics())
                {
                    width = GetDefaultWarningWidth(g);
                }
                if (value > width)
                {
                    warningWidth = value;
                }
            }
        }

        /// <summary>
        /// Same rule as FailWidth, measured against the Apply caption with its floor of 65 pixels.
        /// </summary>
        public int ApplyWidth
        {
            set
            {
                int width;
                using (Graphics g = CreateGraphics())
                {
                    width = GetDefaultApplyWidth(g);
                }
                if (value > width)
                {
                    applyWidth = value;
                }
            }
        }
        
        /// <summary>
        /// Caption width plus 5 pixels, with a floor of 65. For example, a caption measuring 40.3
        /// gives 45, which is raised to 65.
        /// </summary>
        private int GetDefaultApplyWidth(Graphics graphics)
        {
            int columnWidth = (int)
                        graphics.MeasureString(Resources.Apply, gbThreshold.Font).Width + 5;
            if (columnWidth < 65)
            {
                columnWidth = 65;
            }

            return columnWidth;
        }

        /// <summary>
        /// Caption width plus 5 pixels, with no floor, so a short caption gives a narrow column.
        /// </summary>
        private int GetDefaultWarningWidth(Graphics graphics)
        {
            int columnWidth = (int)
                        graphics.MeasureString(Resources.Warning, gbThreshold.Font).Width + 5;

            return columnWidth;
        }

        /// <summary>
        /// Caption width plus 15 pixels, with a floor of 80 pixels times the DPI factor. At a
        /// factor of 1.5 the floor is 120.
        /// </summary>
        private int GetDefaultFailWidth(Graphics graphics)
        {
            int columnWidth = (int)
                        graphics.MeasureString(Resources.Fail, gbThreshold.Font).Width + 15;
            int minWidth = Convert.ToInt32(80 * DpiSetter.DpiFactor);
            if (columnWidth < minWidth)
            {
                columnWidth = minWidth;
            }

            return columnWidth;
        }

        /// <summary>
        /// Same calculation as the Fail width, measured on the Minimum caption.
        /// </summary>
        private int GetDefaultMinimumWidth(Graphics graphics)
        {
            int columnWidth = (int)
                        graphics.MeasureString(Resources.Minimum, gbThreshold.Font).Width + 15;
            int minWidth = Convert.ToInt32(80 * DpiSetter.DpiFactor);
            if (columnWidth < minWidth)
            {
                columnWidth = minWidth;
            }

            return columnWidth;
        }

        /// <summary>
        /// Same calculation as the Fail width, measured on the Maximum caption.
        /// </summary>
        private int GetDefaultMaximumWidth(Graphics graphics)
        {
            int columnWidth = (int)
                        graphics.MeasureString(Resources.Maximum, gbThreshold.Font).Width + 15;
            int minWidth = Convert.ToInt32(80 * DpiSetter.DpiFactor);
            if (columnWidth < minWidth)
            {
                columnWidth = minWidth;
            }

            return columnWidth;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Matches on the enum's name text; any value other than Vertical or Horizontal removes the
        /// scroll bars.
        /// </summary>
        public void AutoScroll(ScrollPosition scrollPosition)
        {
            switch (scrollPosition.ToString())
            {
                case "Vertical":
                    grdThreshold.ScrollBars = ScrollBars.Vertical;
                    break;

                case "Horizontal":
                    grdThreshold.ScrollBars = ScrollBars.Horizontal;
                    break;

                default:
                    grdThreshold.ScrollBars = ScrollBars.None;
                    break;
            }
        }

        /// <summary>
        /// Sizes the second layout row, which holds the minimum-section-length group and the
        /// default button. When non-grid items exist, the row stays open at 48 or 45 scaled pixels,
        /// depending on whether the button is wider than its column, and the value argument is
        /// ignored. Otherwise, true gives 48 or 30 and false collapses the row to 0. For example,
        /// at a factor of 1.25 a cramped button row is 60 pixels high.
        /// </summary>
        private void ShowDefaultSettingButton(bool value)
        {
            if (hasNonGridItem)
            {
                if (tabLayoutPanel.ColumnStyles[1].Width < btnDefault.PreferredSize.Width)
                {
                    tabLayoutPanel.RowStyles[1].Height = currentDpiFactor * 48;
					btnDefault.Margin = new Padding(0, 6, 3, 0);
                }
                else
                {
					tabLayoutPanel.RowStyles[1].Height = currentDpiFactor * 45;
					btnDefault.Margin = new Padding(3, 11, 3, 11);

				}
            }
            else
            {
				if (value)
                {
					if (tabLayoutPanel.ColumnStyles[1].Width < btnDefault.PreferredSize.Width)
                    {
						tabLayoutPanel.RowStyles[1].Height = currentDpiFactor * 48;
					}
					else
                    {
						tabLayoutPanel.RowStyles[1].Height = currentDpiFactor * 30;
					}
					
					btnDefault.Margin = new Padding(3, 3, 3, 3);
                    btnDefault.Visible = true;
                    // This branch runs only when hasNonGridItem is false, so the group box is
                    // hidden here.
                    grpMinimumSectionLength.Visible = hasNonGridItem;
                }
                else
                {
					tabLayoutPanel.RowStyles[1].Height = 0;
				}
            }
        }
        
        /// <summary>
        /// Adds template items for the new wavelength and rebuilds the grid on the lowest currently
        /// selected wavelength. It then selects only the new wavelength in the list and the
        /// property. With the warning column shown, the grid and default button are enabled only
        /// while at least one wavelength is listed.
        /// </summary>
        public void WavelengthAdded(WavelengthAddedEventArgs e)
        {
            AddThresholdItem(e.Wavelength);
            string tempPrefix;
            var firstLine = GetFirstWavelength(out tempPrefix);

            ManageGrid(firstLine, tempPrefix, false);
            var wavelengths = new List<double>() { e.Wavelength };
            // The grid built just above used the selection from before this assignment.
            SelectedWavelengths = sortedList.SelectedItems = wavelengths;
            if (ShowWarningColumn)
            {
                if (waveLengthDataTable.Rows.Count > 0)
                {
                    grdThreshold.Enabled = true;
                    btnDefault.Enabled = true;
                }
                else
                {
                    grdThreshold.Enabled = false;
                    btnDefault.Enabled = false;
                }
            }
        }
       #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// Implements Ctrl+V on a value cell: it opens the editor, puts the clipboard text in, and
        /// commits, so the paste passes through ValidateEdit and AfterEdit like typed input.
        /// Checkbox cells and cells whose editor cannot start are skipped. Any exception from the
        /// clipboard or editor is caught, and the cell keeps whatever the commit left.
        /// </summary>
        private void GrdThreshold_PreviewKeyDown(object sender,PreviewKeyDownEventArgs e)
        {
            isPasteOperation = false;
            try
            {
                if (!e.Control || e.KeyCode != Keys.V || grdThreshold.Selection.Checkbox != CheckEnum.None)
                {
                    return;
                }

                if (!grdThreshold.StartEditing())
                {
                    return;
                }
                isPasteOperation = true;
                grdThreshold.Editor.Text = Clipboard.GetText();
                grdThreshold.FinishEditing();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// All gives true for an empty collection, so an empty item set is treated as min/max.
        /// </summary>
        private void SetMinMaxThresholdsFlag()
        {
            areMinMaxThresholds = thresholdItems.All(item => item is ThresholdItemMinMax);
        }

        public int GetColumnWidth(int columnId)
        {
            return grdThreshold.Cols[columnId].Width;
        }

        /// <summary>
        /// Sets WidthDisplay, while the name-based overload below sets Width.
        /// </summary>
        public void SetColumnWidth(int columnId, int specifiedWidth)
        {
            grdThreshold.Cols[columnId].WidthDisplay = specifiedWidth;
        }

        public void SetColumnWidth(string columnName, int specifiedWidth)
        {
            grdThreshold.Cols[columnName].Width = specifiedWidth;
        }

        /// <summary>
        /// Restyles every column for the given read-only state. Checkbox columns get bool styles
        /// and the Apply width. Value columns get their stored widths; Minimum and Maximum are
        /// auto-sized first, and the stored width only grows. For example, if minimumWidth is 80
        /// and auto-sizing gives 95, minimumWidth becomes 95 and stays at least that. Afterwards,
        /// disabled cells and their text are applied again, and value cells are styled by each
        /// row's checkbox state.
        /// </summary>
        private void setReadOnly(bool value)
        {
            foreach (Column col in grdThreshold.Cols)
            {
                // ApplyMax and ApplyMin are the min/max checkbox columns; Resources.Apply names
                // the single checkbox of plain items.
                if (col.Name == Resources.Apply || col.Name == "ApplyMax" || col.Name == "ApplyMin")
                {
                    col.Style = value ? GridStyles.BoolReadOnlyStyle : GridStyles.BoolEditableStyle;
                    col.Width = applyWidth;
                    col.AllowEditing = !value;
                }
                else if (col.Name == Resources.Fail || col.Name == Resources.Warning || col.Name == Resources.Minimum ||
                         col.Name == Resources.Maximum)
                {
                    if (col.Name == Resources.Fail)
                    {
                        col.Width = failWidth;
                    }
                    else if (col.Name == Resources.Minimum)
                    {
                        grdThreshold.AutoSizeCol(col.Index);
                        if (col.Width > minimumWidth)
                        {
                            minimumWidth = col.Width;
                        }
                        col.Width = minimumWidth;
                    }
                    else if (col.Name == Resources.Maximum)
                    {
                        grdThreshold.AutoSizeCol(col.Index);
                        if (col.Width > maximumWidth)
                        {
                            maximumWidth = col.Width;
                        }
                        col.Width = maximumWidth;
                    }
                    else if (col.Name == Resources.Warning)
                    {
                        col.Width = warningWidth;
                    }
                    if (value)
                    {
                        col.Style = GridStyles.NumberReadOnlyStyle;
                    }
                    else
                    {
                        col.Style = GridStyles.NumberEditableStyle;
                        // Row 0 is the header. Each data row whose UnitType is not VALUE gets a
                        // string-typed style, so text such as a unit suffix can be entered.
                        for (int rowIndex = 1; rowIndex < grdThreshold.Rows.Count; rowIndex++)
                        {
                            object unitType = grdThreshold.GetData(rowIndex, "UnitType");
                            UnitType type = UnitType.VALUE;
                            if (unitType is UnitType)
                            {
                                type = (UnitType)unitType;
                            }
                            CellRange range = grdThreshold.GetCellRange(rowIndex, col.Index);
                            if (type == UnitType.VALUE)
                            {                                
                                range.Style = GridStyles.NumberEditableStyle;
                            }
                            else
                            {                                
                                range.Style = GridStyles.DefaultStyle;
                                range.Style.DataType = typeof(string);
                            }
                        }
                    }
                    col.AllowEditing = !value;
                }
            }
            btnDefault.Enabled = !value;
            // Disabled cells are styled after the column styles, so their unchecked look is not
            // overwritten by the per-column styles above.
            SetCellDisabled(disableCells);

            if (disableCells != null)
            {
                foreach (GridCellRange range in disableCells)
                {
                    SetCellText(range, disabledCellText);
                }
            }

            // Row 0 is skipped as the header. Plain items have their checkbox in column 1; min/max
            // items also have a second checkbox in column 3.
            foreach (Row row in grdThreshold.Rows)
            {
                if (row.Index > 0)
                {
                    SetFieldsChecked(row, 1);
                    if (areMinMaxThresholds)
                    {
                        SetFieldsChecked(row, 3);
                    }
                }
            }
        }

        /// <summary>
        /// A DBNull or non-bool cell counts as unchecked.
        /// </summary>
        private void SetFieldsChecked(Row row, int checkboxCol)
        {
            bool status = (row[checkboxCol] is bool && (bool)row[checkboxCol]);
            SetFieldsChecked(row.Index, status, checkboxCol);
        }

        /// <summary>
        /// Full rebuild with drawing suspended. disableCells is dropped here, so disabled cells
        /// must be set again after each new collection. With the warning column shown, the grid and
        /// button stay enabled when wavelengths exist or no list is shown, and are disabled with a
        /// generic title otherwise. In read-only mode the enabling step is skipped.
        /// </summary>
        private void SetData()
        {
            grdThreshold.Redraw = false;
            disableCells = null;
            ManageGrid();
            grdThreshold.Redraw = true;
            if (ShowWarningColumn)
            {
                if (waveLengthDataTable.Rows.Count > 0 || !showSortedList)
                {
                    if (!IsReadOnly)
                    {
                        grdThreshold.Enabled = true;
                        btnDefault.Enabled = true;
                    }
                }
                else
                {
                    grdThreshold.Enabled = false;
                    gbThreshold.Text = Resources.Thresholds;
                    btnDefault.Enabled = false;
                }

                
            }
            grdThreshold.Font = new Font("Tahoma", 8.25F);
        }

        /// <summary>
        /// Full rebuild. If wavelengths are listed, the data set is filtered on the lowest selected
        /// wavelength (or on the full selection in multi-wavelength mode), the group title follows
        /// the selection, and the text box is filled. Otherwise the data set is unfiltered, the
        /// title is cleared and wavelength removal is disabled. Then binding, column formatting,
        /// read-only styling and gray checkbox states follow in that order, each working on the
        /// newly bound columns.
        /// </summary>
        private void ManageGrid()
        {
            if (ThresholdItems == null)
            {
                return;
            }

            // Regenerates the wavelength table from the current items, so its row count below
            // reflects this collection.
            GetWavelengthList();

            // This overload receives ThresholdTitle, which names the title column that FormatGrid
            // and AfterEdit look up. The wavelength-specific ManageGrid builds its creator without
            // it.
            ThresholdGridDataCreator creator = new ThresholdGridDataCreator(ThresholdItems, ThresholdTitle);
            DataSet localDs;
            if (waveLengthDataTable.Rows.Count > 0)
            {
                ShowWavelengthList(ShowSortedList);

                string wavelengthPrefix;
                double firstWavelength = GetFirstWavelength(out wavelengthPrefix);

                localDs = FillDataSet(creator, firstWavelength);
                if (waveLengthDataTable.Rows.Count > 0)
                {
                    // The title depends on the selection: the all option gives one text, more than
                    // one wavelength gives another, and a single wavelength puts its prefix into
                    // the title.
                    List<double> waveLengths = sortedList.Visible ? sortedList.SelectedItems : SelectedWavelengths;
                    if (sortedList.IsAllOptionSelected)
                    {
                        gbThreshold.Text = Resources.ThresholdForAllSelected;
                    }
                    else if (waveLengths.Count > 1)
                    {
                        gbThreshold.Text = Resources.ThresholdForSelected;
                    }
                    else
                    {
                        if (thresholdGroupBoxTitle == string.Empty)
                        {
                            gbThreshold.Text = string.Format(Resources.ThresholdFor_NEW, wavelengthPrefix.Trim());
                        }
                        else if (ThresholdGridGroupBoxTitle.Contains(PLACE_HOLDER_STRING))
                        {
                            // For example, "Limits at {0}" becomes "Limits at {0} " through the
                            // getter and formats to "Limits at 1550 nm ".
                            gbThreshold.Text = string.Format(ThresholdGridGroupBoxTitle, wavelengthPrefix.Trim());
                        }
                        else
                        {
                            gbThreshold.Text = ThresholdGridGroupBoxTitle + wavelengthPrefix.Trim();
                        }
                    }
                }
                // Fills the text box for items not shown in the grid, using the same wavelength as
                // the grid.
                SetNonGridData(firstWavelength);
            }
            else
            {
                localDs = creator.GetDataSet();
                ShowWavelengthList(ShowSortedList);
                gbThreshold.Text = string.Empty;
                // Runs after ShowWavelengthList, which enables the remove button, so the button
                // ends up disabled while no wavelengths are listed.
                sortedList.EnableRemoveButton = false;
            }
            grdThreshold.DataSource = localDs.Tables[0];
            FormatGrid();
            setReadOnly(isReadOnly);
            
            // Runs last so the gray checkbox marks are set on the final bound rows.
            SetIntermediateState();
        }

        /// <summary>
        /// In multi-wavelength mode it uses the selected wavelengths, or, if none are selected, the
        /// distinct item wavelengths in item order. For example, items at 1310, 1550 and 1310 give
        /// [1310, 1550]. Only when no item has a wavelength does it fall back to the single
        /// wavelength. In single mode, only that wavelength's rows are built.
        /// </summary>
        private DataSet FillDataSet(ThresholdGridDataCreator creator, double selectedWaveLength)
        {
            DataSet localDs;
            if (DisplayMultipleWavelength)
            {
                List<double> waveLengths = sortedList.Visible ? sortedList.SelectedItems : SelectedWavelengths.ToList();
                if (waveLengths.Count > 0)
                {
                    localDs = creator.GetDataSet(waveLengths);
                }
                else
                {
                    List<double> waveLengthList = new List<double>();
                    foreach (ThresholdItem thresholdItem in thresholdItems)
                    {
                        if (thresholdItem.WaveLength.HasValue)
                        {
                            if (!waveLengthList.Contains(thresholdItem.WaveLength.Value))
                            {
                                waveLengthList.Add(thresholdItem.WaveLength.Value);
                            }
                        }
                    }
                    localDs = waveLengthList.Count > 0 ? 
                        creator.GetDataSet(waveLengthList) : 
                        creator.GetDataSet(selectedWaveLength);
                }
            }
            else
            {
                localDs = creator.GetDataSet(selectedWaveLength);
            }
            return localDs;
        }    

        /// <summary>
        /// Rebuilds the grid for one wavelength while keeping the user's place. It saves the
        /// selection, rebinds with the selection handlers detached, sets the group title, reapplies
        /// read-only styling and disabled rows, restores the selection, grays mixed checkboxes and
        /// refreshes the text box. isMultipleSelected only affects the title.
        /// </summary>
        private void ManageGrid(double wavelength, string waveLengthPrefix, bool isMultipleSelected)
        {
            if (ThresholdItems == null)
            {
                return;
            }

            CellRange selection = grdThreshold.Selection;
            GetWavelengthList();

            ThresholdGridDataCreator creator = new ThresholdGridDataCreator(ThresholdItems);

            var localDs = FillDataSet(creator, wavelength);

            // The selection handlers are detached during rebinding, so grdThreshold_AfterSelChange
            // cannot move the selection or signal edit state for the transient rebind, and
            // oldValue is not cleared by SelChange.
            grdThreshold.AfterSelChange -= grdThreshold_AfterSelChange;
            grdThreshold.SelChange -= grdThreshold_SelChange;
            grdThreshold.DataSource = localDs.Tables[0];
            grdThreshold.AfterSelChange += grdThreshold_AfterSelChange;
            grdThreshold.SelChange += grdThreshold_SelChange;

            FormatGrid();
            if (sortedList.IsAllOptionSelected)
            {
                gbThreshold.Text = Resources.ThresholdForAllSelected;
            }
            else if (isMultipleSelected)
            {
                gbThreshold.Text = Resources.ThresholdForSelected;
            }
            else
            {
                if (thresholdGroupBoxTitle == string.Empty)
                {
                    gbThreshold.Text = string.Format(Resources.ThresholdFor_NEW, waveLengthPrefix.Trim());
                }
                else if (ThresholdGridGroupBoxTitle.Contains(PLACE_HOLDER_STRING))
                {
                    gbThreshold.Text = string.Format(ThresholdGridGroupBoxTitle, waveLengthPrefix.Trim());
                }
                else
                {
                    gbThreshold.Text = ThresholdGridGroupBoxTitle + waveLengthPrefix.Trim();
                }
            }

            setReadOnly(isReadOnly);

            // Disabled rows lose their state when the data source is replaced, so each recorded
            // index is disabled again.
            if (rowIdToDisable.Count > 0)
            {
                foreach (int rowId in rowIdToDisable)
                {
                    SetRowDisabled(rowId);
                }
            }

            // The saved range is restored only if it is still valid.
            if (selection.IsValid)
            {
                grdThreshold.Select(selection, false);
            }
            SetIntermediateState();
            SetNonGridData(wavelength);
        }

        /// <summary>
        /// Fills the text box from items with DisplayInGrid false. For items whose wavelength is
        /// the given one or, in multi mode, among those selected, the fail display values are
        /// joined without duplicates. For example, 2.0 at 1310, 2.5 at 1550 and 2.0 again give
        /// "2.0; 2.5". The unit and the name stored in Tag come from the last such item, whatever
        /// its wavelength.
        /// </summary>
        private void SetNonGridData(double wavelength)
        {
            hasNonGridItem = false;
            string failValue = string.Empty;
            string unit = string.Empty;
            string name = string.Empty;

            List<double> wavelenghts;
            if (DisplayMultipleWavelength)
            {
                wavelenghts = sortedList.Visible ? sortedList.SelectedItems : SelectedWavelengths;
            }
            else
            {
                wavelenghts = new List<double>() { wavelength };
            }

            foreach (ThresholdItem item in thresholdItems)
            {
                if (!item.DisplayInGrid)
                {
                    hasNonGridItem = true;
                    string minLinkValue = item.FailValue.DisplayValue;
                    if (item.WaveLength.HasValue)
                    {
                        // In multi mode the given wavelength also counts, even if it is not in the
                        // selected list.
                        if (wavelenghts.Contains(item.WaveLength.Value) || item.WaveLength.Value == wavelength)
                        {
                            // The existing text is split on "; " to check for duplicates, so each
                            // distinct value appears once.
                            if (String.IsNullOrEmpty(failValue))
                            {
                                failValue = minLinkValue;
                            }
                            else if (!failValue.Split(new[] { "; " }, StringSplitOptions.RemoveEmptyEntries).Contains(minLinkValue))
                            {
                                failValue = failValue + "; " + minLinkValue;
                            }
                        }
                    }                    
                    // Items without a wavelength still supply the unit and the name but no value.
                    unit = item.FailValue.Unit;
                    name = item.Name;
                    hasNonGridItem = true;
                }
            }

			// When the group is configured to show, its visibility follows whether any non-grid
			// item exists. Otherwise the second row is made absolute-sized, so the heights set by
			// ShowDefaultSettingButton apply.
			if (displayMinimumSectionLengthGrid)
			{
				grpMinimumSectionLength.Visible = hasNonGridItem;
			}
			else
			{
				if (tabLayoutPanel != null && tabLayoutPanel.RowStyles != null && tabLayoutPanel.RowStyles.Count > 1)
				{
					tabLayoutPanel.RowStyles[1].SizeType = SizeType.Absolute;
				}
			}
			
            if (hasNonGridItem)
            {
                // The handlers are detached while the text is set from code, so the change is not
                // treated as user input. The Tag keeps the item name that
                // TxtBoxMinSectionLength_Validating later uses to find the items.
                UnRegisterEventsMinSectionLength();
                txtBoxMinSectionLength.Text = failValue;
                lblDistanceUnit.Text = unit;
                txtBoxMinSectionLength.Tag = name;
                RegisterEventsMinSectionLength();
            }
            // Called after hasNonGridItem is computed, so the row height accounts for the text
            // box.
            ShowDefaultSettingButton(ShouldShowDefaultSettingButton);
        }

        /// <summary>
        /// Always called right after UnRegisterEventsMinSectionLength. Removing a handler that is
        /// not attached has no effect, so this pairing leaves exactly one subscription per event.
        /// </summary>
        private void RegisterEventsMinSectionLength()
		{
			txtBoxMinSectionLength.Click += txtBoxMinSectionLength_Click;
			txtBoxMinSectionLength.Enter += txtBoxMinSectionLength_Enter;
			txtBoxMinSectionLength.KeyDown += txtBoxMinSectionLength_KeyDown;
			txtBoxMinSectionLength.KeyPress += txtBoxMinSectionLength_KeyPress;
			txtBoxMinSectionLength.Validating += TxtBoxMinSectionLength_Validating;
            txtBoxMinSectionLength.MouseLeave += txtBoxMinSectionLength_MouseLeave;
            txtBoxMinSectionLength.MouseMove += txtBoxMinSectionLength_MouseMove;
        }

        /// <summary>
        /// This method is used to unsubscribe the MinimumLinkLength setting events. 
        /// So, these events will NOT be fired as the user text change is caused by 
        /// application rather than the user.
        /// </summary>
        public void UnRegisterEventsMinSectionLength()
		{
			txtBoxMinSectionLength.Click -= txtBoxMinSectionLength_Click;
			txtBoxMinSectionLength.Enter -= txtBoxMinSectionLength_Enter;
			txtBoxMinSectionLength.KeyDown -= txtBoxMinSectionLength_KeyDown;
			txtBoxMinSectionLength.KeyPress -= txtBoxMinSectionLength_KeyPress;
			txtBoxMinSectionLength.Validating -= TxtBoxMinSectionLength_Validating;
            txtBoxMinSectionLength.MouseLeave -= txtBoxMinSectionLength_MouseLeave;
            txtBoxMinSectionLength.MouseMove -= txtBoxMinSectionLength_MouseMove;
		}
		
        /// <summary>
        /// Commits the minimum-section-length text to the items named by the box's Tag. It parses
        /// the text, checks it against the first item's fail range rounded to its significant
        /// digits, and on success writes the value to every matching item, redisplays it and raises
        /// ThresholdItemChanged with All. A rejected value shows a message, restores the
        /// entered-time text and refocuses the box.
        /// </summary>
        private void TxtBoxMinSectionLength_Validating(object sender, CancelEventArgs e)
        {
            if (oldTxtBoxValue == null)
            {
                return;
            }

            ChangeNaNSymbol();
            string thresholdName = txtBoxMinSectionLength.Tag.ToString();
            ThresholdItemCollection selectedThreshold = GetSelectedThreshold(thresholdName);

            if (selectedThreshold != null && selectedThreshold.Count > 0)
            {
                // Only the first matching item's fail field supplies the range, unit and converter
                // used for the check.
                ThresholdItem thresholdItem = selectedThreshold[0];
                RangeField rangeFields = thresholdItem.FailValue;

                if (rangeFields == null)
                {
                    return;
                }
                // This branch handles a unit-bearing value, where the typed text may include an
                // accepted unit that changes how the range is expressed.
                if (thresholdItem.UnitType != UnitType.VALUE)
                {
                    string allowedUnit = string.Empty;
                    if (rangeFields.ValueConverter != null)
                    {
                        // The converter reports which unit, if any, the typed text uses. An empty
                        // result means the field's own unit applies.
                        allowedUnit = rangeFields.ValueConverter.AllowedUnit(txtBoxMinSectionLength.Text);
                    }
                    if (oldTxtBoxValue.ToString() != txtBoxMinSectionLength.Text)
                    {
                        double value = double.NaN;
                        bool isFormateError = false;
                        // On a format error the box reverts and validation is cancelled, but the
                        // method continues. value stays NaN, the range test below cannot fail on
                        // NaN, and the final update is skipped by the isFormateError check.
                        try
                        {
                            value = Convert.ToDouble(txtBoxMinSectionLength.Text);
                        }
                        catch
                        {
                            isFormateError = true;
                        }
                        if (isFormateError)
                        {
                            if (txtBoxMinSectionLength.Text != oldTxtBoxValue.ToString())
                            {
                                MessageBox.Show(this, Resources.InvalidValue,
                                                        Application.ProductName,
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Exclamation);
                            }
                            txtBoxMinSectionLength.Text = oldTxtBoxValue.ToString();
                            e.Cancel = true;
                            txtBoxMinSectionLength.Focus();
                        }
                        // These bounds are only for the message text. They are converted from the
                        // base unit to the displayed unit, while the comparison below uses the raw
                        // MinValue and MaxValue.
                        double failValueMinimumValue = rangeFields.MinValue;
                        double failValueMaximumValue = rangeFields.MaxValue;
                        bool displayNaNValue = false;

                        if (rangeFields.ValueConverter != null)
                        {
                            if (string.IsNullOrEmpty(allowedUnit))
                            {
                                failValueMinimumValue = rangeFields.ValueConverter.ConvertToUnit(rangeFields.MinValue, string.Empty, rangeFields.Unit);
                                failValueMaximumValue = rangeFields.ValueConverter.ConvertToUnit(rangeFields.MaxValue, string.Empty, rangeFields.Unit);
                            }
                            else
                            {
                                failValueMinimumValue = rangeFields.ValueConverter.ConvertToUnit(rangeFields.MinValue, string.Empty, allowedUnit);
                                failValueMaximumValue = rangeFields.ValueConverter.ConvertToUnit(rangeFields.MaxValue, string.Empty, allowedUnit);
                            }

                            // The typed number is converted back to the base unit, so it is
                            // compared in the same unit as the raw bounds.
                            value = rangeFields.ValueConverter.ConvertToUnit(value, allowedUnit != string.Empty ? allowedUnit : rangeFields.Unit, string.Empty);
                            if (!isFormateError)
                            {
                                if (double.IsNaN(value))
                                {
                                    displayNaNValue = true;
                                }
                                else if (rangeFields.SignificantDigit.HasValue)
                                {
                                    // Rounding keeps one digit more than the bounds. For example,
                                    // with 2 significant digits, 0.4994 becomes 0.499, which is
                                    // still below a minimum of 0.50 and is rejected.
                                    value = Math.Round(value, rangeFields.SignificantDigit.Value + 1, MidpointRounding.AwayFromZero);
                                }
                            }
                        }
                        // Without significant digits there is no range check, and any parsed value
                        // is accepted.
                        if (rangeFields.SignificantDigit.HasValue)
                        {
                            if (displayNaNValue ||
                                value < Math.Round(rangeFields.MinValue, (int)rangeFields.SignificantDigit.Value, MidpointRounding.AwayFromZero) ||
                                value > Math.Round(rangeFields.MaxValue, (int)rangeFields.SignificantDigit.Value, MidpointRounding.AwayFromZero))
                            {
                                string message;
                                // Link-length digit settings, when either is present, decide the
                                // number of decimals in the message. Otherwise SignificantDigit is
                                // used; for example, F2 shows a minimum of 0.5 as "0.50".
                                if (!rangeFields.MaxLinkLengthSignificantDigit.HasValue &&
                                                                !rangeFields.MinLinkLengthSignificantDigit.HasValue)
                                {
                                    if (!string.IsNullOrEmpty(OutOfRangeMessage))
                                    {
                                        message = string.Format(OutOfRangeMessage,
                                                            thresholdItem.Name,
                                                            failValueMinimumValue.ToString("F" + rangeFields.SignificantDigit),
                                                            failValueMaximumValue.ToString("F" + rangeFields.SignificantDigit));
                                    }
                                    else
                                    {
                                        message = string.Format(Resources.InvalidRange_Message,
                                                            thresholdItem.Name,
                                                            rangeFields.MinValue.ToString("F" + rangeFields.SignificantDigit),
                                                            rangeFields.MaxValue.ToString("F" + rangeFields.SignificantDigit));
                                    }

                                }
                                else
                                {
                                    message = string.Format(!string.IsNullOrEmpty(OutOfRangeMessage) ? OutOfRangeMessage : Resources.InvalidRange_Message,
                                                            thresholdItem.Name,
                                                            rangeFields.MinValue.ToString("F" + rangeFields.MinLinkLengthSignificantDigit),
                                                            rangeFields.MaxValue.ToString("F" + rangeFields.MaxLinkLengthSignificantDigit));
                                }
                                MessageBox.Show(this,
                                                    message,
                                                    Application.ProductName,
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Exclamation);
                                txtBoxMinSectionLength.Text = oldTxtBoxValue.ToString();
                                txtBoxMinSectionLength.Focus();
                                e.Cancel = true;
                                RestoreNaNSymbol();
                                return;
                            }
                        }
                        // A unit typed by the user replaces the field's unit before the items are
                        // updated.
                        if (!string.IsNullOrEmpty(allowedUnit))
                        {
                            rangeFields.Unit = allowedUnit;
                        }
                        if (!isFormateError)
                        {
                            UpdateThresholdData(selectedThreshold,
                                                      txtBoxMinSectionLength.Text,
                                                      Resources.Fail,
                                                      rangeFields.Unit);
                            // The box shows the stored display value, so the user sees the value
                            // as the field formats it, not the raw typed text.
                            txtBoxMinSectionLength.Text = selectedThreshold[0].FailValue.DisplayValue;
                            if (ThresholdItemChanged != null)
                            {
                                ThresholdItemChanged(this, new ThresholdItemChangedEventArgs(selectedThreshold, ThresholdItemFieldChanged.All));
                            }
                        }
                    }
                }
                else
                {
                    // This branch handles a plain number, with no unit conversion and no NaN case.
                    if (oldTxtBoxValue.ToString() != txtBoxMinSectionLength.Text)
                    {
                        double value;
                        // Unparsable text is replaced by the entered-time text, and the method
                        // returns without cancelling validation.
                        try
                        {
                            value = Convert.ToDouble(txtBoxMinSectionLength.Text);
                        }
                        catch
                        {
                            if (txtBoxMinSectionLength.Text != oldTxtBoxValue.ToString())
                            {
                                MessageBox.Show(this, Resources.InvalidValue,
                                                                    Application.ProductName,
                                                                    MessageBoxButtons.OK,
                                                                    MessageBoxIcon.Exclamation);
                            }
                            txtBoxMinSectionLength.Text = oldTxtBoxValue.ToString();
                            txtBoxMinSectionLength.Focus();
                            RestoreNaNSymbol();
                            return;
                        }
                        // The same rounded-bounds check as the unit branch, without unit
                        // conversion. For example, with 1 digit and bounds 0.05 to 9.96, the
                        // limits become 0.1 and 10.0.
                        if (rangeFields.SignificantDigit.HasValue)
                        {
                            if (value < Math.Round(rangeFields.MinValue, (int)rangeFields.SignificantDigit.Value, MidpointRounding.AwayFromZero) ||
                                value > Math.Round(rangeFields.MaxValue, (int)rangeFields.SignificantDigit.Value, MidpointRounding.AwayFromZero))
                            {
                                string message;
                                if (!rangeFields.MaxLinkLengthSignificantDigit.HasValue &&
                                                                !rangeFields.MinLinkLengthSignificantDigit.HasValue)
                                {
                                    message = string.Format(!string.IsNullOrEmpty(OutOfRangeMessage) ? OutOfRangeMessage : Resources.InvalidRange_Message,
                                                            thresholdItem.Name,
                                                            rangeFields.MinValue.ToString("F" + rangeFields.SignificantDigit),
                                                            rangeFields.MaxValue.ToString("F" + rangeFields.SignificantDigit));
                                }
                                else
                                {
                                    message = string.Format(!string.IsNullOrEmpty(OutOfRangeMessage) ? OutOfRangeMessage : Resources.InvalidRange_Message,
                                                            thresholdItem.Name,
                                                            rangeFields.MinValue.ToString("F" + rangeFields.MinLinkLengthSignificantDigit),
                                                            rangeFields.MaxValue.ToString("F" + rangeFields.MaxLinkLengthSignificantDigit));
                                }
                                MessageBox.Show(this,
                                                    message,
                                                    Application.ProductName,
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Exclamation);
                                txtBoxMinSectionLength.Text = oldTxtBoxValue.ToString();
                                txtBoxMinSectionLength.Focus();
                                e.Cancel = true;
                                RestoreNaNSymbol();
                                return;
                            }
                        }
                        // The parsed double is passed, so UpdateThresholdData stores the value in
                        // culture-independent numeric form.
                        UpdateThresholdData(selectedThreshold,
                                                  value,
                                                  Resources.Fail,
                                                  rangeFields.Unit);
                        txtBoxMinSectionLength.Text = selectedThreshold[0].FailValue.DisplayValue;
                        if (ThresholdItemChanged != null)
                        {
                            ThresholdItemChanged(this, new ThresholdItemChangedEventArgs(selectedThreshold, ThresholdItemFieldChanged.All));
                        }
                    }
                }
            }
            RestoreNaNSymbol();
        }

        private void SetIntermediateState()
        {
            foreach (Row row in grdThreshold.Rows)
            {
                if (row.Index > 0)
                {
                    if (areMinMaxThresholds)
                    {
                        SetIntermediateState(row.Index, "IsApplyMinSame",
                                             1);
                        SetIntermediateState(row.Index, "IsApplyMaxSame",
                                             3);
                    }
                    else
                    {
                        SetIntermediateState(row.Index, "IsApplySame",
                                             1);
                    }
                }
            }
        }

        /// <summary>
        /// Grays the checkbox when the row's IsApplySame column is false. The cast expects that
        /// column to hold a bool.
        /// </summary>
        private void SetIntermediateState(int rowIndex, string isApplySameColumn, int columnIndex)
        {
            if (!(bool)grdThreshold.GetData(rowIndex, isApplySameColumn))
            {
                grdThreshold.SetCellCheck(rowIndex, columnIndex, CheckEnum.TSGrayed);
            }
        }

        /// <summary>
        /// Switches between two layouts. When shown, the inner panel sits inside the threshold
        /// group box next to the wavelength list, whose column gets the DPI-scaled width, and the
        /// list is rebound to the current wavelength table with the saved selection reapplied. When
        /// hidden, the inner panel is moved out and docked to fill the control, and both list
        /// columns shrink to 0.
        /// </summary>
        private void ShowWavelengthList(bool showList)
        {
            if (showList)
            {
                // Removing a control that is not a child has no effect, so this is harmless when
                // the panel already sits in the group box.
                Controls.Remove(tabLayoutPanel);

                gbWavelength.Visible = true;

                tableLayoutPanel.ColumnStyles[0].Width = SortedListWidth;
                tableLayoutPanel.ColumnStyles[1].SizeType = SizeType.Percent;

                gbThreshold.Controls.Add(tabLayoutPanel);
                gbThreshold.BringToFront();
                // The list is rebound to the freshly built table on every call, so its rows always
                // match the current items.
                sortedList.DataSource = waveLengthDataTable;
                
                var waveLengthList = wavelengthsSelected;
                if (waveLengthList != null && waveLengthList.Count > 0)
                {
                    sortedList.SelectedItems = wavelengthsSelected;
                }

                sortedList.Title = Resources.Wavelength;
                // The buttons are enabled here; ManageGrid disables removal again when there are
                // no wavelengths.
                sortedList.EnableAddButton = true;
                sortedList.EnableRemoveButton = true;
            }
            else
            {
                // The panel is moved from the group box to the control itself, so the grid keeps
                // its place with the list hidden.
                gbThreshold.Controls.Remove(tabLayoutPanel);
                tabLayoutPanel.Dock = DockStyle.Fill;
                this.Controls.Add(tabLayoutPanel);
                
                gbWavelength.Visible = false;
                tableLayoutPanel.ColumnStyles[0].Width = 0;
                tableLayoutPanel.ColumnStyles[1].Width = 0;
                tabLayoutPanel.Left = gbWavelength.Left;
                tabLayoutPanel.BringToFront();
            }
        }

        /// <summary>
        /// Regenerates the table from every item with a positive wavelength, discarding earlier
        /// rows. The display text is the formatted wavelength, or the raw number, followed by the
        /// suffix, which defaults to "nm". For example, 1550 with no suffix shows as "1550 nm". The
        /// raw number uses the current culture, so 1310.5 prints as "1310,5" under a comma-decimal
        /// culture.
        /// </summary>
        private void GetWavelengthList()
        {
            waveLengthDataTable = new WavelengthDataTable();

            foreach (ThresholdItem item in thresholdItems)
            {
                if (item.WaveLength.HasValue && item.WaveLength.GetValueOrDefault() > 0)
                {
                    string unit = !string.IsNullOrEmpty(item.WaveLengthSuffix) ? item.WaveLengthSuffix : "nm";
                    if (item.FormattedWavelength != string.Empty)
                    {
                        waveLengthDataTable.AddWavelength(item.WaveLength.Value, item.FormattedWavelength + " " + unit);
                    }
                    else
                    {
                        waveLengthDataTable.AddWavelength(item.WaveLength.Value, item.WaveLength.Value.ToString() + " " + unit);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the title column to a read-only style and auto-sizes it. Both min/max checkbox
        /// columns get the Apply caption, so code testing Caption against Resources.Apply treats
        /// all three checkbox columns alike. The Warning column follows ShowWarningColumn, and
        /// helper columns are hidden.
        /// </summary>
        private void FormatGrid()
        {
            foreach (Column col in grdThreshold.Cols)
            {
                if (col.Name == ThresholdTitle)
                {
                    col.Style = GridStyles.ReadOnlyThresholdTitleStyle;
                    grdThreshold.AutoSizeCol(col.Index);                    
                }
                else
                {
                    switch (col.Name)
                    {
                        case "ApplyMin":
                        case "ApplyMax":
                            {
                                col.Caption = Resources.Apply;
                                break;
                            }
                        default:
                            {
                                if (col.Name == Resources.Warning)
                                {
                                    col.Visible = ShowWarningColumn;
                                }
                                else if (HiddenColumns.Contains(col.Name))
                                {
                                    col.Visible = false;
                                }
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// This method is used to auto sized the width
        /// of the specified column
        /// of the specified index
        /// </summary>
        /// <param name="colIndex"></param>
        public void AutoSizeColumn(int colIndex)
        {
            grdThreshold.AutoSizeCol(colIndex);
        }

        /// <summary>
        /// This method will gray out of the specified column
        /// @param index column index
        /// </summary>
        /// <param name="index"></param>
        public void GrayOutColumn(int index)
        {
            // Makes one column read-only. Checkbox columns keep a bool look; all others become
            // left-aligned read-only text.
            Column col = grdThreshold.Cols[index];
            col.AllowEditing = false;
            col.Style = col.Caption.Equals(Resources.Apply) ? GridStyles.BoolReadOnlyStyle : GridStyles.ReadOnlyLeftAlignStyle;
        }

        /// <summary>
        /// Re-appends the field's unit after an edit or when the editor closes. If nothing was
        /// edited and oldValue exists, the old text is put back first. A numeric text is stored
        /// into the field and shown as its display value plus unit. For unit-bearing text, the
        /// power-unit patterns isolate the suffix, and when it matches the field unit the suffix
        /// letters are stripped and the unit re-appended; for example, "-3.0 dBm" becomes "-3.0"
        /// and then "-3.0 dBm".
        /// </summary>
        private void AddUnit(DataRow sourceRow, string colName)
        {
            if (!isFieldEdited && oldValue != null)
            {
                sourceRow[colName] = oldValue.ToString();
            }
            double value;
            // On a failed parse, value is 0, so the NaN and infinity check below only catches text
            // that parses as those symbols.
            bool isValueConverted = double.TryParse(sourceRow[colName].ToString(), out value);
            RangeField cellField = sourceRow[colName + "Field"] as RangeField;
            string field = " " + (cellField != null ? cellField.Unit : string.Empty);
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return;
            }
            if (isValueConverted) // In case of right alignment data type is number
            {
                if (value.ToString(CultureInfo.InvariantCulture).Contains(field))
                {
                    return;
                }
                if (cellField != null)
                {
                    cellField.Value = value;
                    sourceRow[colName] = cellField.DisplayValue + field;
                }
            }
            else
            {
                // In case of number format symbol is not used. So, data type is String.
                string cellText = sourceRow[colName].ToString().Trim();

                //Check for non-culture Unit
                string containedFieldSuffix;
                
                // A decimal separator in the text selects the culture-neutral unit pattern;
                // otherwise the culture-specific one is used.
                if (cellText.Contains(CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator))
                {
                    //Contains value, checking non-culture Unit specific
                    containedFieldSuffix = Regex.Replace(cellText, CommonConstants.PowerUnitPatternCultureNeutral, "");
                }
                else
                {
                    //Not containing value, checking culture Unit specific
                    containedFieldSuffix = Regex.Replace(cellText, CommonConstants.PowerUnitPatternCultureSpecific, "");
                }

                //Text contains non-culture unit
                if (containedFieldSuffix.Length != 0 && containedFieldSuffix.Equals(field.Trim()))
                {
                    //Remove any non-culture specific text
                    sourceRow[colName] = Regex.Replace(cellText, string.Format("[{0}{1}]", containedFieldSuffix.ToLower(), containedFieldSuffix.ToUpper()), string.Empty).Trim();
                    // The character class removes every occurrence of each suffix letter, in
                    // either case. With "dBm" that means any d, b or m, upper or lower case.
                    sourceRow[colName] = sourceRow[colName].ToString().Trim();
                    
                    //Add removed unit back
                    sourceRow[colName] += field;
                }
            }
        }

        /// <summary>
        /// Called when editing starts, so the editor shows only the number. The text is upper-cased
        /// and the upper-cased unit removed. For example, "2.5 dB" becomes "2.5 DB" and then "2.5".
        /// A field without a unit leaves the cell unchanged, and a missing "Field" column entry
        /// that is not a RangeField fails the cast.
        /// </summary>
        private static void RemoveUnit(DataRow sourceRow, string colName)
        {
            RangeField cellField = (RangeField)sourceRow[colName + "Field"];
            string field = string.Empty;
            if (!string.IsNullOrEmpty(cellField.Unit))
            {
                field = " " + cellField.Unit;
            }

            if (string.IsNullOrEmpty(field.Trim()))
            {
                return;
            }

            // With an empty column name, the unit is stripped from the Fail cell and, when it is
            // set, the Warning cell of the row.
            if (string.IsNullOrEmpty(colName))
            {
                string message = (string)sourceRow[Resources.Fail];
                if (sourceRow[Resources.Warning] != System.DBNull.Value)
                {
                    string warningMessage = (string)sourceRow[Resources.Warning];
                    sourceRow[Resources.Warning] = warningMessage.Replace(field, string.Empty).Trim();
                }
                sourceRow[Resources.Fail] = message.Replace(field, string.Empty).Trim();
            }
            else
            {
                if (sourceRow[colName] != System.DBNull.Value)
                {
                    sourceRow[colName] = sourceRow[colName].ToString().ToUpper().Replace(field.Trim().ToUpper(), string.Empty).Trim();
                }
            }
        }

        /// <summary>
        /// Grid rows are bound to DataRowView objects. Returning the underlying DataRow lets edits
        /// go straight into the bound table.
        /// </summary>
        private DataRow GetDataRow(int rowIndex)
        {
            return ((DataRowView)grdThreshold.Rows[rowIndex].DataSource).Row;
        }

        /// <summary>
        /// Resets the selected wavelengths' items, or all items in plain mode, to their defaults.
        /// ThresholdItemChanged is raised only if a value actually changed, and the grid is
        /// rebuilt. The callSetToDefault flag is cleared for the duration, so any nested call, for
        /// example from an event handler, returns at once.
        /// </summary>
        public void SetToDefault()
        {
            if (!callSetToDefault)
            {
                return;
            }
            callSetToDefault = false;
            bool valueChanged = false;
            CellRange focus = grdThreshold.Selection;
            string wavelengthText = string.Empty;
            // In wavelength mode, only the items at the selected wavelengths are reset, and the
            // grid is rebuilt on the first selected wavelength with the disabled cells and focus
            // restored.
            if (waveLengthDataTable.Rows.Count > 0)
            {
                wavelengthsSelected.Clear();
                ThresholdItemCollection resetWavelengthThresholdCollection = new ThresholdItemCollection();
                // The selection is re-read from the list, or copied from SelectedWavelengths when
                // the list is hidden.
                wavelengthsSelected = sortedList.Visible ? sortedList.SelectedItems : SelectedWavelengths.ToList();

                // An empty selection yields no items, because the first filter passes all items or
                // none.
                var thresholdList =
                    thresholdItems.Where(thresholdItem => wavelengthsSelected.Count > 0).Where(
                        thresholdItem => wavelengthsSelected.Any(wavelength => thresholdItem.WaveLength == wavelength));
                foreach (var thresholditem in thresholdList)
                {
                    resetWavelengthThresholdCollection.Add(thresholditem);
                }

                if (resetWavelengthThresholdCollection.Count > 0)
                {
                    foreach (ThresholdItem thresholdItem in resetWavelengthThresholdCollection)
                    {
                        ThresholdItemMinMax thresholdItemMinMax = (thresholdItem as ThresholdItemMinMax);
                        if (thresholdItemMinMax != null)
                        {
                            // The reset is called before the || so short-circuiting never skips an
                            // item once valueChanged is true.
                            valueChanged = SetThresholdItemMinMaxDefaultValues(thresholdItemMinMax) || valueChanged;
                        }
                        else
                        {
                            valueChanged = SetThresholdItemDefaultValues(thresholdItem) || valueChanged;
                        }
                        if (wavelengthText.Length == 1)
                        {
                            wavelengthText = thresholdItem.WaveLength + " " + thresholdItem.WaveLengthSuffix;
                        }
                    }

                    // The event carries only the reset items, and fires only when at least one
                    // value differed from its default.
                    if (ThresholdItemChanged != null && valueChanged)
                    {
                        ThresholdItemChanged(this, new ThresholdItemChangedEventArgs(resetWavelengthThresholdCollection, ThresholdItemFieldChanged.All));
                    }
                }

                // The list is read again after the event, so handlers that changed the selection
                // are honored.
                List<double> waveLengths = sortedList.Visible ? sortedList.SelectedItems : SelectedWavelengths;
                if (waveLengths.Count > 0)
                {
                    double firstWaveLength = waveLengths[0];
                    wavelengthText = waveLengthDataTable.GetPrefix(firstWaveLength);
                    ManageGrid(firstWaveLength, wavelengthText, isMultipleFileSelected);
                }

                SetCellDisabled(disableCells);

                grdThreshold.Select(focus);
            }
            else
            {
                if (thresholdItems != null)
                {
                    // When no item has a wavelength, the items are reset in place and the flag
                    // restored before returning.
                    if (thresholdItems.All(item => !item.WaveLength.HasValue))
                    {
                        foreach (ThresholdItem thresholdItem in thresholdItems)
                        {
                            ThresholdItemMinMax itemMinMax = (thresholdItem as ThresholdItemMinMax);
                            if (itemMinMax != null)
                            {
                                valueChanged = SetThresholdItemMinMaxDefaultValues(itemMinMax) || valueChanged;
                            }
                            else
                            {
                                valueChanged = SetThresholdItemDefaultValues(thresholdItem) || valueChanged;
                            }
                        }

                        if (ThresholdItemChanged != null && valueChanged)
                        {
                            ThresholdItemChanged(this, new ThresholdItemChangedEventArgs(thresholdItems, ThresholdItemFieldChanged.All));
                        }
                        callSetToDefault = true;
                        return;
                    }
                }

                // Items with wavelengths but an empty wavelength table are replaced by
                // placeholders built from the default template.
                SetNullThresholdItemCollection();
            }
            callSetToDefault = true;
        }

        /// <summary>
        /// Resets the min/max fail values and their apply flags to defaults and reports whether
        /// anything changed. The static Equals handles fail values that are null. The base
        /// FailValue, IsApply and WarningValue are not touched here.
        /// </summary>
        private static bool SetThresholdItemMinMaxDefaultValues(ThresholdItemMinMax thresholdItem)
        {
            bool valueChanged = false;
            if (thresholdItem.FailValueMin != null && !Equals(thresholdItem.FailValueMin.Value, thresholdItem.FailValueMin.DefaultValue))
            {
                valueChanged = true;
                thresholdItem.FailValueMin.Value = thresholdItem.FailValueMin.DefaultValue;
            }
            if (thresholdItem.FailValueMax != null && !Equals(thresholdItem.FailValueMax.Value, thresholdItem.FailValueMax.DefaultValue))
            {
                valueChanged = true;
                thresholdItem.FailValueMax.Value = thresholdItem.FailValueMax.DefaultValue;
            }
            if (thresholdItem.IsApplyMin != null && !thresholdItem.IsApplyMin.Value.Equals(thresholdItem.IsApplyMin.DefaultValue))
            {
                valueChanged = true;
                thresholdItem.IsApplyMin.Value = thresholdItem.IsApplyMin.DefaultValue;
            }
            if (thresholdItem.IsApplyMax != null && !thresholdItem.IsApplyMax.Value.Equals(thresholdItem.IsApplyMax.DefaultValue))
            {
                valueChanged = true;
                thresholdItem.IsApplyMax.Value = thresholdItem.IsApplyMax.DefaultValue;
            }
            return valueChanged;
        }

        /// <summary>
        /// Resets the fail value, apply flag and warning value of a plain item. Null fields are
        /// skipped, and the result is true when at least one differed from its default.
        /// </summary>
        private static bool SetThresholdItemDefaultValues(ThresholdItem thresholdItem)
        {
            bool valueChanged = false;
            if (thresholdItem.FailValue != null && !thresholdItem.FailValue.Value.Equals(thresholdItem.FailValue.DefaultValue))
            {
                valueChanged = true;
                thresholdItem.FailValue.Value = thresholdItem.FailValue.DefaultValue;
            }
            if (thresholdItem.IsApply != null && !thresholdItem.IsApply.Value.Equals(thresholdItem.IsApply.DefaultValue))
            {
                valueChanged = true;
                thresholdItem.IsApply.Value = thresholdItem.IsApply.DefaultValue;
            }
            if (thresholdItem.WarningValue != null && !thresholdItem.WarningValue.Value.Equals(thresholdItem.WarningValue.DefaultValue))
            {
                valueChanged = true;
                thresholdItem.WarningValue.Value = thresholdItem.WarningValue.DefaultValue;
            }
            return valueChanged;
        }

        /// <summary>
        /// Collects items whose nullable wavelength equals the given one; items without a
        /// wavelength never match. Building a separate list lets the caller remove them while
        /// enumerating this list instead of the collection.
        /// </summary>
        private List<ThresholdItem> CreateThresholdListToRemove(double wavelength)
        {
            List<ThresholdItem> resetThreshold = new List<ThresholdItem>();
            foreach (ThresholdItem item in thresholdItems)
            {
                if (item.WaveLength == wavelength)
                {
                    resetThreshold.Add(item);
                }
            }
            return resetThreshold;
        }

        /// <summary>
        /// Creates a new set of items for one wavelength from the default template, adds them to
        /// the working collection and raises ThresholdItemAdded with just the new items. Then the
        /// wavelength is added to the table and the grid rebuilt for it. When no wavelength is
        /// listed yet, the existing items are discarded first.
        /// </summary>
        private void AddThresholdItem(double wavelength)
        {
            if (waveLengthDataTable.Rows.Count == 0)
            {
                ThresholdItems.Clear();
            }

            ThresholdItemCollection defaultCollection = DefaultWavelengthThresholdCollection.Clone() as ThresholdItemCollection;
            ThresholdItemCollection resetWavelengthThresholdCollection = new ThresholdItemCollection();

            if(defaultCollection != null)
            {
                foreach (ThresholdItem item in defaultCollection)
                {
                    Field isApply = null;
                    RangeField failValue = null;
                    RangeField warningValue = null;

                    if (item.IsApply != null)
                    {
                        isApply = new Field(item.IsApply.Name, item.IsApply.Value, item.IsApply.DefaultValue);
                    }

                    // A RangeField is copied only when it has significant digits; otherwise the
                    // new item gets a null fail field.
                    if (item.FailValue != null)
                    {
                        if (item.FailValue.SignificantDigit.HasValue)
                        {
                            failValue = new RangeField(item.FailValue.Name,
                                                       item.FailValue.Caption,
                                                       item.FailValue.Value,
                                                       item.FailValue.Unit,
                                                       item.FailValue.SignificantDigit.Value,
                                                       item.FailValue.ThresholdItems,
                                                       item.FailValue.MinValue,
                                                       item.FailValue.MaxValue,
                                                       item.FailValue.DefaultValue) { AllowEmpty = item.FailValue.AllowEmpty };
                        }
                    }

                    if (item.WarningValue != null)
                    {
                        if (item.WarningValue.SignificantDigit.HasValue)
                        {
                            warningValue = new RangeField(item.WarningValue.Name,
                                                          item.WarningValue.Caption,
                                                          item.WarningValue.Value,
                                                          item.WarningValue.Unit,
                                                          item.WarningValue.SignificantDigit.Value,
                                                          item.WarningValue.ThresholdItems,
                                                          item.WarningValue.MinValue,
                                                          item.WarningValue.MaxValue,
                                                          item.WarningValue.DefaultValue);
                        }
                    }
                    // Each new item gets fresh Field and RangeField objects, so editing one
                    // wavelength never changes the template or another wavelength.
                    ThresholdItem thresholdItem = new ThresholdItem(item.Name,
                                                                    item.PredefinedThresholdName,
                                                                    isApply,
                                                                    failValue,
                                                                    warningValue,
                                                                    wavelength,
                                                                    item.ComparisonOperator,
                                                                    item.ThresholdType,
                                                                    item.IsAbsoluteComparision,
                                                                    item.WaveLengthSuffix,
                                                                    item.DisplayName) { DisplayInGrid = item.DisplayInGrid };
                    ThresholdItems.Add(thresholdItem);
                    resetWavelengthThresholdCollection.Add(thresholdItem);
                }
            }

            if (ThresholdItemAdded != null)
            {
                ThresholdItemAdded(this, new ThresholdItemAddedDeletedEventArgs(resetWavelengthThresholdCollection));
            }
            // Finds the first item whose wavelength is not yet in the table, adds that row,
            // rebuilds the grid on the new wavelength and stops.
            foreach (ThresholdItem item in thresholdItems)
            {
                if (item.WaveLength.HasValue)
                {
                    if (!waveLengthDataTable.WavelengthAlreadyExists(item.WaveLength.Value))
                    {
                        waveLengthDataTable.AddWavelength(item.WaveLength.Value, item.WaveLength.Value + " " + item.WaveLengthSuffix);
                        ManageGrid(wavelength, wavelength + " " + item.WaveLengthSuffix, false);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Removes every item at each given wavelength along with its table row, then raises one
        /// ThresholdItemRemoved with all removed items. With the warning column shown and the list
        /// visible, removing the last wavelength replaces the items with template placeholders and
        /// disables the grid. The grid is not rebuilt here otherwise.
        /// </summary>
        public void RemoveThresholdItems(List<double> wavelengths)
        {
            ThresholdItemCollection resetWavelengthThresholdCollection = new ThresholdItemCollection();
            foreach (double item in wavelengths)
            {
                foreach (ThresholdItem thresholdItem in CreateThresholdListToRemove(item))
                {
                    resetWavelengthThresholdCollection.Add(thresholdItem);
                    ThresholdItems.Remove(thresholdItem);
                }
                waveLengthDataTable.RemoveWavelength(item);
            }

            if (ThresholdItemRemoved != null)
            {
                ThresholdItemRemoved(this, new ThresholdItemAddedDeletedEventArgs(resetWavelengthThresholdCollection));
            }

            if (ShowWarningColumn)
            {
                if (waveLengthDataTable.Rows.Count <= 0 && showSortedList)
                {
                    grdThreshold.Enabled = false;
                    SetNullThresholdItemCollection();
                    btnDefault.Enabled = false;
                }
                else
                {
                    grdThreshold.Enabled = true;
                    btnDefault.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Replaces the items with template placeholders: apply flags off, values cleared, no
        /// wavelength, and all shown in the grid. They are assigned through the ThresholdItems
        /// setter, so the grid rebuilds with them and the default button is then disabled.
        /// </summary>
        public void SetNullThresholdItemCollection()
        {
            ThresholdItemCollection defaultCollection = DefaultWavelengthThresholdCollection.Clone() as ThresholdItemCollection;
            ThresholdItemCollection resetWavelengthThresholdCollection = new ThresholdItemCollection();
            if(defaultCollection != null)
            {
                foreach (ThresholdItem item in defaultCollection)
                {
                    ThresholdItemMinMax itemMinMax = (item as ThresholdItemMinMax);
                    // Min/max placeholders keep their fields but with null values. Plain
                    // placeholders lose their fail and warning fields entirely.
                    if (itemMinMax != null)
                    {
                        itemMinMax.IsApplyMin.Value = false;
                        itemMinMax.IsApplyMax.Value = false;
                        itemMinMax.FailValueMin.Value = null;
                        itemMinMax.FailValueMax.Value = null;
                    }
                    else
                    {
                        item.IsApply.Value = false;
                        item.FailValue = null;
                        item.WarningValue = null;
                    }
                    item.WaveLength = null;
                    item.DisplayInGrid = true;
                    resetWavelengthThresholdCollection.Add(item);
                }
            }
            // The setter stores a clone and rebuilds, so the collection built here is not the
            // instance that is kept.
            ThresholdItems = resetWavelengthThresholdCollection;

            SetData();

            btnDefault.Enabled = false;
        }

        /// <summary>
        /// Writes one column's value into every given item; the parameter hides the field of the
        /// same name. Apply columns take a bool. For value columns, a parseable number is stored
        /// with the unit; empty text is stored only when the field allows empty; other text leaves
        /// the old value. For example, "3.5" with "dB" stores 3.5 dB, while "abc" changes nothing.
        /// Min and Max columns cast the item to ThresholdItemMinMax.
        /// </summary>
        private void UpdateThresholdData(
            ThresholdItemCollection thresholdItems,
            object value, string field, string unit)
        {
            foreach (ThresholdItem item in thresholdItems)
            {
                if (field == Resources.Apply)
                {
                    item.IsApply.Value = Convert.ToBoolean(value);
                }
                if (field == "ApplyMin")
                {
                    ((ThresholdItemMinMax)item).IsApplyMin.Value = Convert.ToBoolean(value);
                }
                if (field == "ApplyMax")
                {
                    ((ThresholdItemMinMax)item).IsApplyMax.Value = Convert.ToBoolean(value);
                }
                if (field == Resources.Fail)
                {
                    double minLinkValue;
                    if (value != null && double.TryParse(value.ToString(), out minLinkValue))
                    {
                        item.FailValue.Value = minLinkValue;
                        item.FailValue.Unit = unit;
                    }
                    else if (item.FailValue.AllowEmpty)
                    {
                        if (string.IsNullOrEmpty(value != null ? value.ToString() : null))
                        {
                            item.FailValue.Value = value;
                        }
                    }
                }
                double minorfaultValue;
                // The warning field has no empty-value branch, so clearing a warning cell leaves
                // the old value.
                if ((field == Resources.Warning) && value != null && double.TryParse(value.ToString(), out minorfaultValue))
                {
                    item.WarningValue.Value = minorfaultValue;
                    item.WarningValue.Unit = unit;
                }
                if (field == Resources.Minimum)
                {
                    double minLinkValue;
                    if (value != null && double.TryParse(value.ToString(), out minLinkValue))
                    {
                        ((ThresholdItemMinMax)item).FailValueMin.Value = minLinkValue;
                        ((ThresholdItemMinMax)item).FailValueMin.Unit = unit;
                    }
                    else if (((ThresholdItemMinMax)item).FailValueMin.AllowEmpty)
                    {
                        if (string.IsNullOrEmpty(value != null ? value.ToString() : null))
                        {
                            ((ThresholdItemMinMax)item).FailValueMin.Value = value;
                        }
                    }
                }
                if (field == Resources.Maximum)
                {
                    double maxLinkValue;
                    if (value != null && double.TryParse(value.ToString(), out maxLinkValue))
                    {
                        ((ThresholdItemMinMax)item).FailValueMax.Value = maxLinkValue;
                        ((ThresholdItemMinMax)item).FailValueMax.Unit = unit;
                    }
                    else if (((ThresholdItemMinMax)item).FailValueMax.AllowEmpty)
                    {
                        if (string.IsNullOrEmpty(value != null ? value.ToString() : null))
                        {
                            ((ThresholdItemMinMax)item).FailValueMax.Value = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the items with the given name. In wavelength mode, items with a wavelength are
        /// limited to the selected wavelengths, or to every listed wavelength when nothing is
        /// selected. Items without a wavelength, or any match while the table is empty, are always
        /// included. For example, "Loss" at 1310 and 1550 with 1550 selected returns one item.
        /// </summary>
        private ThresholdItemCollection GetSelectedThreshold(string thresholdName)
        {
            ThresholdItemCollection selectedItems = new ThresholdItemCollection();
            foreach (ThresholdItem item in thresholdItems)
            {
                if (item.Name == thresholdName)
                {
                    if (item.WaveLength.HasValue && waveLengthDataTable.Rows.Count > 0)
                    {
                        List<double> waves = sortedList.Visible ? sortedList.SelectedItems : SelectedWavelengths.ToList();
                        if (waves.Count > 0)
                        {
                            foreach (double wl in waves)
                                if (item.WaveLength == wl)
                                    selectedItems.Add(item);
                        }
                        else
                        {
                            foreach (DataRow wl in waveLengthDataTable.Rows)
                            {
                                if ((double)wl[0] == item.WaveLength)
                                {
                                    selectedItems.Add(item);
                                }
                            }
                        }
                    }
                    else
                    {
                        selectedItems.Add(item);
                    }
                }
            }
            return selectedItems;
        }

        /// <summary>
        /// Styles the value cells to the right of a checkbox by its state. For plain items these
        /// are the next two columns (Fail and Warning); for min/max items, only the next one. For
        /// example, checkbox 1 of a plain row covers columns 2 and 3. The range grows from startCol
        /// on each pass, so once it reaches a disabled cell, that pass and later passes skip
        /// styling.
        /// </summary>
        private void SetFieldsChecked(int rowNumber, bool status, int checkboxCol)
        {
            int startCol = checkboxCol + 1;
            int endCol = checkboxCol + (areMinMaxThresholds ? 1 : 2);
            for (int colNumber = startCol; colNumber <= endCol; colNumber++)
            {
                CellRange range = grdThreshold.GetCellRange(
                    rowNumber, startCol, rowNumber, colNumber);

                bool rangeExists = false;
                if (disableCells != null)
                {
                    foreach (GridCellRange disableCell in disableCells)
                    {
                        if (range.Contains(disableCell.FirstRow, disableCell.FirstColumn))
                        {
                            rangeExists = true;
                        }
                    }
                }

                if (!rangeExists)
                {
                    // A checked box gives a number style chosen by unit type. An unchecked box
                    // gives the unchecked style, read-only when the whole grid is read-only.
                    if (status)
                    {
                        SetDoubleFormatStyle(rowNumber, range);
                    }
                    else
                    {
                        if (isReadOnly)
                        {
                            range.Style = GridStyles.UncheckReadOnlyStyle;
                        }
                        else
                        {
                            range.Style = GridStyles.UnCheckedStyle;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A missing or non-enum UnitType counts as VALUE, which gives the plain number format.
        /// </summary>
        private void SetDoubleFormatStyle(int rowNumber, CellRange rg)
        {
            object unittype = grdThreshold.GetData(rowNumber, "UnitType");

            UnitType type = UnitType.VALUE;
            if (unittype is UnitType)
            {
                type = (UnitType)unittype;
            }
            if (type == UnitType.VALUE)
            {
                rg.Style = GridStyles.DoubleFormatStyle;
            }
            else
            {
                rg.Style = GridStyles.DoubleWithUnitFormatStyle;
            }
        }

        /// <summary>
        /// Instead of repainting, rebuilds the grid for the current selection on its lowest
        /// wavelength. With nothing selected it returns at once.
        /// </summary>
        public override void Refresh()
        {
            var waveLengths = sortedList.Visible ? sortedList.SelectedItems : SelectedWavelengths;
            if (waveLengths == null || waveLengths.Count <= 0)
            {
                return;
            }
            // Pushes the saved snapshot into the list before the rebuild, so the grid and list
            // agree on the selection.
            sortedList.SelectedItems = wavelengthsSelected;
            string wavelengthPrefix;
            double firstWaveLength = GetFirstWavelength(out wavelengthPrefix);
            bool multipleSelection = wavelengthsSelected.Count > 1;
            ManageGrid(firstWaveLength, wavelengthPrefix, multipleSelection);
        }

        /// <summary>
        /// Replaces any earlier disabled set. Only the top-left cell of each range is restyled,
        /// with the non-editable look while read-only. Passing null clears the set without
        /// restyling.
        /// </summary>
        public void SetCellDisabled(GridCellRange[] cells)
        {
            disableCells = cells;
            if (disableCells != null)
            {
                foreach (GridCellRange item in disableCells)
                {
                    CellRange range = grdThreshold.GetCellRange(item.FirstRow,
                                                                item.FirstColumn);
                    if (range.IsValid)
                    {
                        range.Style = IsReadOnly ? GridStyles.NonEditableUnCheckedStyle : GridStyles.UnCheckedStyle;
                    }
                }
            }
        }
        
        /// <summary>
        /// Disables editing on one row, unless the index is out of range or the grid is read-only.
        /// The index is recorded so rebuilds disable it again. The checkbox becomes read-only, and
        /// the Fail and Warning cells show read-only numbers when checked or the non-editable
        /// unchecked look otherwise.
        /// </summary>
        public void SetRowDisabled(int rowId)
        {
            if (grdThreshold.Rows.Count <= rowId)
            {
                return;
            }

            Row row = grdThreshold.Rows[rowId];
            if (row == null || IsReadOnly)
            {
                return;
            }

            row.AllowEditing = false;
            if (!rowIdToDisable.Contains(rowId))
            {
                rowIdToDisable.Add(rowId);
            }
            CellRange rg = grdThreshold.GetCellRange(row.Index,
                                                     grdThreshold.Cols.IndexOf(Resources.Apply));

            rg.Style = GridStyles.BoolReadOnlyStyle;
            bool value;
            // Text that does not parse as a bool counts as unchecked.
            bool.TryParse(rg.Data.ToString(), out value);
            CellRange failRange = grdThreshold.GetCellRange(row.Index,
                                                            grdThreshold.Cols.IndexOf(Resources.Fail));

            failRange.Style = value ? GridStyles.NumberReadOnlyStyle : GridStyles.NonEditableUnCheckedStyle;
            CellRange warningRange = grdThreshold.GetCellRange(row.Index,
                                                               grdThreshold.Cols.IndexOf(Resources.Warning));

            warningRange.Style = value ? GridStyles.NumberReadOnlyStyle : GridStyles.NonEditableUnCheckedStyle;
        }

        /// <summary>
        /// Finds the row by its Name column. If no row matches, rowId stays 0, the header row.
        /// </summary>
        public void SetRowEnabled(string thresholdName)
        {
            int rowId = 0;
            for (int rowNumber = 0; rowNumber < grdThreshold.Rows.Count; rowNumber++)
            {
                if (grdThreshold.Rows[rowNumber]["Name"].ToString() == thresholdName)
                {
                    rowId = rowNumber;
                    break;
                }
            }
            SetRowEnabled(rowId);
        }

        /// <summary>
        /// Same lookup as SetRowEnabled(string), falling back to row 0 when no Name matches.
        /// </summary>
        public void SetRowDisabled(string thresholdName)
        {
            int rowId = 0;
            for (int rowNumber = 0; rowNumber < grdThreshold.Rows.Count; rowNumber++)
            {
                if (grdThreshold.Rows[rowNumber]["Name"].ToString() == thresholdName)
                {
                    rowId = rowNumber;
                    break;
                }
            }
            SetRowDisabled(rowId);
        }

        /// <summary>
        /// Undoes SetRowDisabled: editing follows the read-only state, the checkbox gets its normal
        /// style, the value cells are styled by the checkbox, and the index is dropped from the
        /// recorded list.
        /// </summary>
        public void SetRowEnabled(int rowId)
        {
            if (grdThreshold.Rows.Count <= rowId)
            {
                return;
            }

            Row row = grdThreshold.Rows[rowId];
            if (row == null)
            {
                return;
            }

            row.AllowEditing = !IsReadOnly;
            CellRange rg = grdThreshold.GetCellRange(row.Index,
                                                     grdThreshold.Cols.IndexOf(Resources.Apply));
            rg.Style = IsReadOnly ? GridStyles.BoolReadOnlyStyle : GridStyles.BoolEditableStyle;
            bool value;
            bool.TryParse(rg.Data.ToString(), out value);
            SetFieldsChecked(row.Index, value, rg.LeftCol);
            if (rowIdToDisable.Contains(rowId))
            {
                rowIdToDisable.Remove(rowId);
            }
        }

        /// <summary>
        /// Only single-cell ranges are written. The text is remembered as the one shared
        /// disabled-cell text that later rebuilds write back.
        /// </summary>
        public void SetCellText(GridCellRange cell, string text)
        {
            if (cell.IsSingleCell)
            {
                CellRange range = grdThreshold.GetCellRange(cell.FirstRow, cell.FirstColumn);
                if (range.IsValid)
                {
                    range.Data = text;
                    disabledCellText = text;
                    range.Style = GridStyles.UnCheckedStyle;
                }
            }
        }

		#region Event Handling methods
	    /// <summary>
	    /// Entering the wavelength list ends any grid edit operation reported through
	    /// EditOperations.
	    /// </summary>
	    private void sortedList_Enter(object sender, EventArgs e)
	    {
		    EditOperations.OnEditOperationFinished(this, null);
	    }

	    /// <summary>
	    /// Reports an edit operation as started when the current row's checkbox for the selected
	    /// column is set, and finished otherwise. When editable, it selects cell (1,1) if no valid
	    /// selection exists, or reselects the current cell with AfterEdit detached so the reselect
	    /// cannot run the write-back handler. In read-only mode it clears the selection.
	    /// </summary>
	    private void grdThreshold_Enter(object sender, EventArgs e)
        {
            if (!IsReadOnly && grdThreshold.Row > 0)
            {
                if (grdThreshold.ColSel >= 1
                    && IsApplied(grdThreshold.Cols[grdThreshold.ColSel].Name))
                {
                    EditOperations.OnEditOperationStarted(this, null);
                }
                else
                {
                    EditOperations.OnEditOperationFinished(this, null);
                }
            }
            if (!isReadOnly)
            {
                if (isSelectionReadOnly())
                {
                    if (grdThreshold.IsCellValid(1, 1))
                    {
                        grdThreshold.Select(1, 1, false);
                    }
                }
                else
                {
                    grdThreshold.AfterEdit -= grdThreshold_AfterEdit;
                    grdThreshold.Select(grdThreshold.Selection.r1,
                                        grdThreshold.Selection.c1,false);
                    grdThreshold.AfterEdit += grdThreshold_AfterEdit;
                }
            }
            else
            {
                grdThreshold.Select(-1, -1, false);
            }
        }

        /// <summary>
        /// The name suggests a read-only check, but it only tests whether the selection is invalid.
        /// </summary>
        private bool isSelectionReadOnly()
        {
            return !grdThreshold.Selection.IsValid;
        }
        
        private void grdThreshold_Leave(object sender, EventArgs e)
        {
            EditOperations.OnEditOperationFinished(this, null);
        }

        /// <summary>
        /// Commits any open editor when focus leaves the grid, but only while editing is allowed.
        /// </summary>
        private void grdThreshold_LostFocus(object sender, EventArgs e)
        {
            if (AllowEdit)
            {
                grdThreshold.FinishEditing();
            }
        }
        /// <summary>
        /// Commits an open cell edit when the control validates, so the typed value goes through
        /// ValidateEdit and AfterEdit before focus moves on.
        /// </summary>
        private void ThresholdGrid_Validating(object sender, CancelEventArgs e)
        {
            grdThreshold.FinishEditing();
        }

        /// <summary>
        /// Writes a committed cell back to the items. For a checkbox column, it restyles the row's
        /// value cells, finds the items by the title-column text and stores the flag. For a value
        /// column, it chooses the plain or unit path by the row's UnitType, but only when an old
        /// value existed or empty is allowed. It ends by reselecting the edited cell and clearing
        /// isFieldEdited.
        /// </summary>
        private void grdThreshold_AfterEdit(object sender, RowColEventArgs e)
        {
            // SelectedWavelengths is replaced by a copy and wavelengthsSelected is emptied before
            // the write-back.
            List<double> tempItems = new List<double>();
            tempItems.AddRange(SelectedWavelengths);
            wavelengthsSelected.Clear();
            SelectedWavelengths = tempItems;
            if (grdThreshold.Cols[e.Col].Caption.Equals(Resources.Apply))
            {
                string currentColName = grdThreshold.Cols[e.Col].Name;
                SetFieldsChecked(
                    e.Row,
                    (bool)grdThreshold[e.Row, e.Col],
                    e.Col);
                string rowName = grdThreshold.GetCellRange
                    (e.Row, grdThreshold.Cols[ThresholdTitle].Index).Data.ToString();
                ThresholdItemCollection selectedThreshold = GetSelectedThreshold(rowName);
                UpdateThresholdData(selectedThreshold,
                                             GetDataRow(e.Row)[currentColName], currentColName, string.Empty);
                wavelengthsSelected = sortedList.Visible ? sortedList.SelectedItems : SelectedWavelengths.ToList();
                object rowValue = grdThreshold.GetCellRange(e.Row, e.Col).Data.ToString();
                // The checkbox text is compared with the value captured at edit start, and
                // ThresholdItemChanged fires only on a real change. The column index is cast to
                // ThresholdItemFieldChanged.
                if (!rowValue.Equals(oldValue))
                {
                    foreach (ThresholdItem item in selectedThreshold)
                    {
                        var minMaxItem = item as ThresholdItemMinMax;

                        if (minMaxItem != null)
                        {
                            switch (currentColName)
                            {
                                case "ApplyMin":
                                    minMaxItem.IsApplyMin.Value = Convert.ToBoolean(rowValue);
                                    // Turning on a min/max limit that has no value seeds it with
                                    // the range bound. For example, with FailValueMin null and
                                    // MinValue 0.1, checking ApplyMin stores 0.1.
                                    if (minMaxItem.FailValueMin.Value == null)
                                    {
                                        minMaxItem.FailValueMin.Value = minMaxItem.FailValueMin.MinValue;
                                    }
                                    break;
                                case "ApplyMax":
                                    minMaxItem.IsApplyMax.Value = Convert.ToBoolean(rowValue);
                                    if (minMaxItem.FailValueMax.Value == null)
                                    {
                                        minMaxItem.FailValueMax.Value = minMaxItem.FailValueMax.MaxValue;
                                    }
                                    break;
                            }                            
                        }
                        else
                        {
                            item.IsApply.Value = Convert.ToBoolean(rowValue);
                        }

                    }
                    if (ThresholdItemChanged != null)
                    {
                        ThresholdItemChanged(this,
                                                  new ThresholdItemChangedEventArgs(selectedThreshold, (ThresholdItemFieldChanged)e.Col));
                    }
                }
            }
            else
            {
                DataRow rowsk = GetDataRow(e.Row);
                bool check = false;
                // With no old value, the edit proceeds only when the cell's field allows empty
                // values, so clearing an optional cell is still written back.
                if (oldValue == null)
                {
                    if (rowsk[grdThreshold.Cols[e.Col].Name + "Field"] is RangeField &&
                        ((RangeField)rowsk[grdThreshold.Cols[e.Col].Name + "Field"]).AllowEmpty)
                    {
                        check = true;
                    }
                }
                else
                {
                    check = true;
                }
                if (check)
                {
               
                    if ((UnitType)rowsk["UnitType"] == UnitType.VALUE)
                    {
                        AfterEdit(e, rowsk);
                    }
                    else
                    {
                        AfterEditPower(e, rowsk);
                    }
                }
            }
            grdThreshold.Select(e.Row, e.Col);
            isFieldEdited = false;
        }

        /// <summary>
        /// Plain-number write-back. When the text changed, it updates the items named in the row's
        /// Name column, then assigns the typed value by column index. Column 2 sets FailValue,
        /// column 3 WarningValue and column 4 FailValueMax, rounded to the field's significant
        /// digits except for power units. A min/max pair is kept ordered. It then raises
        /// ThresholdItemChanged and re-appends the unit.
        /// </summary>
        private void AfterEdit(RowColEventArgs e, DataRow sourceRow)
        {
            RangeField cellField = (RangeField)sourceRow[grdThreshold.Cols[e.Col].Name + "Field"];
            if (cellField != null)
            {
                isFieldEdited = true;
            }
            if (Convert.ToString(oldValue) != grdThreshold.GetCellRange(
                              e.Row, e.Col).Data.ToString())
            {
                int columnId = grdThreshold.Cols.IndexOf("Name");
                string waveLengthColumn = grdThreshold.GetCellRange(e.Row, columnId).Data.ToString();
                ThresholdItemCollection selectedItems = GetSelectedThreshold(waveLengthColumn);
                if (cellField != null)
                {
                    UpdateThresholdData(selectedItems,
                                                 GetDataRow(e.Row)[grdThreshold.Cols[e.Col].Name],
                                                 grdThreshold.Cols[e.Col].Name, cellField.Unit);
                    wavelengthsSelected = sortedList.Visible ? sortedList.SelectedItems : SelectedWavelengths.ToList();
                    string cellData = grdThreshold.GetCellRange(e.Row, e.Col).Data.ToString();
                    cellField.Value = cellData;
                    if (!cellData.Equals(oldValue))
                    {
                        if (selectedItems != null && selectedItems.Count > 0)
                        {
                            foreach (ThresholdItem item in selectedItems)
                            {
                                if (e.Col == 2)
                                {
                                    double value;
                                    if (double.TryParse(cellData, out value))
                                    {
                                        // Rounding is away from zero; for example, 2.25 with 1
                                        // digit becomes 2.3.
                                        if (item.FailValue.SignificantDigit.HasValue && !powerUnits.Contains(cellField.Unit))
                                        {
                                            item.FailValue.Value = Math.Round(value, (int)item.FailValue.SignificantDigit.Value, MidpointRounding.AwayFromZero);
                                        }
                                        else
                                        {
                                            item.FailValue.Value = value;
                                        }
                                        var minMaxItem = item as ThresholdItemMinMax;
                                        // For min/max items a new value above the current maximum
                                        // pulls the maximum up; for example, maximum 5 and new
                                        // value 7 make the maximum 7.
                                        if (minMaxItem != null && minMaxItem.FailValueMax.Value != null)
                                        {
                                            if (value > (double)minMaxItem.FailValueMax.Value)
                                            {
                                                minMaxItem.FailValueMax.Value = value;
                                            }
                                        }
                                    }
                                }
                                else if (e.Col == 3)
                                {
                                    double value;
                                    if (double.TryParse(cellData, out value))
                                    {
                                        if (item.WarningValue.SignificantDigit.HasValue)
                                        {
                                            item.WarningValue.Value = Math.Round(value, (int)item.WarningValue.SignificantDigit.Value, MidpointRounding.AwayFromZero);
                                        }
                                        else
                                        {
                                            item.WarningValue.Value = value;
                                        }
                                    }
                                }
                                else if (e.Col == 4)
                                {
                                    ThresholdItemMinMax minMaxItem = (item as ThresholdItemMinMax);
                                    double value;
                                    if (minMaxItem != null && double.TryParse(cellData, out value))
                                    {
                                        if (minMaxItem.FailValueMax.SignificantDigit.HasValue && !powerUnits.Contains(cellField.Unit))
                                        {
                                            minMaxItem.FailValueMax.Value = Math.Round(value,(int)minMaxItem.FailValueMax.SignificantDigit.Value,MidpointRounding.AwayFromZero);
                                        }
                                        else
                                        {
                                            minMaxItem.FailValueMax.Value = value;
                                        }
                                        // The mirror rule: a maximum below the current minimum
                                        // pulls the minimum down to it.
                                        if (minMaxItem.FailValueMin.Value != null)
                                        {
                                            if (value < (double)minMaxItem.FailValueMin.Value)
                                            {
                                                minMaxItem.FailValueMin.Value = value;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Reassigning the property clones the items and rebuilds the grid, so a
                        // partner value adjusted above becomes visible.
                        if (thresholdItems.Any(item => item is ThresholdItemMinMax))
                        {
                            ThresholdItems = ThresholdItems;
                        }
                        if (ThresholdItemChanged != null)
                        {
                            ThresholdItemChanged(this,
                                                      new ThresholdItemChangedEventArgs(selectedItems, (ThresholdItemFieldChanged)e.Col));
                        }
                    }
                }
            }
            // The unit is re-appended on every pass, whether or not anything changed.
            AddUnit(sourceRow, grdThreshold.Cols[e.Col].Name);
            // After a paste the clipboard gets the final formatted cell text, unit included.
            if (isPasteOperation)
            {
                if (!string.IsNullOrEmpty(grdThreshold.Rows[e.Row][e.Col]?.ToString()))
                {
                    Clipboard.SetText(grdThreshold.Rows[e.Row][e.Col].ToString());
                }
            }
        }

        /// <summary>
        /// Unit-bearing write-back. The items are found by the text in column 0. Any accepted unit
        /// typed by the user is stripped from the text and, when the number parses, stored as the
        /// field's new unit. For example, "-3 dBm" becomes value -3 with unit "dBm". If neither the
        /// typed unit nor the existing unit is set, the first non-empty fail unit among the items
        /// is used. No rounding is applied on this path.
        /// </summary>
        private void AfterEditPower(RowColEventArgs e, DataRow sourceRow)
        {
            RangeField cellField = (RangeField)sourceRow[grdThreshold.Cols[e.Col].Name + "Field"];
            if (cellField != null)
            {
                isFieldEdited = true;
            }
            if (Convert.ToString(oldValue) != grdThreshold.GetCellRange(
                              e.Row, e.Col).Data.ToString())
            {
                string waveLengthColumn = grdThreshold.GetCellRange(e.Row, 0).Data.ToString();
                ThresholdItemCollection selectedItems = GetSelectedThreshold(waveLengthColumn);

                wavelengthsSelected = sortedList.Visible ? sortedList.SelectedItems : SelectedWavelengths.ToList();
                string cellData = grdThreshold.GetCellRange(e.Row, e.Col).Data.ToString();

                if (cellField != null)
                {
                    string allowedUnit = cellField.ValueConverter.AllowedUnit(cellData);
                    if (!string.IsNullOrEmpty(allowedUnit))
                    {
                        //Replace additional unit prefix from the allowed unit
                        cellData = Regex.Replace(cellData, string.Format("[{0}{1}]", allowedUnit.ToLower(), allowedUnit.ToUpper()), string.Empty);

                        // After removing the unit letters the number may have surrounding spaces,
                        // so it is trimmed before parsing.
                        cellData = cellData.Trim();
                    }

                    double value;

                    string oldUnitSuffix = string.Empty;
                    foreach (ThresholdItem item in selectedItems)
                    {
                        if (!string.IsNullOrEmpty(item.FailValue.Unit))
                        {
                            oldUnitSuffix = item.FailValue.Unit;
                            break;
                        }
                    }

                    // Skips the write when the number with its unit equals the old text, so
                    // re-confirming an unchanged value raises no event.
                    if (Convert.ToString(oldValue) != cellData + " " + allowedUnit && double.TryParse(cellData, out value))
                    {
                        if (selectedItems.Count > 0)
                        {
                            foreach (ThresholdItem item in selectedItems)
                            {
                                if (e.Col == 2)
                                {
                                    item.FailValue.Value = value;
                                    if (!string.IsNullOrEmpty(allowedUnit))
                                    {
                                        item.FailValue.Unit = allowedUnit;
                                    }

                                    //Do not set empty tags for power units 
                                    if (string.IsNullOrEmpty(item.FailValue.Unit))
                                    {
                                        item.FailValue.Unit = oldUnitSuffix;
                                    }
                                }
                                else if (e.Col == 3)
                                {
                                    item.WarningValue.Value = value;
                                    if (!string.IsNullOrEmpty(allowedUnit))
                                    {
                                        item.WarningValue.Unit = allowedUnit;
                                    }

                                    //Do not set empty tags for power units 
                                    if (string.IsNullOrEmpty(item.WarningValue.Unit))
                                    {
                                        item.WarningValue.Unit = oldUnitSuffix;
                                    }
                                }
                            }
                        }
                        // The event is raised whenever the parse succeeded, even when no items
                        // matched.
                        if (ThresholdItemChanged != null)
                        {
                            ThresholdItemChanged(this, new ThresholdItemChangedEventArgs(selectedItems, (ThresholdItemFieldChanged)e.Col));
                        }
                    }
                }
            }
            AddUnit(sourceRow, grdThreshold.Cols[e.Col].Name);
            if (isPasteOperation)
            {
                if (!string.IsNullOrEmpty(grdThreshold.Rows[e.Row][e.Col]?.ToString()))
                {
                    Clipboard.SetText(grdThreshold.Rows[e.Row][e.Col].ToString());
                }
            }
        }

        /// <summary>
        /// The list's remove button removes the items for every removed wavelength.
        /// </summary>
        private void sortedList_WavelengthRemoved(object sender, WavelengthRemovedEventArgs e)
        {
            RemoveThresholdItems(e.Wavelengths);
        }

        private void sortedList_WavelengthChanged(object sender, WavelengthChangedEventArgs e)
        {
            HandleWavelengthChangedEvent(sender, e);
        }

        /// <summary>
        /// Public so a host without the visible list can drive the same path. A single wavelength
        /// rebuilds the grid for it with its prefix and reapplies disabled cell text and disabled
        /// rows. Several wavelengths rebuild on the lowest selected one with the "selected" title.
        /// An empty list rebuilds nothing. The event is forwarded in every case.
        /// </summary>
        public void HandleWavelengthChangedEvent(object sender, WavelengthChangedEventArgs e)
        {
            if (e.Wavelengths.Count > 0)
            {
                if (e.Wavelengths.Count == 1)
                {
                    isMultipleFileSelected = false;
                    ManageGrid(e.Wavelengths[0], e.WavelengthPrefix, isMultipleFileSelected);
                    if (disableCells != null)
                    {
                        foreach (GridCellRange item in disableCells)
                        {
                            SetCellText(item, disabledCellText);
                        }
                    }
                    if (rowIdToDisable.Count > 0)
                    {
                        foreach (int item in rowIdToDisable)
                        {
                            SetRowDisabled(item);
                        }
                    }
                }
                else
                {
                    isMultipleFileSelected = true;
                    string tempPrefix;
                    double firstLine = GetFirstWavelength(out tempPrefix);

                    // The prefix is left empty because the multiple-selection title does not use
                    // it.
                    ManageGrid(firstLine, string.Empty, isMultipleFileSelected);
                }
            }

            if (WavelengthChanged != null)
            {
                WavelengthChanged(sender, e);
            }
        }


        private void sortedList_WavelengthAdded(object sender, WavelengthAddedEventArgs e)
        {
            WavelengthAdded(e);
        }

        /// <summary>
        /// Returns the lowest selected wavelength and its display prefix. The SortedList orders the
        /// keys, so [1625, 1310] gives 1310. With nothing selected, it uses the lowest wavelength
        /// in the table. An empty table gives 0 and an empty prefix. A duplicate selected
        /// wavelength makes SortedList.Add throw.
        /// </summary>
        private double GetFirstWavelength(out string wavelengthPrefix)
        {
            wavelengthPrefix = string.Empty;
            double firstLine = 0;
            SortedList<double, string> wl = new SortedList<double, string>();
            List<double> waveLengths = new List<double>(sortedList.Visible ? sortedList.SelectedItems : SelectedWavelengths);
            if (waveLengths.Count > 0)
            {
                foreach (double item in waveLengths)
                {
                    wl.Add(item, this.waveLengthDataTable.GetPrefix(item));
                }

                if (wl.Count > 0)
                {
                    firstLine = wl.Keys[0];
                    wavelengthPrefix = wl.Values[0];
                }
            }
            else
            {
                // Table rows carry the number in "List" and its display text in "DisplayItem".
                foreach (DataRow item in waveLengthDataTable.Rows)
                {
                    wl.Add((double)item["List"], (string)item["DisplayItem"]);
                }

                if (wl.Count > 0)
                {
                    firstLine = wl.Keys[0];
                    wavelengthPrefix = wl.Values[0];
                }
            }
            return firstLine;
        }
               
        /// <summary>
        /// Decides whether a cell may enter edit mode. With editing allowed, it records the old
        /// value, then allows only checkbox columns and value columns. A value cell is editable
        /// only if it is not disabled and its row's checkbox is set; a "; " joined multi-value text
        /// or the "---" placeholder is cleared so the user starts fresh, and the unit is stripped.
        /// With editing not allowed, every edit is cancelled, and the activation dialog is shown
        /// except on the description column.
        /// </summary>
        private void grdThreshold_StartEdit(object sender, RowColEventArgs e)
        {
            if (AllowEdit)
            {
                // The old value is captured before any cancel decision, so it is set even for
                // cells that do not end up editable.
                BeforeEdit(e);

                if (!thresholdValueColumns.Contains(grdThreshold.Cols[e.Col].Name))
                {
                    if(grdThreshold.Cols[e.Col].Caption != Resources.Apply)
                    {
                        e.Cancel = true;
                    }
                    return;
                }

                bool cells = false;
                if (disableCells != null)
                {
                    for (int i = 0; i < disableCells.GetLength(0); i++)
                    {
                        if (disableCells[i].Contains(e.Row, e.Col))
                        {
                            cells = true;
                        }
                    }
                }

                if (!cells)
                {
                    string colName = GetApplyColumnName(grdThreshold.Cols[e.Col].Name);
                    object isApply = grdThreshold.GetData(e.Row, colName);
                    if (isApply != System.DBNull.Value)
                    {
                        if (isApply is bool)
                        {
                            bool isApplied = (bool)isApply;

                            if (isApplied)
                            {
                                String data = grdThreshold[e.Row, e.Col].ToString();

                                if (data.Contains(";"))
                                {
                                    grdThreshold[e.Row, e.Col] = string.Empty;
                                }

                                //user overrides all value for pwer; so it does not matter need to clear default value
                                if (data.Trim() == "---")
                                {
                                    grdThreshold[e.Row, e.Col] = string.Empty;
                                }

                                // The unit is stripped only once editing is allowed, and LeaveEdit
                                // puts it back when the editor closes.
                                RemoveUnit(GetDataRow(e.Row),
                                           grdThreshold.Cols[e.Col].Name);
                            }
                            else
                            {
                                e.Cancel = true;
                            }
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    e.Cancel = true;
                }
                return;
            }
            
            e.Cancel = true;
            if (grdThreshold.Cols[e.Col].Caption.Equals(Resources.Description))
            {
                return;
            }

            bool messageDisplayNext;
            if (bool.TryParse(EditNotAllowedMessage, out messageDisplayNext))
            {
                ActivateFeaturesMessageDialog dialog = new ActivateFeaturesMessageDialog(messageDisplayNext);
                dialog.ShowMessage();
            }
        }

        /// <summary>
        /// Changes the NaN and infinity symbols of the application's current culture for the whole
        /// thread. RestoreNaNSymbol sets "---" back, whatever the previous value was.
        /// </summary>
        private static void ChangeNaNSymbol()
        {
            Application.CurrentCulture.NumberFormat.NaNSymbol = "- --";
            Application.CurrentCulture.NumberFormat.PositiveInfinitySymbol = "- --";
            Application.CurrentCulture.NumberFormat.NegativeInfinitySymbol = "- --";
        }

        private static void RestoreNaNSymbol()
        {
            Application.CurrentCulture.NumberFormat.NaNSymbol = "---";
            Application.CurrentCulture.NumberFormat.PositiveInfinitySymbol = "---";
            Application.CurrentCulture.NumberFormat.NegativeInfinitySymbol = "---";
        }

        /// <summary>
        /// Validates the editor text before it is committed. A checkbox left as DBNull becomes
        /// false and is written back at once. For a value cell, an allowed blank passes; otherwise
        /// the text is parsed, with any accepted unit letters stripped for unit-bearing rows, and
        /// range-checked through ValidateValues. A parse failure shows a message, restores the old
        /// text or clears the editor, cancels, refocuses and commits.
        /// </summary>
        private void grdThreshold_ValidateEdit(object sender, ValidateEditEventArgs e)
        {
            ChangeNaNSymbol();

            if (grdThreshold.Cols[e.Col].Caption == Resources.Apply)
            {
                if (grdThreshold.Cols[e.Col].DataType == typeof(bool))
                {
                    if (grdThreshold[e.Row, e.Col].Equals(System.DBNull.Value))
                    {
                        e.Cancel = true;
                        grdThreshold[e.Row, e.Col] = false;
                        RestoreNaNSymbol();

                        // Because the edit is cancelled here, AfterEdit is called directly so the
                        // false value still reaches the items.
                        grdThreshold_AfterEdit(grdThreshold, new RowColEventArgs(e.Row, e.Col));
                    }
                }
            }
            else if (e.Col >= 1)
            {
                DataRow row = GetDataRow(e.Row);
                RangeField rangeFields = row[grdThreshold.Cols[e.Col].Name + "Field"] as RangeField;
                // A cell without a RangeField, or an allowed blank entry, is accepted without any
                // check.
                if (rangeFields == null || (rangeFields.AllowEmpty && String.IsNullOrEmpty(grdThreshold.Editor.Text)))
                {
                    RestoreNaNSymbol();
                    return;
                }
                UnitType unitType = (UnitType)row["UnitType"];
                double failValueMinimumValue = rangeFields.MinValue;
                double failValueMaximumValue = rangeFields.MaxValue;
                object warningValueMinimumValue = row["MinValue"];
                object warningValueMaximumValue = row["MaxValue"];
                // When the row carries its own bounds and different warning ranges are off, those
                // bounds replace the field's range for every value column of the row.
                if (!UseDifferentRangeForWarningField && warningValueMinimumValue != System.DBNull.Value && warningValueMaximumValue != System.DBNull.Value)
                {
                    failValueMinimumValue = Convert.ToDouble(warningValueMinimumValue);
                    failValueMaximumValue = Convert.ToDouble(warningValueMaximumValue);
                }
                if (unitType != UnitType.VALUE)
                {
                    string allowedUnit = string.Empty;
                    if (rangeFields.ValueConverter != null)
                    {
                        // The accepted unit found in the text decides both how the text is parsed
                        // and which unit the bounds are converted into.
                        allowedUnit = rangeFields.ValueConverter.AllowedUnit(grdThreshold.Editor.Text);
                    }
                    // Validation runs only when the text differs from the old value, or when there
                    // was none, so leaving a cell unchanged triggers no message.
                    if ((oldValue != null && oldValue.ToString() != grdThreshold.Editor.Text) || oldValue == null)
                    {
                        double value = double.NaN;
                        bool isFormateError = false;
                        try
                        {
                            if (!string.IsNullOrEmpty(allowedUnit))
                            {
                                value = Convert.ToDouble(Regex.Replace(grdThreshold.Editor.Text, string.Format("[{0}{1}]", allowedUnit.ToLower(), allowedUnit.ToUpper()), string.Empty).Trim());
                            }
                            else
                            {
                                value = Convert.ToDouble(grdThreshold.Editor.Text);
                            }
                            
                        }
                        catch
                        {
                            isFormateError = true;
                        }
                        if (isFormateError)
                        {
                            RestoreNaNSymbol();
                            if (oldValue != null)
                            {
                                if (grdThreshold.Editor.Text != oldValue.ToString())
                                {
                                    MessageBox.Show(this, Resources.InvalidValue,
                                                            Application.ProductName,
                                                            MessageBoxButtons.OK,
                                                            MessageBoxIcon.Exclamation);
                                }
                                grdThreshold.Editor.Text = oldValue.ToString();
                            }
                            else
                            {
                                MessageBox.Show(this, Resources.InvalidValue,
                                                        Application.ProductName,
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Exclamation);
                                grdThreshold.Editor.Text = string.Empty;
                            }
                            e.Cancel = true;
                            grdThreshold.Focus();
                            grdThreshold.FinishEditing();
                            return;
                            
                        }
                        bool displayNaNValue = false;
                        Unit minUnit = Unit.None;

                        // The bounds are converted from the base unit into the typed or field
                        // unit, and minUnit tells ValidateValues which unit the entry is in.
                        if (rangeFields.ValueConverter != null)
                        {
                            if (string.IsNullOrEmpty(allowedUnit))
                            {
                                minUnit = KernosConvert.UnitParse(rangeFields.Unit);
                                failValueMinimumValue = rangeFields.ValueConverter.ConvertToUnit(failValueMinimumValue, string.Empty, rangeFields.Unit);
                                failValueMaximumValue = rangeFields.ValueConverter.ConvertToUnit(failValueMaximumValue, string.Empty, rangeFields.Unit);
                            }
                            else
                            {
                                minUnit = KernosConvert.UnitParse(allowedUnit);
                                failValueMinimumValue = rangeFields.ValueConverter.ConvertToUnit(failValueMinimumValue, string.Empty, allowedUnit);
                                failValueMaximumValue = rangeFields.ValueConverter.ConvertToUnit(failValueMaximumValue, string.Empty, allowedUnit);
                            }

                            if (!isFormateError)
                            {
                                if (double.IsNaN(value))
                                {
                                    displayNaNValue = true;
                                }
                                else if (rangeFields.SignificantDigit.HasValue)
                                {
                                    // One extra digit is kept before comparing with bounds rounded
                                    // to the field's digits.
                                    value = Math.Round(value, rangeFields.SignificantDigit.Value + 1, MidpointRounding.AwayFromZero);
                                }
                            }
                        }
                        // A NaN entry skips the range check; only its unit, if typed, is adopted.
                        if (!displayNaNValue)
                        {
                            ValidateValues(e, row, rangeFields, failValueMinimumValue, failValueMaximumValue, value, minUnit);
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(allowedUnit))
                            {
                                rangeFields.Unit = allowedUnit;
                            }
                        }
                    }
                }
                else
                {
                    if ((oldValue != null && oldValue.ToString() != grdThreshold.Editor.Text) || oldValue == null)
                    {
                        double value;
                        try
                        {
                            value = Convert.ToDouble(grdThreshold.Editor.Text);
                        }
                        catch
                        {
                            if (oldValue != null)
                            {
                                if (oldValue.ToString() != grdThreshold.Editor.Text)
                                {
                                    MessageBox.Show(this, Resources.InvalidValue,
                                                            Application.ProductName,
                                                            MessageBoxButtons.OK,
                                                            MessageBoxIcon.Exclamation);
                                }
                                grdThreshold.Editor.Text = oldValue.ToString();
                            }
                            else
                            {
                                MessageBox.Show(this, Resources.InvalidValue,
                                                        Application.ProductName,
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Exclamation);
                                grdThreshold.Editor.Text = string.Empty;
                            }
                            e.Cancel = true;
                            grdThreshold.Focus();
                            RestoreNaNSymbol();
                            grdThreshold.FinishEditing();
                            return;
                        }
                        // Plain numbers are range-checked without any unit conversion.
                        ValidateValues(e, row, rangeFields, failValueMinimumValue, failValueMaximumValue, value);
                    }
                }
            }
            RestoreNaNSymbol();
        }

        /// <summary>
        /// Accepts the entry when it lies within the bounds rounded to the field's significant
        /// digits, away from zero. For example, with 2 digits and bounds 0.5 to 10, 0.499 is below
        /// 0.50 and is rejected. A rejected entry shows the formatted message, puts the old text or
        /// an empty string back into the editor, cancels, refocuses and commits. Fields without
        /// significant digits are never checked.
        /// </summary>
        private void ValidateValues(ValidateEditEventArgs e, DataRow sourceRow, RangeField rangeFields, double minValue, double maxValue, double newValue, Unit minUnit = Unit.None)
        {
            if (!rangeFields.SignificantDigit.HasValue)
            {
                return;
            }

            double value = newValue;
            double range = minValue;

            if (minUnit != Unit.None)
            {
                // For units whose base unit is watt, the lower bound is checked after converting
                // both the limit and the value from minUnit to Unit.W and rounding the
                // value. The upper bound always compares newValue as entered.
                if (KernosConvert.ToBaseUnit(minUnit) == Unit.W)
                {
                    range = KernosConvert.ToUnit(minValue, minUnit, Unit.W);
                    value = KernosConvert.ToUnit(newValue, minUnit, Unit.W);
                    
                    value = Math.Round(value, (int)rangeFields.SignificantDigit, MidpointRounding.AwayFromZero);
                }
            }

            if (value >= Math.Round(range, (int)rangeFields.SignificantDigit.Value, MidpointRounding.AwayFromZero) &&
                newValue <= Math.Round(maxValue, (int)rangeFields.SignificantDigit.Value, MidpointRounding.AwayFromZero))
            {
                //ok    
            }
            else
            {
                // The message names the row by the text in its first column and prints the bounds
                // with the link-length digit settings when either exists, otherwise with
                // SignificantDigit.
                string message = !string.IsNullOrEmpty(OutOfRangeMessage) ? OutOfRangeMessage : Resources.InvalidRange_Message;

                if (rangeFields.MaxLinkLengthSignificantDigit.HasValue ||
                    rangeFields.MinLinkLengthSignificantDigit.HasValue)
                {
                    message = string.Format(message,
                                            sourceRow[0].ToString().Trim(),
                                            minValue.ToString("F" + rangeFields.MinLinkLengthSignificantDigit),
                                            maxValue.ToString("F" + rangeFields.MaxLinkLengthSignificantDigit));
                }
                else
                {
                    message = string.Format(message,
                                            sourceRow[0].ToString().Trim(),
                                            minValue.ToString("F" + rangeFields.SignificantDigit),
                                            maxValue.ToString("F" + rangeFields.SignificantDigit));
                }
                MessageBox.Show(this,
                                message,
                                            Application.ProductName,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Exclamation);
                if (grdThreshold.Editor != null)
                {
                    grdThreshold.Editor.Text = oldValue != null ? oldValue.ToString() : string.Empty;
                }
                e.Cancel = true;
                grdThreshold.Focus();
                grdThreshold.FinishEditing();            
            }
        }

        /// <summary>
        /// Records the cell text as oldValue when it is non-empty; an empty cell keeps the value
        /// that SelChange last reset. For the Fail column or the later checkbox-relative column, a
        /// data row whose cell is not disabled and whose checkbox is set gets the number format
        /// matching its unit type, so the editor opens with that format.
        /// </summary>
        private void BeforeEdit(RowColEventArgs e)
        {
            if (!string.IsNullOrEmpty(grdThreshold.GetData(e.Row, e.Col).ToString()))
            {
                oldValue = grdThreshold.GetData(e.Row, e.Col);
            }

            // The column index depends on the layout: 4 when all items are min/max, 3 otherwise.
            int checkboxCol = areMinMaxThresholds ? 4 : 3;
            if (e.Row > 0 &&
                (e.Col == 2 ||
                 e.Col == checkboxCol)
                )
            {
                if (!(disableCells != null &&
                      disableCells.Any(cells => grdThreshold.GetCellRange(
                          e.Row, e.Col).Contains(cells.FirstRow, cells.FirstColumn))) &&
                           IsApplied(grdThreshold.Cols[e.Col].Name))
                {
                    object panelDataType = grdThreshold.GetData(e.Row, "UnitType");
                    UnitType unitType = UnitType.VALUE;
                    if (panelDataType is UnitType)
                    {
                        unitType = (UnitType)panelDataType;
                    }
                    grdThreshold.GetCellRange(e.Row, e.Col).Style = unitType == UnitType.VALUE ?
                        GridStyles.DoubleFormatStyle : GridStyles.DoubleWithUnitFormatStyle;
                }
            }
        }
        
        /// <summary>
        /// Clearing oldValue on every selection change keeps a previous cell's text from being
        /// compared with or restored into another cell.
        /// </summary>
        private void grdThreshold_SelChange(object sender, EventArgs e)
        {
            oldValue = null;
        }

        /// <summary>
        /// With editing allowed, resets to defaults, forwards the click to subscribers and ends the
        /// edit operation. Otherwise it shows the activation dialog when the message parses as a
        /// bool.
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            if (AllowEdit)
            {
                SetToDefault();
                if (DefaultButtonClick != null)
                {
                    DefaultButtonClick(sender, e);
                }
                EditOperations.OnEditOperationFinished(this, null);
            }
            else
            {
                bool messageDisplayNext;
                if (bool.TryParse(EditNotAllowedMessage, out messageDisplayNext))
                {
                    ActivateFeaturesMessageDialog dialog = new ActivateFeaturesMessageDialog(messageDisplayNext);
                    dialog.ShowMessage();
                }
            }
        }

        /// <summary>
        /// Re-entrancy guard for SetToDefault; it is false only while a reset is running.
        /// </summary>
        private bool callSetToDefault = true;
        public event EventHandler DefaultButtonClick;
        /// <summary>
        /// Raised with the affected items and either All or the edited column index cast to
        /// ThresholdItemFieldChanged.
        /// </summary>
        public event ThresholdItemChangedEventHandler ThresholdItemChanged;
        /// <summary>
        /// Added and Removed carry only the items created or deleted in that call, not the whole
        /// collection.
        /// </summary>
        public event ThresholdItemAddedDeletedEventHandler ThresholdItemAdded;
        public event ThresholdItemAddedDeletedEventHandler ThresholdItemRemoved;
        /// <summary>
        /// Forwarded from HandleWavelengthChangedEvent after the grid has been rebuilt for the new
        /// selection.
        /// </summary>
        public event WavelengthChangedEventHandler WavelengthChanged;

        /// <summary>
        /// While editing, Escape writes the old text back and closes the editor, and Delete marks
        /// the cell as edited, so AddUnit does not restore the old text over a cleared cell.
        /// </summary>
        private void grdThreshold_KeyDownEdit(object sender, KeyEditEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (oldValue != null)
                {
                    (sender as C1FlexGrid).Clip = oldValue.ToString();
                    (sender as C1FlexGrid).FinishEditing(true);
                    isFieldEdited = false;
                }
            }
            if (e.KeyCode == Keys.Delete)
            {
                isFieldEdited = true;
            }
            if(e.KeyCode == Keys.Return)
            {
                if (!isFieldEdited)
                {
                    isFieldEdited = false;
                }
            }
        }

        /// <summary>
        /// Runs whenever the editor closes, including after a cancelled edit, so the unit stripped
        /// at edit start is always shown again on value cells.
        /// </summary>
        private void grdThreshold_LeaveEdit(object sender, RowColEventArgs e)
        {
            DataRow row = GetDataRow(e.Row);
            if (grdThreshold.Cols[e.Col].Name != Resources.Apply)
            {
                AddUnit(row, grdThreshold.Cols[e.Col].Name);
            }
        }
        #endregion Event Handling methods

        #endregion Private Methods
        /// <summary>
        /// Handles the backspace command. In the text box it simulates the key; in the list or on a
        /// button it does nothing. In the grid with a selection it forwards to EditOperations.Back
        /// when the cell is editable, remembering a non-empty cell text as oldValue, or shows the
        /// activation dialog when editing is not allowed.
        /// </summary>
        public void Back()
        {
            if (ActiveControl == txtBoxMinSectionLength)
            {
                txtBoxMinSectionLength_KeyDown(txtBoxMinSectionLength, new KeyEventArgs(Keys.Back));
            }
            else if (ActiveControl is SortedList || ActiveControl is Button)
            {
                //DO Nothing
            }
            else if (grdThreshold.RowSel != -1 && grdThreshold.ColSel != -1)
            {
                // A non-empty selected cell is handled here; an empty one only when a text editor
                // is open.
                if (grdThreshold[grdThreshold.RowSel, grdThreshold.ColSel].ToString() != string.Empty)
                {
                    if (!IsReadOnly)
                    {
                        if (AllowEdit)
                        {
                            if (EditableType == EditableFeatureType.TextRangeField || EditableType == EditableFeatureType.TextRangeFieldWithUnit)
                            {
                                string data = grdThreshold[grdThreshold.RowSel, grdThreshold.ColSel].ToString();

                                if (!string.IsNullOrEmpty(data))
                                {
                                    oldValue = data;
                                }
                                EditOperations.Back(grdThreshold);
                            }
                            return;
                        }

                        bool messageDisplayNext;
                        if (bool.TryParse(EditNotAllowedMessage, out messageDisplayNext))
                        {
                            ActivateFeaturesMessageDialog dialog = new ActivateFeaturesMessageDialog(messageDisplayNext);
                            dialog.ShowMessage();
                        }
                    }
                }
                else if (grdThreshold.Editor is TextBox && !IsReadOnly)
                {
                    if (AllowEdit)
                    {
                        if (EditableType == EditableFeatureType.TextRangeField || EditableType == EditableFeatureType.TextRangeFieldWithUnit)
                        {
                            EditOperations.Back(grdThreshold);
                        }

                        return;
                    }

                    bool messageDisplayNext;
                    if (bool.TryParse(EditNotAllowedMessage, out messageDisplayNext))
                    {
                        ActivateFeaturesMessageDialog dialog = new ActivateFeaturesMessageDialog(messageDisplayNext);
                        dialog.ShowMessage();
                    }
                }
            }
        }

        /// <summary>
        /// Handles the delete command the same way as Back: a non-empty editable cell keeps its
        /// text as oldValue so the deletion can be undone, and editing not allowed shows the
        /// activation dialog.
        /// </summary>
        public void Delete()
        {
            if (ActiveControl is SortedList || ActiveControl is Button)
            {
                //DO Nothing
            }
            else if (grdThreshold.RowSel != -1 && grdThreshold.ColSel != -1)
            {
                if (grdThreshold[grdThreshold.RowSel, grdThreshold.ColSel].ToString() != string.Empty)
                {
                    if (!IsReadOnly)
                    {
                        if (AllowEdit)
                        {
                            if (EditableType == EditableFeatureType.TextRangeField || EditableType == EditableFeatureType.TextRangeFieldWithUnit)
                            {
                                string data = grdThreshold[grdThreshold.RowSel, grdThreshold.ColSel].ToString();

                                if (!string.IsNullOrEmpty(data))
                                {
                                    oldValue = data;
                                }
                                EditOperations.Delete(grdThreshold);
                            }
                            return;
                        }

                        bool messageDisplayNext;
                        if (bool.TryParse(EditNotAllowedMessage, out messageDisplayNext))
                        {
                            ActivateFeaturesMessageDialog dialog = new ActivateFeaturesMessageDialog(messageDisplayNext);
                            dialog.ShowMessage();
                        }
                    }
                }
                else if (grdThreshold.Editor is TextBox && !IsReadOnly)
                {
                    if (AllowEdit)
                    {
                        if (EditableType == EditableFeatureType.TextRangeField || EditableType == EditableFeatureType.TextRangeFieldWithUnit)
                        {
                            EditOperations.Delete(grdThreshold);
                        }

                        return;
                    }

                    bool messageDisplayNext;
                    if (bool.TryParse(EditNotAllowedMessage, out messageDisplayNext))
                    {
                        ActivateFeaturesMessageDialog dialog = new ActivateFeaturesMessageDialog(messageDisplayNext);
                        dialog.ShowMessage();
                    }

                }
            }
        }

        /// <summary>
        /// Copies the selected cell with the unit from its field object. An empty cell copies
        /// nothing, and the "---" placeholder is copied as plain text. Nothing happens while
        /// read-only or when editing is not allowed.
        /// </summary>
        public void Copy()
        {
            if (ActiveControl is SortedList || ActiveControl is Button)
            {
                //DO Nothing
            }
            else if (grdThreshold.Selection.IsValid)
            {
                if (AllowEdit && !IsReadOnly)
                {
                    // The unit comes from the row's "...Field" column for the current column.
                    string field = ((Field)this.GetDataRow(this.grdThreshold.Row)[this.grdThreshold.Cols[this.grdThreshold.Col].Name + "Field"]).Unit;
                    if (grdThreshold.GetData(grdThreshold.Row, grdThreshold.Col).ToString().Trim() != string.Empty)
                    {
                        if (grdThreshold.GetData(grdThreshold.Row, grdThreshold.Col).ToString().Trim() != "---")
                        {
                            EditOperations.Copy(grdThreshold, field);
                        }
                        else
                        {
                            Clipboard.SetText("---");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cuts the selected cell. EditableType only returns None or TextRangeFieldWithUnit, so the
        /// cut runs exactly when the cell is editable. The cut text becomes oldValue so Escape or
        /// AfterEdit can compare against it. If the clipboard ends up empty, the previous oldValue
        /// is put back.
        /// </summary>
        public void Cut()
        {
            if (ActiveControl is SortedList || ActiveControl is Button)
            {
                //DO Nothing
            }
            else if (grdThreshold.Selection.IsValid)
            {
                if (AllowEdit && !IsReadOnly)
                {
                    if (EditableType == EditableFeatureType.RangeField || EditableType == EditableFeatureType.TextRangeFieldWithUnit)
                    {
                        string previousOldValue = string.Empty;
                        if (oldValue != null)
                        {
                            previousOldValue = oldValue.ToString();
                        }

                        oldValue = grdThreshold[grdThreshold.RowSel, grdThreshold.ColSel].ToString();

                        string field = ((Field)this.GetDataRow(this.grdThreshold.Row)[this.grdThreshold.Cols[this.grdThreshold.Col].Name + "Field"]).Unit;

                        EditOperations.Cut(grdThreshold, field);

                        if (Clipboard.GetText() == string.Empty)
                        {
                            oldValue = previousOldValue;
                        }
                    }
                    return;
                }
                bool messageDisplayNext;
                if (!IsReadOnly && bool.TryParse(EditNotAllowedMessage, out messageDisplayNext))
                {
                    ActivateFeaturesMessageDialog dialog = new ActivateFeaturesMessageDialog(messageDisplayNext);
                    dialog.ShowMessage();
                }
            }
        }

        /// <summary>
        /// Pastes into the grid unless the minimum-section-length box is active.
        /// PerformPasteOperation runs only for an editable cell; when editing is not allowed, the
        /// activation dialog appears.
        /// </summary>
        public void Paste()
        {
            if (this.ActiveControl != this.txtBoxMinSectionLength)
            {
                if (grdThreshold.Selection.IsValid)
                {
                    if (AllowEdit && !IsReadOnly)
                    {
                        if(EditableType == EditableFeatureType.TextField 
                            || EditableType == EditableFeatureType.TextRangeFieldWithUnit 
                            || EditableType == EditableFeatureType.OptionField)
                        {
                            PerformPasteOperation();
                        }
                        return;
                    }
                bool messageDisplayNext;
                if (!IsReadOnly && bool.TryParse(EditNotAllowedMessage, out messageDisplayNext))
                {
                    ActivateFeaturesMessageDialog dialog = new ActivateFeaturesMessageDialog(messageDisplayNext);
                    dialog.ShowMessage();
                }
            }
            }
        }

        /// <summary>
        /// Maps a value or checkbox column to the checkbox that gates it. Minimum and ApplyMin map
        /// to ApplyMin, Maximum and ApplyMax to ApplyMax, and any other name, such as Fail or
        /// Warning, maps to the plain Apply column.
        /// </summary>
        private static string GetApplyColumnName(string selectedColumnName)
        {
            if (selectedColumnName == Resources.Minimum || selectedColumnName == "ApplyMin")
            {
                return "ApplyMin";
            }
            else if (selectedColumnName == Resources.Maximum || selectedColumnName == "ApplyMax")
            {
                return "ApplyMax";
            }
            else
            {
                return Resources.Apply;
            }
        }

        /// <summary>
        /// Reads the gating checkbox in the selected row (RowSel), not in an event row; DBNull
        /// counts as unchecked. For example, the Minimum column with ApplyMin true gives true.
        /// </summary>
        private bool IsApplied(string selectedColumnName)
        {
            string colName = GetApplyColumnName(selectedColumnName);
            return (grdThreshold[grdThreshold.RowSel, colName] != System.DBNull.Value &&
              Convert.ToBoolean(grdThreshold[grdThreshold.RowSel, colName]));

        }

        /// <summary>
        /// Tells the edit commands what the selected cell accepts. The result is None when
        /// read-only, when no column is selected, when the column is not a value column, when its
        /// checkbox is not set, or when the cell is disabled; otherwise it is
        /// TextRangeFieldWithUnit.
        /// </summary>
        public EditableFeatureType EditableType
        {
            get
            {

                if (IsReadOnly || grdThreshold.ColSel < 0)
                {
                    return EditableFeatureType.None;
                }

                string currentColumnName = grdThreshold.Cols[grdThreshold.ColSel].Name;

                if (!(thresholdValueColumns.Contains(currentColumnName) && IsApplied(currentColumnName)))
                {
                    return EditableFeatureType.None;
                }

                if (disableCells == null)
                {
                    return EditableFeatureType.TextRangeFieldWithUnit;
                }

                if (disableCells.Any(cell => cell.Contains(grdThreshold.RowSel, grdThreshold.ColSel)))
                {
                    return EditableFeatureType.None;
                }

                return EditableFeatureType.TextRangeFieldWithUnit;
            }
        }

        /// <summary>
        /// Steers the selection away from cells that cannot be edited and reports the
        /// edit-operation state. Read-only grids and locked rows lose the selection. The caption,
        /// title and non-editable columns push the selection one column right. A read-only field
        /// moves it up a row, or clears it on the first row. An applied value cell reports started.
        /// Everything else reports finished.
        /// </summary>
        private void grdThreshold_AfterSelChange(object sender, RangeEventArgs e)
        {
            CellRange range = e.NewRange;
            if (!range.IsValid)
            {
                return;
            }
            if (IsReadOnly || grdThreshold.Rows[e.NewRange.r1].AllowEditing == false)
            {
                grdThreshold.Select(-1, -1);
                return;
            }
            // IndexOf gives -1 when there is no "FieldCaption" column, so this test then never
            // matches.
            if (e.NewRange.c1 <= grdThreshold.Cols.IndexOf("FieldCaption"))
            {
                grdThreshold.Select(e.NewRange.r1, e.NewRange.c1 + 1);
                return;
            }
            // The handler is detached around this move so it does not run again for the title
            // column shift.
            if (e.NewRange.c1 == grdThreshold.Cols.IndexOf(ThresholdTitle))
            {
                grdThreshold.AfterSelChange -= grdThreshold_AfterSelChange;
                grdThreshold.Select(e.NewRange.r1, e.NewRange.c1 + 1);
                EditOperations.OnEditOperationFinished(this, null);
                grdThreshold.AfterSelChange += grdThreshold_AfterSelChange;

                return;
            }
            // Moving right here raises AfterSelChange again, so a run of non-editable columns is
            // skipped one column at a time.
            if (!grdThreshold.Cols[e.NewRange.c1].AllowEditing)
            {
                grdThreshold.Select(e.NewRange.r1, e.NewRange.c1 + 1);
                return;
            }
            if (!grdThreshold.Rows[e.NewRange.r1].AllowEditing)
            {
                grdThreshold.Select(-1, -1);
                EditOperations.OnEditOperationFinished(this, null);
                return;
            }
            if (grdThreshold.Cols.Contains(grdThreshold.Cols[grdThreshold.Col].Name + "Field")
                && !IsReadOnly)
            {
                Field fieldTemplate = grdThreshold[e.NewRange.r1, grdThreshold.Cols.IndexOf(grdThreshold.Cols[grdThreshold.Col].Name + "Field")]
                    as Field;
                if (fieldTemplate != null)
                {
                    if (fieldTemplate.IsReadOnly)
                    {
                        if (e.NewRange.r1 > 1)
                        {
                            grdThreshold.Select(e.NewRange.r1 - 1, e.NewRange.c1);
                        }
                        else
                        {
                            grdThreshold.Select(-1, -1);
                        }
                        EditOperations.OnEditOperationFinished(this, null);
                    }
                    else
                    {
                        if (fieldTemplate is OptionField)
                        {
                            EditOperations.OnEditOperationFinished(this, null);
                        }
                        else if (grdThreshold.Cols[e.NewRange.c1].Caption == Resources.Apply)
                        {
                            EditOperations.OnEditOperationFinished(this, null);
                        }
                        else if (IsApplied(grdThreshold.Cols[e.NewRange.c1].Name))
                        {
                            // With disabled ranges, a state is signalled once per range, so the
                            // last range in the array decides the final state.
                            if (disableCells != null)
                            {
                                if(grdThreshold.Rows[grdThreshold.Row].AllowEditing && 
                                    grdThreshold[grdThreshold.RowSel, Resources.Apply] != System.DBNull.Value && 
                                    (bool)grdThreshold.Rows[grdThreshold.Row][Resources.Apply])
                                {
                                    foreach (GridCellRange item in disableCells)
                                    {
                                        if (item.FirstRow != grdThreshold.Selection.r1 ||
                                            item.LastRow != grdThreshold.Selection.r2 ||
                                            item.FirstColumn != grdThreshold.Selection.c1 ||
                                            item.LastColumn != grdThreshold.Selection.c2)
                                        {
                                            EditOperations.OnEditOperationStarted(this, null);
                                        }
                                        else
                                        {
                                            EditOperations.OnEditOperationFinished(this, null);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                EditOperations.OnEditOperationStarted(this, null);
                            }
                        }
                        else
                        {
                            EditOperations.OnEditOperationFinished(this, null);
                        }
                    }
                }
                else
                {
                    EditOperations.OnEditOperationFinished(this, null);
                }
            }
            else
            {
                EditOperations.OnEditOperationFinished(this, null);
            }
            // A column named "Original Value", when present, can never keep the selection.
            if (grdThreshold.Cols["Original Value"] != null && e.NewRange.c1 == grdThreshold.Cols["Original Value"].Index)
            {
                grdThreshold.Select(-1, -1);
            }
        }

        /// <summary>
        /// Only the wavelength list supports select-all; in the grid this does nothing.
        /// </summary>
        public void SelectAll()
        {
            if(this.ActiveControl is SortedList)
            {
                sortedList.SelectAll();
            }
        }

        /// <summary>
        /// This method will handle under what condition to perform the paste operation.
        /// </summary>
        private void PerformPasteOperation()
        {
            // Handling for disable cell 
            // Disablecell is been used to disable any cell
            if (disableCells != null)
            {
                // With disabled ranges, the paste runs only on an editable row whose Apply box is
                // set, once for each disabled range that is not exactly the current selection.
                if (this.grdThreshold.Rows[this.grdThreshold.Row].AllowEditing && 
                   (bool) this.grdThreshold.Rows[this.grdThreshold.Row][Resources.Apply])
                {
                    foreach (GridCellRange item in disableCells)
                    {
                        if (item.FirstRow != grdThreshold.Selection.r1 ||
                            item.LastRow != grdThreshold.Selection.r2 ||
                            item.FirstColumn != grdThreshold.Selection.c1 ||
                            item.LastColumn != grdThreshold.Selection.c2)
                        {
                            EditOperations.PasteThresholdGrid(this.grdThreshold);
                        }
                    }
                }
            }
                
            // Condition to check whether paste can be performed for the selected cell
            else if (this.grdThreshold.Rows[this.grdThreshold.Row].AllowEditing)
            {
                DataRow sourceRow = GetDataRow(this.grdThreshold.Row);
                if (this.grdThreshold.Cols.Contains(this.grdThreshold.Cols[this.grdThreshold.Col].Name + "Field") && 
                    sourceRow[this.grdThreshold.Cols[this.grdThreshold.Col].Name + "Field"] as RangeField != null)
                {
                    this.ProcessRangeField();
                }
            }
            // The editor is committed in every case, so a pasted value passes through ValidateEdit
            // and AfterEdit.
            this.grdThreshold.FinishEditing();
        }

        /// <summary>
        /// After pasting, the value cells are restyled from the row's Apply checkbox, so the pasted
        /// value shows with the checked or unchecked look.
        /// </summary>
        private void ProcessRangeField()
        {
            EditOperations.PasteThresholdGrid(this.grdThreshold);
            this.SetFieldsChecked(
                this.grdThreshold.Row,
                (bool)this.grdThreshold[this.grdThreshold.Row, Resources.Apply],
                this.grdThreshold.Cols[Resources.Apply].Index);
        }

        public void HideColumn(int columnId)
        {
            grdThreshold.Cols[columnId].Visible = false;
        }

        /// <summary>
        /// The entered text is kept even when editing is not allowed, so KeyDown can restore it
        /// after showing the dialog. With editing allowed, the whole text is selected, and the flag
        /// makes the next click keep that selection.
        /// </summary>
        private void txtBoxMinSectionLength_Enter(object sender, EventArgs e)
        {
            if (AllowEdit)
            {
                oldTxtBoxValue = txtBoxMinSectionLength.Text;
                ((TextBox)sender).SelectAll();
                isMinSectionLengthSelected = true;
            }
            else
            {          
                oldTxtBoxValue = txtBoxMinSectionLength.Text;
                bool messageDisplayNext;
                if (!bool.TryParse(EditNotAllowedMessage, out messageDisplayNext))
                {
                    return;
                }
                ActivateFeaturesMessageDialog dialog = new ActivateFeaturesMessageDialog(messageDisplayNext);
                dialog.ShowMessage();
            }
        }

        /// <summary>
        /// The first click after entering keeps the text selected. A click on empty text or on a ";
        /// " joined multi-value text clears the box, so a single value is typed.
        /// </summary>
        private void txtBoxMinSectionLength_Click(object sender, EventArgs e)
        {
            if (AllowEdit)
            {
                if (!string.IsNullOrEmpty(txtBoxMinSectionLength.Text) && !txtBoxMinSectionLength.Text.Contains(";"))
                {
                    if (isMinSectionLengthSelected)
                    {
                        ((TextBox)sender).SelectAll();
                    }
                    isMinSectionLengthSelected = false;
                }
                else
                {
                    txtBoxMinSectionLength.Text = string.Empty;
                }
            }
            else
            {
                bool messageDisplayNext;
                if (!bool.TryParse(EditNotAllowedMessage, out messageDisplayNext))
                {
                    return;
                }
                ActivateFeaturesMessageDialog dialog = new ActivateFeaturesMessageDialog(messageDisplayNext);
                dialog.ShowMessage();
            }
        }

        /// <summary>
        /// Escape restores the entered-time text. A left or right arrow clears multi-value text.
        /// Backspace is applied by hand: with "12.5" and the caret at 3, the "." is removed, giving
        /// "125" with the caret at 2. When editing is not allowed, the dialog is shown and the text
        /// restored.
        /// </summary>
        private void txtBoxMinSectionLength_KeyDown(object sender, KeyEventArgs e)
        {
            if (AllowEdit)
            {
                if (e.KeyCode == Keys.Escape)
                {
                    if (oldTxtBoxValue != null)
                    {
                        txtBoxMinSectionLength.Text = oldTxtBoxValue.ToString();
                        ((TextBox)sender).SelectAll();
                    }
                }
                else if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Left)
                {
                    if (txtBoxMinSectionLength.Text.Contains(";"))
                    {
                        txtBoxMinSectionLength.Clear();
                    }
                }
                else if (e.KeyCode == Keys.Back)
                {
                    int startPossition = txtBoxMinSectionLength.SelectionStart;
                    if (startPossition > 0)
                    {
                        this.txtBoxMinSectionLength.Text = this.txtBoxMinSectionLength.Text.Remove(startPossition-1, 1);
                        this.txtBoxMinSectionLength.SelectionStart = startPossition - 1;
                    }
                }
               
            }
            else
            {
                bool messageDisplayNext;
                if (!bool.TryParse(EditNotAllowedMessage, out messageDisplayNext))
                {
                    return;
                }
                ActivateFeaturesMessageDialog dialog = new ActivateFeaturesMessageDialog(messageDisplayNext);
                dialog.ShowMessage();
                txtBoxMinSectionLength.Text = oldTxtBoxValue.ToString();
            }
        }

        /// <summary>
        /// The tooltip is shown again only when the mouse position changes, so repeated moves to
        /// the same point do not redisplay it.
        /// </summary>
        private void ShowTooltip(string tooltipText, IWin32Window ctrl, Point location)
        {
            if (mouseLocation.X != location.X || mouseLocation.Y != location.Y)
            {
                mouseLocation = location;
                toolTip.Show(tooltipText, ctrl, location);
            }
        }

        /// <summary>
        /// Shows the full text 7 pixels right of the pointer, only when it is wider than the box.
        /// </summary>
        private void txtBoxMinSectionLength_MouseMove(object sender, MouseEventArgs e)
        {
            Point location = e.Location;
            location.Offset(7, 0);
            TextBox txtBoxThresholds = (TextBox)sender;
            string txtBoxText = txtBoxMinSectionLength.Text;
            if (textBoxGraphic.MeasureString(txtBoxThresholds.Text, txtBoxThresholds.Font).Width > txtBoxThresholds.Width)
            {                
                ShowTooltip(txtBoxText, txtBoxThresholds, location);
            }
        }

        private void txtBoxMinSectionLength_MouseLeave(object sender, EventArgs e)
        {
            toolTip.Hide(txtBoxMinSectionLength);
            isMinSectionLengthSelected = false;
        }

        /// <summary>
        /// Accepts only control keys, digits and one decimal separator of the current culture, so a
        /// minus sign cannot be typed.
        /// </summary>
        private void txtBoxMinSectionLength_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                if (e.KeyChar.ToString() != Application.CurrentCulture.NumberFormat.NumberDecimalSeparator)
                {
                    e.Handled = true;
                }
            }
            if (e.KeyChar.ToString() == Application.CurrentCulture.NumberFormat.NumberDecimalSeparator && ((TextBox)sender).Text.IndexOf(Application.CurrentCulture.NumberFormat.NumberDecimalSeparator) > -1)
            {
                e.Handled = true;
            }
			// Enter moves focus to the next control, which raises Validating and commits the
			// value.
			if (e.KeyChar == '\r')
			{
				ProcessTabKey(true);
			}
        }
    }

}
