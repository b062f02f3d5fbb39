/*
 * Shows a WinForms grid with one row per auto-naming identifier, with columns for an
 * auto-increment flag, start, stop and step values and an optional format, plus a label below that
 * states the ordering rules between incremented identifiers. Attach wires the grid events, and
 * edits are committed at once. Each edit goes through ValidateCell to one of five public events; a
 * handler may rewrite the IncrementEventArg, and that value is copied back into the bound
 * AutoNamingConfigDisplay before the row's read-only flags and colours are reapplied.
 * SetConfigurationsList must run before any grid event fires, because it creates the display list
 * and the binder that the handlers read. The configuration list given to the constructor decides
 * whether the format column exists and whether only one identifier may auto-increment. A virtual
 * keyboard is shown for editable text cells and hidden when a cell is left.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Catalog.Optical.Cuif.Controls;
using Ralsanex.Catalog.Optical.Cuif.Extensions;
using Ralsanex.Catalog.Optical.Model.AutoNaming;
using Ralsanex.Catalog.Optical.Presenters.AutoNaming;
using Ralsanex.Catalog.Optical.Properties;
using Ralsanex.Catalog.Optical.Views.AutoNaming;
using Ralsanex.Catalog.Optical.Cuif.Adapters;
using Ralsanex.Catalog.Optical.Services;

namespace Ralsanex.Catalog.Optical.Cuif.Views.AutoNaming
{
   [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
      Justification = "This class inherently has a lot of coupling with configuration, shared controls, datagridview control and graphics.")]
   public class AutoNamingIncrementView : UserControl, IAutoNamingIncrementView
   {
      #region -- Private constants & fields --------------------------------------

      /// <summary>
      /// Column positions match the order in which BindDataGridViewCustomIds adds columns, and
      /// AssignRowState and ValidateCell index cells by these numbers, so both places must change
      /// together. FormatColumnIndex exists only when the configuration list supports increment
      /// formatting.
      /// </summary>
      private const int NameColumnIndex = 0;
      private const int AutoIncrementColumnIndex = 1;
      private const int StartColumnIndex = 2;
      private const int StopColumnIndex = 3;
      private const int StepColumnIndex = 4;
      private const int FormatColumnIndex = 5;
      /// <summary>
      /// Applied to every text cell as it is entered, so typed input in any text column is limited
      /// to four characters.
      /// </summary>
      private const int maxInputLength = 4;
      /// <summary>
      /// Shared width of the start, stop, step and format columns; the constructor also adds it to
      /// the control width when the format column is present.
      /// </summary>
      private readonly int _incrementColumnWidth = DpiHelper.FixPixels(61);
      #endregion

      #region -- Public events ---------------------------------------------------

      /// <summary>
      /// Each increment event is raised synchronously from a Validate method. The handler may
      /// change the matching property on the argument, and that value is written back to the row's
      /// data.
      /// </summary>
      public event EventHandler<IncrementEventArg> StepIncrementChanged;

      public event EventHandler<IncrementEventArg> StartIncrementChanged;

      public event EventHandler<IncrementEventArg> StopIncrementChanged;

      public event EventHandler<IncrementEventArg> IncrementFormatChanged;

      /// <summary>
      /// Besides changing AutoIncrement, a handler may set ClearOthers on the argument, which turns
      /// the flag off on every other row.
      /// </summary>
      public event EventHandler<IncrementEventArg> AutoIncrementChanged;

      #endregion
      #region -- Public methods --------------------------------------------------

      public void Terminate(bool cancel)
      {
      }

      #endregion

      #region -- Public & protected properties -----------------------------------

      /// <summary>
      /// MinSize and MaxSize are both set once, in the constructor, to the same value, so the
      /// control reports one fixed size.
      /// </summary>
      public Size MinSize { get; private set; }

      public Size MaxSize { get; private set; }

      #endregion
      #region -- Private fields --------------------------------------------------

      /// <summary>
      /// Set at construction. Its SupportIncrementFormatting and SupportSingleAutoIncrement flags
      /// choose the columns, the label text and the control width; the list passed to
      /// SetConfigurationsList is only used to build rows.
      /// </summary>
      private readonly AutoNamingCustomIDConfigurationList _configurationList;

      private readonly AutoNamingService _autoNamingService;

      /// <summary>
      /// Stays null until SetConfigurationsList runs; UpdateDisplayListIndent checks for that and
      /// clears the label.
      /// </summary>
      private List<AutoNamingConfigDisplay> _displayList;
      private GridDataBinder<AutoNamingConfigDisplay> _binder;

      #endregion

      #region -- Construction ----------------------------------------------------

      public AutoNamingIncrementView(AutoNamingService autoNamingService, AutoNamingCustomIDConfigurationList configurationList)
      {
         _autoNamingService = autoNamingService;
         _configurationList = configurationList;

         InitializeComponent();

         // Width is the scaled designer width, plus one increment column only when formatting is
         // supported, since only then is a sixth column added. For example, with a design width of
         // 460 it is FixPixels(460) + _incrementColumnWidth.
         MaxSize = MinSize = new Size(DpiHelper.FixPixels(Size.Width) +
            (_configurationList.SupportIncrementFormatting ? _incrementColumnWidth : 0), DpiHelper.FixPixels(Size.Height));

         dataGridViewCustomIds.RowTemplate.Height = DpiScaling.ScaleY(24);
      }

      #endregion

      #region -- Public methods --------------------------------------------------

      /// <summary>
      /// The content argument is not used; the presenter gets this view, the service and the
      /// construction-time configuration list.
      /// </summary>
      public IPresenter CreatePresenter(object content)
      {
         return new AutoNamingIncrementPresenter(this, _autoNamingService, _configurationList);
      }

      /// <summary>
      /// CellEnter gets two handlers: one places the virtual keyboard and one deselects read-only
      /// cells. Detach removes the same eight, so calls should be paired to avoid double
      /// subscription.
      /// </summary>
      public void Attach()
      {
         dataGridViewCustomIds.CellEnter += dataGridViewCustomIds_CellEnter;
         dataGridViewCustomIds.CellLeave += dataGridViewCustomIds_CellLeave;
         dataGridViewCustomIds.CurrentCellDirtyStateChanged += CurrentCellDirtyStateChanged;
         dataGridViewCustomIds.BindingContextChanged += OnBindingContextChanged;
         dataGridViewCustomIds.CellStateChanged += OnCellStateChanged;
         dataGridViewCustomIds.CellValueChanged += CellValueChanged;
         dataGridViewCustomIds.CellEnter += CellEnter;
         dataGridViewCustomIds.CellEndEdit += CellEndEdit;
      }

      void dataGridViewCustomIds_CellLeave(object sender, DataGridViewCellEventArgs e)
      {
         VirtualKeyboard.HideKeyboard();
      }

      /// <summary>
      /// isReadOnly starts true, so only an editable text cell shows the keyboard; checkbox and
      /// combo cells, and a null current cell, leave it hidden.
      /// </summary>
      void dataGridViewCustomIds_CellEnter(object sender, DataGridViewCellEventArgs e)
      {
         // Get the display rectangle so we can find the virtual keyboard's position
         bool isReadOnly = true;
         DataGridView dataGridView = sender as DataGridView;
         var rect = Rectangle.Empty;
         if (dataGridView != null)
         {
            var textBoxCell = dataGridView.CurrentCell as DataGridViewTextBoxCell;

            if (textBoxCell != null)
            {
               rect = dataGridView.GetCellDisplayRectangle(textBoxCell.ColumnIndex, textBoxCell.RowIndex, true);
               isReadOnly = textBoxCell.ReadOnly;
               // Set on each entry rather than once per column, so a text cell created later still
               // gets the limit.
               textBoxCell.MaxInputLength = maxInputLength;
            }
         }

         if (isReadOnly == false)
         {
            VirtualKeyboard.ShowKeyboard();

            // Set position
            VirtualKeyboard.SetKeyboardBoundPosition(getKeyboardPoint(rect));
         }
      }

      /// <summary>
      /// Converts the cell rectangle from grid coordinates to screen coordinates, which is what
      /// SetKeyboardBoundPosition receives.
      /// </summary>
      private Rectangle getKeyboardPoint(Rectangle rect)
      {
         Rectangle rcneu = rect;

         // Convert to screen position
         rcneu = dataGridViewCustomIds.RectangleToScreen(rcneu);

         return rcneu;
      }

      public void Detach()
      {
         dataGridViewCustomIds.CurrentCellDirtyStateChanged -= CurrentCellDirtyStateChanged;
         dataGridViewCustomIds.BindingContextChanged -= OnBindingContextChanged;
         dataGridViewCustomIds.CellStateChanged -= OnCellStateChanged;
         dataGridViewCustomIds.CellEnter -= dataGridViewCustomIds_CellEnter;
         dataGridViewCustomIds.CellLeave -= dataGridViewCustomIds_CellLeave;
         dataGridViewCustomIds.CellValueChanged -= CellValueChanged;
         dataGridViewCustomIds.CellEnter -= CellEnter;
         dataGridViewCustomIds.CellEndEdit -= CellEndEdit;
      }

      public void SetLocation(Point location)
      {
         Location = location;
      }

      /// <summary>
      /// The order matters: indent levels and rule text are computed before binding, so the grid
      /// shows them at once. A new binder is created on every call, and clearing CurrentCell leaves
      /// no cell selected after the load.
      /// </summary>
      public void SetConfigurationsList(AutoNamingCustomIDConfigurationList configurationList)
      {
         _displayList = AutoNamingConfigDisplay.CreateConfigDisplayIncrementList(configurationList);
         UpdateDisplayListIndent();
         _binder = new GridDataBinder<AutoNamingConfigDisplay>();
         _binder.Initialize(dataGridViewCustomIds, _displayList);
         BindDataGridViewCustomIds();

         dataGridViewCustomIds.CurrentCell = null;
      }

      public void ShowErrorMessage(string errorMessage)
      {
         ViewsFactory.ShowErrorMessage(errorMessage);
      }

      /// <summary>
      /// In multi-increment mode, rows that support and have auto-increment get indent levels 0, 1,
      /// 2… in list order, and every other row gets 0. For rows A(on), B(off), C(on), D(on) the
      /// levels are 0, 0, 1, 2. Rules are then built from the last incremented pair backward: D
      /// against C, then C against A, joined by two spaces.
      /// </summary>
      public void UpdateDisplayListIndent()
      {
         string result = String.Empty;

         if (_displayList == null)
         {
            labelRules.Text = result;
            return;
         }

         // In single-increment mode only the notice is shown, and indent levels are left as they
         // are.
         if (_configurationList.SupportSingleAutoIncrement)
         {
            result = Catalog.Optical.Properties.Resources.OnlyOneIncrementSupportedNotice;
         }
         else
         {
            var currentAutoInc = 0;
            var incConfigs = new List<AutoNamingConfigDisplay>();
            foreach (var config in _displayList)
            {
               if (config.SupportIncrement == true && config.AutoIncrement == true)
               {
                  config.AutoIncrementIndentLevel = currentAutoInc++;
                  incConfigs.Add(config);
               }
               else
               {
                  config.AutoIncrementIndentLevel = 0;
               }
            }

            if (incConfigs.Count > 1)
            {
               for (int i = incConfigs.Count - 1; i > 0; i--)
               {
                  if (!String.IsNullOrEmpty(result))
                     result += "  ";
                  var config = incConfigs[i];
                  var prevConfig = incConfigs[i - 1];
                  var configName = config.DisplayName;
                  var prevConfigName = prevConfig.DisplayName;
                  // The previous row's start and stop must convert to UInt32, or Convert.ToUInt32
                  // throws. A start below the stop picks the increment notice; equal or higher
                  // picks the decrement notice. {0} is the later name and {1} the earlier one.
                  var prevInc = Convert.ToUInt32(prevConfig.IncrementStart);
                  var prevDec = Convert.ToUInt32(prevConfig.IncrementStop);
                  var rule = prevInc < prevDec ? Catalog.Optical.Properties.Resources.IncrementRuleNotice : Catalog.Optical.Properties.Resources.DecrementRuleNotice;
                  result += String.Format(rule, configName, prevConfigName);
               }
            }
         }
         labelRules.Text = result;
      }

      #endregion
      #region -- Private methods -------------------------------------------------

      /// <summary>
      /// Reapplies per-row state and clears the current cell whenever the grid's binding context
      /// changes.
      /// </summary>
      void OnBindingContextChanged(object sender, EventArgs eventArgs)
      {
         ReassingRowsState();
         dataGridViewCustomIds.CurrentCell = null;
      }

      /// <summary>
      /// Overrides the designer's FullRowSelect with CellSelect. With AutoGenerateColumns off, only
      /// the columns added below appear, in the order the index constants assume.
      /// </summary>
      private void BindDataGridViewCustomIds()
      {
         dataGridViewCustomIds.SelectionMode = DataGridViewSelectionMode.CellSelect;

         dataGridViewCustomIds.AutoGenerateColumns = false;
         dataGridViewCustomIds.RowHeadersVisible = false;
         dataGridViewCustomIds.EditMode = DataGridViewEditMode.EditOnEnter;
         
         _binder.BindToGrid();

         // In single-increment mode the plain Name property is bound; otherwise IndentedName is
         // bound.
         if (_configurationList.SupportSingleAutoIncrement)
         {
            AddCustomIdColumn<DataGridViewTextBoxColumn>("Name", Catalog.Optical.Properties.Resources.IdentifierColunm, DpiHelper.FixPixels(129), TextAlign.MiddleLeft);
         }
         else
         {
            AddCustomIdColumn<DataGridViewTextBoxColumn>("IndentedName", Catalog.Optical.Properties.Resources.IdentifierColunm, DpiHelper.FixPixels(129), TextAlign.MiddleLeft);
         }
         AddCustomIdColumn<XDataGridViewXCheckBoxColumn>("AutoIncrement",  Catalog.Optical.Properties.Resources.AutoInc, DpiHelper.FixPixels(109), TextAlign.MiddleCenter);
         AddCustomIdColumn<DataGridViewTextBoxColumn>("IncrementStart", Catalog.Optical.Properties.Resources.IncrementStart, _incrementColumnWidth, TextAlign.MiddleRight);
         AddCustomIdColumn<DataGridViewTextBoxColumn>("IncrementStop", Catalog.Optical.Properties.Resources.IncrementStop, _incrementColumnWidth, TextAlign.MiddleRight);
         AddCustomIdColumn<DataGridViewTextBoxColumn>("IncrementStep", Catalog.Optical.Properties.Resources.IncrementStep, _incrementColumnWidth, TextAlign.MiddleRight);
         if (_configurationList.SupportIncrementFormatting)
         {
            AddCustomIdColumn<DataGridViewTextBoxColumn>("IncrementFormat", Catalog.Optical.Properties.Resources.Format, _incrementColumnWidth, TextAlign.MiddleLeft);
         }

         //First 'Name' column shoud be read-only
         dataGridViewCustomIds.Columns[NameColumnIndex].ReadOnly = true;
         // Runs after all columns exist, because AssignRowState reaches cells by position,
         // including the format column.
         ReassingRowsState();
      }

      /// <summary>
      /// The same string is used as the column name and the bound property. Sorting is disabled so
      /// row order stays the display-list order that UpdateDisplayListIndent walks.
      /// </summary>
      private DataGridViewColumn AddCustomIdColumn<T>(string name, string header, int width, TextAlign cellAlign)
         where T : DataGridViewColumn, new()
      {
         header = FrameworkDifferences.FormatHeaderText(header);
         T result = _binder.CreateColumn<T>(name, name, header, width);
         result.DefaultCellStyle.Alignment = cellAlign.DataGridConvert();
         result.SortMode = DataGridViewColumnSortMode.NotSortable;
         return result;
      }

      private void ReassingRowsState()
      {
         // Fits the first column, then restyles each row.
         dataGridViewCustomIds.FitFirstColumnWidth();
         foreach (DataGridViewRow row in dataGridViewCustomIds.Rows)
         {
            AssignRowState(row);
         }
      }

      /// <summary>
      /// Start, stop, step and format are editable only while AutoIncrement is on, with the light
      /// background; otherwise they are read-only with the disabled colour. The name is always
      /// read-only and the checkbox always editable. Both get the inactive colour as their
      /// selection colour, so selecting them shows no highlight.
      /// </summary>
      private void AssignRowState(DataGridViewRow row)
      {
         AutoNamingConfigDisplay data = _binder.GetDataBoundItem(row);
         bool autoIncrement = data.AutoIncrement;
         var activeColor = SystemColors.ControlLightLight;
         if (!data.AutoIncrement)
         {
            activeColor = ControlColors.DisabledColor;
         }

         SetCellState(row.Cells[StartColumnIndex], !data.AutoIncrement, activeColor);
         SetCellState(row.Cells[StopColumnIndex], !data.AutoIncrement, activeColor);
         SetCellState(row.Cells[StepColumnIndex], !data.AutoIncrement, activeColor);
         SetCellState(row.Cells[NameColumnIndex], true, ControlColors.InactiveColor);
         SetCellState(row.Cells[AutoIncrementColumnIndex], false, ControlColors.InactiveColor);

         row.Cells[NameColumnIndex].Style.SelectionBackColor = ControlColors.InactiveColor;
         row.Cells[NameColumnIndex].Style.SelectionForeColor = row.Cells[NameColumnIndex].Style.ForeColor;
         row.Cells[AutoIncrementColumnIndex].Style.SelectionBackColor = ControlColors.InactiveColor;
         row.Cells[AutoIncrementColumnIndex].Style.SelectionForeColor = row.Cells[AutoIncrementColumnIndex].Style.ForeColor;

         if (_configurationList.SupportIncrementFormatting == true)
         {
            // The combo cell replaces whatever cell the format column created the first time the
            // row is styled. Later calls find the combo cell and only update its state.
            XDataGridViewXComboBoxCell cell = row.Cells[FormatColumnIndex] as XDataGridViewXComboBoxCell;
            if (cell == null)
            {
               cell = new XDataGridViewXComboBoxCell();
               cell.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
               cell.DataSource = _autoNamingService.IncrementFormats;
               cell.ListItemHeight = DpiHelper.FixPixels(28);
               row.Cells[FormatColumnIndex] = cell;
            }
            SetCellState(row.Cells[FormatColumnIndex], !autoIncrement, activeColor);
         }
      }

      private static void SetCellState(DataGridViewCell cell, bool isReadOnly, Color backColor)
      {
         cell.ReadOnly = isReadOnly;
         cell.Style.BackColor = backColor;
      }

      /// <summary>
      /// Commits as soon as a cell turns dirty, so ticking the checkbox raises CellValueChanged at
      /// once instead of waiting for the cell to be left.
      /// </summary>
      private void CurrentCellDirtyStateChanged(object sender, EventArgs e)
      {
         if (dataGridViewCustomIds.IsCurrentCellDirty)
         {
            dataGridViewCustomIds.CommitEdit(DataGridViewDataErrorContexts.Commit);
         }
      }

      /// <summary>
      /// Any read-only cell that becomes selected is unselected again, together with the CellEnter
      /// handler.
      /// </summary>
      private void OnCellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
      {
         if (e.Cell == null || e.StateChanged != DataGridViewElementStates.Selected)
         {
            return;
         }
         if (dataGridViewCustomIds.Rows[e.Cell.RowIndex].Cells[e.Cell.ColumnIndex].ReadOnly)
         {
            e.Cell.Selected = false;
         }
      }

      /// <summary>
      /// The checkbox column is validated on value change, and the other columns in CellEndEdit, so
      /// each column takes exactly one path into ValidateCell.
      /// </summary>
      private void CellValueChanged(object sender, DataGridViewCellEventArgs e)
      {
         if (e.ColumnIndex == AutoIncrementColumnIndex)
         {
            ValidateCell(e.RowIndex, e.ColumnIndex);
         }
      }

      private void CellEndEdit(object sender, DataGridViewCellEventArgs e)
      {
         if (e.ColumnIndex != AutoIncrementColumnIndex)
         {
            ValidateCell(e.RowIndex, e.ColumnIndex);
         }
      }

		/// <summary>
		/// After the column-specific event, AssignRowState always restyles the row, because a
		/// changed AutoIncrement changes which cells are editable. The name column reaches only
		/// that restyle.
		/// </summary>
		private void ValidateCell(int rowIndex, int columnIndex)
		{
			DataGridViewRow row = dataGridViewCustomIds.Rows[rowIndex];
			AutoNamingConfigDisplay data = _binder.GetDataBoundItem(row);
			switch (columnIndex)
			{
				case AutoIncrementColumnIndex:
					ValidateAutoIncrement(data, rowIndex);

					break;

				case StartColumnIndex:
					ValidateStartIncrement(data);
					break;

				case StopColumnIndex:
					ValidateStopIncrement(data);
					break;

				case StepColumnIndex:
					ValidateStepIncrement(data);
					break;

				case FormatColumnIndex:
					ValidateIncrementFormat(data);
					break;
			}
			AssignRowState(row);
		}

      /// <summary>
      /// Takes a snapshot of the row's current values. ClearOthers starts false, so only a handler
      /// can request that other rows be cleared.
      /// </summary>
      private IncrementEventArg CreateIncrementArg(AutoNamingConfigDisplay data)
      {
         var arg = new IncrementEventArg
         {
            Name = data.DisplayName,
            AutoIncrement = data.AutoIncrement,
            IncrementStart = data.IncrementStart,
            IncrementStop = data.IncrementStop,
            IncrementStep = data.IncrementStep,
            IncrementFormat = data.IncrementFormat,
            ClearOthers = false,
         };
         return arg;
      }

      /// <summary>
      /// With no subscriber the edited value stays as typed. Only the property matching the event
      /// is copied back; other changes to the argument are ignored.
      /// </summary>
      private void ValidateStepIncrement(AutoNamingConfigDisplay data)
      {
         if (StepIncrementChanged == null)
            return;

         IncrementEventArg arg = CreateIncrementArg(data);
         StepIncrementChanged(this, arg);
         data.IncrementStep = arg.IncrementStep;
      }

      private void ValidateStopIncrement(AutoNamingConfigDisplay data)
      {
         if (StopIncrementChanged == null)
            return;

         IncrementEventArg arg = CreateIncrementArg(data);
         StopIncrementChanged(this, arg);
         data.IncrementStop = arg.IncrementStop;
      }

      private void ValidateStartIncrement(AutoNamingConfigDisplay data)
      {
         if (StartIncrementChanged == null)
            return;

         IncrementEventArg arg = CreateIncrementArg(data);
         StartIncrementChanged(this, arg);
         data.IncrementStart = arg.IncrementStart;
      }

      void ValidateIncrementFormat(AutoNamingConfigDisplay data)
      {
         if (IncrementFormatChanged == null)
            return;

         IncrementEventArg arg = CreateIncrementArg(data);
         IncrementFormatChanged(this, arg);
         data.IncrementFormat = arg.IncrementFormat;
         // Redraws the grid so a format value changed by the handler becomes visible.
         dataGridViewCustomIds.Refresh();
      }

      /// <summary>
      /// Reads the flag before raising the event. If the handler asks, every other row with the
      /// flag on is switched off and restyled. Indent levels and rule text are then recomputed for
      /// the new set of incremented rows.
      /// </summary>
      private void ValidateAutoIncrement(AutoNamingConfigDisplay data, int rowIndex)
      {
         if(AutoIncrementChanged == null)
            return;

         var initialAutoIncrement = data.AutoIncrement;
         IncrementEventArg arg = CreateIncrementArg(data);
         AutoIncrementChanged(this, arg);
         data.AutoIncrement = arg.AutoIncrement;

         if (arg.ClearOthers)
         {
            foreach (DataGridViewRow aRow in dataGridViewCustomIds.Rows)
            {
               if (aRow.Index != rowIndex)
               {
                  AutoNamingConfigDisplay aData = _binder.GetDataBoundItem(aRow);
                  if (aData.AutoIncrement)
                  {
                     aData.AutoIncrement = false;
                     AssignRowState(aRow);
                  }
               }
            }
            dataGridViewCustomIds.Refresh();
         }

         UpdateDisplayListIndent();

         // If the handler reverses the value, for example by rejecting a tick, the flag differs
         // from the value read before the event, and RefreshEdit reloads the stored value into the
         // cell being edited.
         if (initialAutoIncrement != data.AutoIncrement)
         {
            dataGridViewCustomIds.RefreshEdit();
         }
      }

      /// <summary>
      /// Runs alongside the keyboard handler on CellEnter.
      /// </summary>
      private void CellEnter(object sender, DataGridViewCellEventArgs e)
      {
         // Deselect read-only cells
         if (dataGridViewCustomIds.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
            dataGridViewCustomIds.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = false;
      }

      #endregion

      #region -- Protected & private methods --------------------------------------

      protected override void OnResize(EventArgs e)
      {
         base.OnResize(e);

         if (panelGrid == null)
         {
            // InitializeComponent is not yet finished, so don't reset size
            return;
         }
         // The grid panel sits at the top with a fixed scaled height of 155, the rules panel fills
         // the rest of the height, and both span the full width.
         panelGrid.Location = new Point(0, 0);
         panelGrid.Size = new Size(Width, DpiHelper.FixPixels(155));

         panelRules.Location = new Point(panelGrid.Left, panelGrid.Bottom);
         panelRules.Size = new Size(Width, Height - panelRules.Top);

         // Refits the first column to the new width.
         dataGridViewCustomIds.FitFirstColumnWidth();
      }

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code

      private System.ComponentModel.IContainer components;
      /// <summary>
      /// The grid whose events Attach and Detach manage and whose rows mirror _displayList.
      /// </summary>
      private Ralsanex.Catalog.Optical.Cuif.Controls.XDataGridView dataGridViewCustomIds;
      private System.Windows.Forms.Panel panelGrid;
      private System.Windows.Forms.Panel panelRules;
      /// <summary>
      /// Shows the rule or notice text built by UpdateDisplayListIndent.
      /// </summary>
      private Ralsanex.Kernos.Windows.Controls.XLabel labelRules;

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.dataGridViewCustomIds = new Ralsanex.Catalog.Optical.Cuif.Controls.XDataGridView();
         this.panelGrid = new System.Windows.Forms.Panel();
         this.panelRules = new System.Windows.Forms.Panel();
         this.labelRules = new Ralsanex.Kernos.Windows.Controls.XLabel();
         ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCustomIds)).BeginInit();
         this.panelGrid.SuspendLayout();
         this.panelRules.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.labelRules)).BeginInit();
         this.SuspendLayout();
         // 
         // dataGridViewCustomIds
         // 
         this.dataGridViewCustomIds.AllowUserToAddRows = false;
         this.dataGridViewCustomIds.AllowUserToDeleteRows = false;
         this.dataGridViewCustomIds.AllowUserToResizeColumns = false;
         this.dataGridViewCustomIds.AllowUserToResizeRows = false;
         this.dataGridViewCustomIds.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.dataGridViewCustomIds.Dock = System.Windows.Forms.DockStyle.Fill;
         this.dataGridViewCustomIds.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
         this.dataGridViewCustomIds.EnableSwipingCorrection = true;
         this.dataGridViewCustomIds.Font = new System.Drawing.Font("Tahoma", 9F);
         this.dataGridViewCustomIds.Location = new System.Drawing.Point(0, 0);
         this.dataGridViewCustomIds.MultiSelect = false;
         this.dataGridViewCustomIds.Name = "dataGridViewCustomIds";
         this.dataGridViewCustomIds.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
         this.dataGridViewCustomIds.Size = new System.Drawing.Size(460, 155);
         this.dataGridViewCustomIds.TabIndex = 0;
         // 
         // panelGrid
         // 
         this.panelGrid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
         this.panelGrid.Controls.Add(this.dataGridViewCustomIds);
         this.panelGrid.Location = new System.Drawing.Point(0, 0);
         this.panelGrid.Name = "panelGrid";
         this.panelGrid.Size = new System.Drawing.Size(460, 155);
         this.panelGrid.TabIndex = 0;
         // 
         // panelRules
         // 
         this.panelRules.BackColor = System.Drawing.SystemColors.ControlDark;
         this.panelRules.Controls.Add(this.labelRules);
         this.panelRules.Location = new System.Drawing.Point(0, 159);
         this.panelRules.Name = "panelRules";
         this.panelRules.Size = new System.Drawing.Size(460, 82);
         this.panelRules.TabIndex = 1;
         // 
         // labelRules
         // 
         this.labelRules.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
         this.labelRules.AvsRegistrationName = null;
         this.labelRules.BackColor = System.Drawing.SystemColors.Info;
         this.labelRules.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelRules.ForeColor = System.Drawing.Color.DarkBlue;
         this.labelRules.Location = new System.Drawing.Point(1, 1);
         this.labelRules.Name = "labelRules";
         this.labelRules.Padding = new System.Windows.Forms.Padding(1, 2, 1, 0);
         this.labelRules.Size = new System.Drawing.Size(458, 80);
         this.labelRules.TabIndex = 0;
         // 
         // AutoNamingIncrementView
         // 
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
         this.Controls.Add(this.panelGrid);
         this.Controls.Add(this.panelRules);
         this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.Name = "AutoNamingIncrementView";
         this.Size = new System.Drawing.Size(460, 242);
         ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCustomIds)).EndInit();
         this.panelGrid.ResumeLayout(false);
         this.panelRules.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.labelRules)).EndInit();
         this.ResumeLayout(false);

      }

      #endregion

      #endregion
      #region -- HACKS & Workarounds -----------------------------------------------

      // Adding Methoods to fixup differnt .NET Versions
      private class FrameworkDifferences
      {
         /// <summary>
         /// Returns the header unchanged; AddCustomIdColumn passes every column header through it.
         /// </summary>
         public static string FormatHeaderText(string original)
         {
            return original;
         }
      }
      #endregion
   }
}
