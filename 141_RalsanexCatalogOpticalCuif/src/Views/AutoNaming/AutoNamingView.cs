using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Catalog.Optical.Cuif.Controls;
using Ralsanex.Catalog.Optical.Cuif.Dialogs;
using Ralsanex.Catalog.Optical.Model.AutoNaming;
using Ralsanex.Catalog.Optical.Presenters.AutoNaming;
using Ralsanex.Catalog.Optical.Services;
using Ralsanex.Catalog.Optical.Views.AutoNaming;
using CuifResources = Ralsanex.Catalog.Optical.Cuif.Properties.Resources;

namespace Ralsanex.Catalog.Optical.Cuif.Views.AutoNaming
{
   /// <summary>
   /// The identification (auto-naming) view: the configuration and separator to apply, one grid row
   /// per identifier (included in the file name, name, value, increment), the order buttons, the
   /// file name preview and the increment, clear and revert buttons. Every edit is handed to the
   /// AutoNamingPresenter through the view events; the presenter answers through the methods below.
   /// </summary>
   public class AutoNamingView : UserControl, IAutoNamingView
   {
      private const int IncludeColumn = 0;
      private const int NameColumn = 1;
      private const int ValueColumn = 2;
      private const int IncrementColumn = 3;

      private readonly AutoNamingService _autoNamingService;
      private readonly AutoNamingRepository _autoNamingRepository;
      private readonly bool _showCustomFieldImageColumn;
      private readonly ComboBox _cboConfiguration = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
      private readonly ComboBox _cboSeparator = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
      private readonly XDataGridView _grid = new XDataGridView();
      private readonly Label _lblPreview = new Label { AutoSize = false, BorderStyle = BorderStyle.FixedSingle };
      private readonly Button _btnUp = new Button { Text = "\u25B2" };
      private readonly Button _btnDown = new Button { Text = "\u25BC" };
      private readonly Button _btnIncrement = new Button();
      private readonly Button _btnClear = new Button();
      private readonly Button _btnRevert = new Button();
      private List<AutoNamingConfigDisplay> _displayList = new List<AutoNamingConfigDisplay>();
      private GridDataBinder<AutoNamingConfigDisplay> _binder;
      private bool _updating;

      public event EventHandler<NameOrderEventArg> NameOrderChanged;
      public event EventHandler<SeparatorEventArg> SeparatorChanged;
      public event EventHandler<ConfigurationEventArg> ConfigurationChanged;
      public event EventHandler<FileNameGenerationEventArg> IncludeInFileNameGenerationChanged;
      public event EventHandler<ValueChangedEventArg> ValueChanged;
      public event EventHandler<NameChangedEventArg> NameChanged;
      public event EventHandler<IncrementChangedEventArg> IncrementChanged;
      public event EventHandler<EventArgs> IncrementRequested;
      public event EventHandler<EventArgs> ClearRequested;
      public event EventHandler<EventArgs> RevertToDefaultRequested;

      public AutoNamingView(AutoNamingService autoNamingService, AutoNamingRepository autoNamingRepository, bool showCustomFieldImageColumn)
      {
         _autoNamingService = autoNamingService;
         _autoNamingRepository = autoNamingRepository;
         _showCustomFieldImageColumn = showCustomFieldImageColumn;
         InitializeComponent();
         MinSize = MaxSize = Size;
      }

      public Size MinSize { get; private set; }

      public Size MaxSize { get; private set; }

      public string PreviewText
      {
         get { return _lblPreview.Text; }
         set { _lblPreview.Text = value; }
      }

      public bool EnableIncrementButton
      {
         get { return _btnIncrement.Enabled; }
         set { _btnIncrement.Enabled = value; }
      }

      public IPresenter CreatePresenter(object content)
      {
         return new AutoNamingPresenter(this, _autoNamingService, _autoNamingRepository);
      }

      public void Attach()
      {
         _cboConfiguration.SelectedIndexChanged += OnConfigurationSelected;
         _cboSeparator.SelectedIndexChanged += OnSeparatorSelected;
         _grid.CurrentCellDirtyStateChanged += OnCurrentCellDirtyStateChanged;
         _grid.CellValueChanged += OnCellValueChanged;
         _btnUp.Click += OnUpClick;
         _btnDown.Click += OnDownClick;
         _btnIncrement.Click += OnIncrementClick;
         _btnClear.Click += OnClearClick;
         _btnRevert.Click += OnRevertClick;
      }

      public void Detach()
      {
         _cboConfiguration.SelectedIndexChanged -= OnConfigurationSelected;
         _cboSeparator.SelectedIndexChanged -= OnSeparatorSelected;
         _grid.CurrentCellDirtyStateChanged -= OnCurrentCellDirtyStateChanged;
         _grid.CellValueChanged -= OnCellValueChanged;
         _btnUp.Click -= OnUpClick;
         _btnDown.Click -= OnDownClick;
         _btnIncrement.Click -= OnIncrementClick;
         _btnClear.Click -= OnClearClick;
         _btnRevert.Click -= OnRevertClick;
      }

      public void SetLocation(Point location)
      {
         Location = location;
      }

      public void SetSeparators(IEnumerable<AutoNamingSeparatorItem> separators)
      {
         _updating = true;
         _cboSeparator.Items.Clear();
         foreach (AutoNamingSeparatorItem separator in separators)
         {
            _cboSeparator.Items.Add(separator);
         }
         _updating = false;
      }

      public void ChangeSeparator(AutoNamingSeparatorItem currentSeparator)
      {
         _updating = true;
         foreach (AutoNamingSeparatorItem item in _cboSeparator.Items)
         {
            if (currentSeparator != null && item.AutoNamingSeparator == currentSeparator.AutoNamingSeparator)
            {
               _cboSeparator.SelectedItem = item;
            }
         }
         _updating = false;
      }

      public void SetConfigurations(List<AutoNamingCustomIDConfigurationList> configurationLists)
      {
         _updating = true;
         _cboConfiguration.Items.Clear();
         foreach (AutoNamingCustomIDConfigurationList configurationList in configurationLists)
         {
            _cboConfiguration.Items.Add(configurationList);
         }
         _updating = false;
      }

      /// <summary>
      /// Selects the configuration and shows its identifiers; the rows are rebuilt when the
      /// configuration changes or a complete refresh is asked for, else only their values are read
      /// again.
      /// </summary>
      public void ChangeConfiguration(AutoNamingCustomIDConfigurationList configuration, bool forceCompleteRefresh)
      {
         _updating = true;
         bool changed = !ReferenceEquals(_cboConfiguration.SelectedItem, configuration);
         int index = _cboConfiguration.Items.IndexOf(configuration);
         if (index >= 0)
         {
            _cboConfiguration.SelectedIndex = index;
         }

         _displayList = AutoNamingConfigDisplay.CreateConfigDisplayList(configuration);
         if (_binder == null || changed || forceCompleteRefresh)
         {
            _grid.Columns.Clear();
            _binder = new GridDataBinder<AutoNamingConfigDisplay>();
            _binder.Initialize(_grid, _displayList);
            _binder.CreateColumn<DataGridViewCheckBoxColumn>("IncludeInGeneration", "IncludeInGeneration", CuifResources.FilenameColunm, 60);
            _binder.CreateColumn<DataGridViewTextBoxColumn>("Name", "Name", CuifResources.IdentifierColunm, 140);
            _binder.CreateColumn<DataGridViewTextBoxColumn>("Value", "Value", CuifResources.ValueColunm, 160);
            _binder.CreateColumn<DataGridViewTextBoxColumn>("Increment", "Increment", CuifResources.IncrementColunm, 80);
            if (_showCustomFieldImageColumn)
            {
               _binder.CreateColumn<DataGridViewImageColumn>("CustomFieldImage", "CustomFieldImage", string.Empty, 30).ReadOnly = true;
            }
         }
         else
         {
            _binder.Initialize(_grid, _displayList);
         }
         _binder.BindToGrid();

         foreach (DataGridViewRow row in _grid.Rows)
         {
            AutoNamingConfigDisplay data = _binder.GetDataBoundItem(row);
            if (data == null) { continue; }
            row.Cells[IncludeColumn].ReadOnly = data.ReadOnlyIncludeInFilename;
            row.Cells[NameColumn].ReadOnly = data.ReadOnlyName;
            row.Cells[ValueColumn].ReadOnly = data.ReadOnlyValue;
            row.Cells[IncrementColumn].ReadOnly = data.ReadOnlyIncrement || !data.SupportIncrement;
         }
         _updating = false;
      }

      public void ShowErrorMessage(string message)
      {
         ViewsFactory.ShowErrorMessage(message);
      }

      public void ShowWarningMessage(string message)
      {
         ViewsFactory.ShowWarningMessage(message);
      }

      /// <summary>
      /// Opens the increment editor on the copy the presenter hands over; the copy goes back to the
      /// presenter only when the editor is closed with OK.
      /// </summary>
      public void ShowIncrementDialog(AutoNamingCustomIDConfigurationList configuration, Action<AutoNamingCustomIDConfigurationList> onIncrementSucces)
      {
         var incrementView = new AutoNamingIncrementView(_autoNamingService, configuration);
         using (WindowsDialog dialog = new WindowsDialog(CuifResources.AutoNamingIncrementEditDialogName))
         {
            dialog.Owner = FindForm();
            dialog.Initialize(incrementView);
            if (dialog.ShowDialog() == DialogResult.OK && onIncrementSucces != null)
            {
               onIncrementSucces(configuration);
            }
         }
      }

      private void OnConfigurationSelected(object sender, EventArgs e)
      {
         if (_updating || ConfigurationChanged == null) { return; }
         ConfigurationChanged(this, new ConfigurationEventArg { Configuration = _cboConfiguration.SelectedItem as AutoNamingCustomIDConfigurationList });
      }

      private void OnSeparatorSelected(object sender, EventArgs e)
      {
         if (_updating || SeparatorChanged == null) { return; }
         SeparatorChanged(this, new SeparatorEventArg { Separator = _cboSeparator.SelectedItem as AutoNamingSeparatorItem });
      }

      private void OnCurrentCellDirtyStateChanged(object sender, EventArgs e)
      {
         // Check boxes commit at once, so the file name preview follows each click.
         if (_grid.IsCurrentCellDirty && _grid.CurrentCell is DataGridViewCheckBoxCell)
         {
            _grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
         }
      }

      private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
      {
         if (_updating || e.RowIndex < 0 || _binder == null) { return; }
         AutoNamingConfigDisplay data = _binder.GetDataBoundItem(_grid.Rows[e.RowIndex]);
         if (data == null) { return; }

         switch (e.ColumnIndex)
         {
            case IncludeColumn:
               if (IncludeInFileNameGenerationChanged != null)
                  IncludeInFileNameGenerationChanged(this, new FileNameGenerationEventArg(data.ID, data.IncludeInGeneration));
               break;
            case NameColumn:
               if (NameChanged != null)
                  NameChanged(this, new NameChangedEventArg { ID = data.ID, Name = data.Name });
               break;
            case ValueColumn:
               if (ValueChanged != null)
                  ValueChanged(this, new ValueChangedEventArg(data.ID, data.Value, 0));
               break;
            case IncrementColumn:
               if (IncrementChanged != null)
                  IncrementChanged(this, new IncrementChangedEventArg(data.ID, data.Increment));
               break;
         }
      }

      private void RaiseNameOrderChanged(bool goingUp)
      {
         if (NameOrderChanged == null || _binder == null || _grid.CurrentRow == null) { return; }
         AutoNamingConfigDisplay data = _binder.GetDataBoundItem(_grid.CurrentRow);
         if (data == null) { return; }
         NameOrderChanged(this, new NameOrderEventArg { ID = data.ID, Name = data.Name, GoingUp = goingUp });
      }

      private void OnUpClick(object sender, EventArgs e)
      {
         RaiseNameOrderChanged(true);
      }

      private void OnDownClick(object sender, EventArgs e)
      {
         RaiseNameOrderChanged(false);
      }

      private void OnIncrementClick(object sender, EventArgs e)
      {
         if (IncrementRequested != null) IncrementRequested(this, EventArgs.Empty);
      }

      private void OnClearClick(object sender, EventArgs e)
      {
         if (ClearRequested != null) ClearRequested(this, EventArgs.Empty);
      }

      private void OnRevertClick(object sender, EventArgs e)
      {
         if (RevertToDefaultRequested != null) RevertToDefaultRequested(this, EventArgs.Empty);
      }

      private void InitializeComponent()
      {
         SuspendLayout();
         Size = new Size(DpiHelper.FixPixels(520), DpiHelper.FixPixels(400));

         var lblConfiguration = new Label { Text = CuifResources.LabelApplyTo, AutoSize = true, Location = new Point(8, 12) };
         _cboConfiguration.SetBounds(110, 8, 160, 24);
         var lblSeparator = new Label { Text = CuifResources.LabelSeparator, AutoSize = true, Location = new Point(290, 12) };
         _cboSeparator.SetBounds(380, 8, 130, 24);

         _grid.SetBounds(8, 40, Width - 56, Height - 130);
         _grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         _grid.AutoGenerateColumns = false;
         _grid.RowHeadersVisible = false;
         _grid.AllowUserToAddRows = false;
         _grid.AllowUserToDeleteRows = false;
         _grid.EditMode = DataGridViewEditMode.EditOnEnter;
         _btnUp.SetBounds(Width - 44, 40, 36, 36);
         _btnDown.SetBounds(Width - 44, 80, 36, 36);
         _btnUp.Anchor = _btnDown.Anchor = AnchorStyles.Top | AnchorStyles.Right;

         var lblPreview = new Label { Text = CuifResources.Preview, AutoSize = true, Location = new Point(8, Height - 84) };
         _lblPreview.SetBounds(8, Height - 66, Width - 16, 24);
         _btnIncrement.Text = CuifResources.ButtonIncrement;
         _btnClear.Text = CuifResources.ButtonClear;
         _btnRevert.Text = CuifResources.ButtonRevert;
         _btnIncrement.SetBounds(8, Height - 36, 110, 28);
         _btnClear.SetBounds(126, Height - 36, 110, 28);
         _btnRevert.SetBounds(244, Height - 36, 110, 28);
         foreach (Control control in new Control[] { lblPreview, _lblPreview, _btnIncrement, _btnClear, _btnRevert })
         {
            control.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
         }

         Controls.AddRange(new Control[] { lblConfiguration, _cboConfiguration, lblSeparator, _cboSeparator, _grid, _btnUp, _btnDown, lblPreview, _lblPreview, _btnIncrement, _btnClear, _btnRevert });
         ResumeLayout(false);
      }
   }
}
