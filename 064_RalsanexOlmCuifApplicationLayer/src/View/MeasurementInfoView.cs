  /*
   * Shows measurement information in a read-only grid with two buttons that open modal dialogs:
   * Identification opens the preferences dialog, Setting opens the measurement settings dialog. A
   * presenter is attached through MvpPresenter. It binds the grid's data with
   * SetMeasurementInfoDetails, empties it with ClearView and switches the buttons with
   * setSettingsEnabled. OnCreateView places the page in a navigable zone, registers both buttons
   * with the UI manager and keeps the view alive. DestroyView deregisters the buttons and tells
   * the presenter the view is unloaded. On Load, the grid and buttons are laid out for the current
   * platform and the grid is styled; key handlers keep Tab, Shift+Tab and Return inside the grid.
   */
  using System;

  using Ralsanex.Kernos.Framework.Core;
  using Ralsanex.Kernos.UI.Framework;
  using Ralsanex.Kernos.UI.Framework.Controls;

  using Ralsanex.Kernos.Windows.Controls;

  using System.Windows.Forms;
  using System.Data;

  using Ralsanex.Olm.Cuif.MvpBase;

  using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
  using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
  using System.Drawing;


  namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
  {
      public class MeasurementInfoView : Page, IMvpViewMeasurementInfo
      {
          private const int GRID_START_X = 6;
          private const int GRID_START_Y = 8;
          /// <summary>
          /// Grid width used on the FTB200V2 platform; the buttons sit 10 pixels to its right, at x
          /// = 374.
          /// </summary>
          private const int GRID_WIDTH_SB = 364;
          /// <summary>
          /// Grid width on every other platform; the buttons sit 16 pixels to its right, at x =
          /// 527.
          /// </summary>
          private const int GRID_WIDTH = 511;
          private const int GRID_HEIGHT = 140;


          #region Declaration

          /// <summary>
          /// Stays null until MvpPresenter is set with an IMvpPresenterMeasurementInfo;
          /// xbtnSetting_Click reads its flags without a null check.
          /// </summary>
          private IMvpPresenterMeasurementInfo presenter = null;
          #endregion

          #region Constructor

          public MeasurementInfoView()
          {
              InitializeComponent();
              // Must follow InitializeComponent, because the buttons it labels are created there.
              setControlText();

              this.Load += new EventHandler(MeasurementInfoView_Load);

              // Refer to FO-11178
              this.dgMeasurementInfo.KeyDown += new KeyEventHandler(dgMeasurementInfo_KeyDown);
              // GotFocus and Leave switch the selection colour between the enabled and disabled
              // grid colours, so the selected row looks active only while the grid has focus.
              this.dgMeasurementInfo.GotFocus += new EventHandler(dgMeasurementInfo_GotFocus);
              this.dgMeasurementInfo.Leave += new EventHandler(dgMeasurementInfo_Leave);
              // Strips the focus rectangle from every row as it is painted.
              this.dgMeasurementInfo.RowPrePaint += new DataGridViewRowPrePaintEventHandler(dgMeasurementInfo_RowPrePaint);
              //  Mono's grid makes the bound columns again once it is on the page: the Key column made then is hidden too
              this.dgMeasurementInfo.DataBindingComplete += delegate { if (this.dgMeasurementInfo.DataSource != null) this.dgMeasurementInfo.Columns["Key"].Visible = false; };
          }
          #endregion

          /// <summary>
          /// Layout depends on the platform reported by ApplicationInfoServices, so it waits until
          /// Load, when WorkContext is available.
          /// </summary>
          private void MeasurementInfoView_Load(object sender, EventArgs e)
          {
              // Set Location and dimension of all objects

            if (this.WorkContext.Services.GetService<ApplicationInfoServices>().CurrentSupportedPlatform == SupportedUIPlatform.FTB200V2)
              {
                this.dgMeasurementInfo.Bounds = new Rectangle(GRID_START_X, GRID_START_Y, GRID_WIDTH_SB, GRID_HEIGHT);
                // Identification button at y = 68 + 8 = 76; Setting sits 38 pixels lower at 114,
                // leaving a 6-pixel gap below each 32-pixel-high button.
                this.xbtnIdentification.Bounds = new Rectangle(GRID_WIDTH_SB + 10, 68 + 8, 132, 32);
                this.xbtnSetting.Bounds = new Rectangle(GRID_WIDTH_SB + 10, 68 + 8 + 38, 132, 32);
              }
              else
              {
                this.dgMeasurementInfo.Bounds = new Rectangle(GRID_START_X, GRID_START_Y, GRID_WIDTH, GRID_HEIGHT);
                this.xbtnIdentification.Bounds = new Rectangle(GRID_WIDTH + 16, 68 + 8, 132, 32);
                this.xbtnSetting.Bounds = new Rectangle(GRID_WIDTH + 16, 68 + 8 + 38, 132, 32);
              }
              // Runs after the bounds are set; it also overrides several designer settings, such
              // as the visible column headers.
              applyDataGridViewStyle();
          }

          #region Private

          /// <summary>
          /// Shows the wait cursor while the dialog is built, and restores it only after the modal
          /// dialog closes.
          /// </summary>
          private void xbtnSetting_Click(object sender, EventArgs e)
          {
              Cursor.Current = Cursors.WaitCursor;

              TabWorkspaceBuilder tabWorkspaceBuilder = new TabWorkspaceBuilder
              (
                  new ViewID( typeof( TabWorkspace ), new ViewContext( "MeasurementInfoSettings" ) ), false, false,
                  TabBarPosition.Left, TabBarStyle.Normal, BorderStyle.FixedSingle
              );

              // Passes the presenter's OLM and PM activation flags to the dialog; the using block
              // disposes the dialog once ShowDialog returns.
              using (MeasurementInfoSettingsDialog dialog = new MeasurementInfoSettingsDialog(WorkContext, tabWorkspaceBuilder, presenter.IsOLMMeasurementViewActivated, presenter.IsPMMeasurementViewActivated))
              {
                  // Configure navigation handling for child dialog.
                  tabWorkspaceBuilder.ZoneNavigationPriority = 1;
                  // The builder navigates with the dialog's own zone activation manager, so
                  // keyboard zone navigation stays inside the dialog while it is open.
                  tabWorkspaceBuilder.ZoneActivationManager = dialog.WorkspaceRoot.ZoneActivationManager;
                  dialog.WorkspaceRoot.ZoneActivationManager.Enabled = true;

                  // Lets the dialog see key presses before its child controls do.
                  dialog.KeyPreview  = true;

                  dialog.Text = string.Format("{0}", Properties.Resources.TC_MEASUREMENT_SETTINGS);
                  dialog.ShowInTaskbar = false;
                  // The main form is the owner, so the dialog stays modal over it.
                  dialog.ShowDialog(WorkContext.Services.GetService<IMainFormService>().GetMainForm());
              }

              Cursor.Current = Cursors.Default;
          }

          private void xbtnIdentification_Click(object sender, EventArgs e)
          {
              // Tells the preferences dialog it was opened from this page; this method never
              // resets the flag.
              WorkContext.Services.GetService<ApplicationInfoServices>().IsCalledFromMeasuerInfo = true;

              // Configure for tabbing support.
              TabWorkspaceBuilder tabWorkspaceBuilder = new TabWorkspaceBuilder
              ( 
                  new ViewID(typeof(TabWorkspace), new ViewContext( "Preferences" ) ), false, false,
                  TabBarPosition.Left, TabBarStyle.Normal, BorderStyle.FixedSingle
              );

              using (PreferencesDialogView dialog = new PreferencesDialogView(WorkContext, tabWorkspaceBuilder))
              {
                  // Configure navigation handling for child dialog.
                  tabWorkspaceBuilder.ZoneNavigationPriority = 0;
                  // Same navigation wiring as the settings dialog, but with zone priority 0
                  // instead of 1.
                  tabWorkspaceBuilder.ZoneActivationManager = dialog.WorkspaceRoot.ZoneActivationManager;
                  dialog.WorkspaceRoot.ZoneActivationManager.Enabled = true;

                  dialog.KeyPreview  = true;

                  dialog.Text = Properties.Resources.TC_MEASUREMENTINFO_IDENTIFICATION;
                  dialog.ShowInTaskbar = false;
                  dialog.ShowDialog(WorkContext.Services.GetService<IMainFormService>().GetMainForm());
              }
          }

          private void dgMeasurementInfo_KeyDown(object sender, KeyEventArgs e)
          {
            // Return is marked handled so the grid does not act on it, for example by moving to
            // the next row.
            if (e.KeyCode == Keys.Return)//25-07-2013(FO-11178)
            {
              e.Handled = true;
            }
          }

          private void dgMeasurementInfo_GotFocus(object sender, EventArgs e)
          {
            dgMeasurementInfo.RowsDefaultCellStyle.SelectionBackColor = Constants.GRID_ENABLE_COLOR;
          }

          private void dgMeasurementInfo_Leave(object sender, EventArgs e)
          {
            dgMeasurementInfo.RowsDefaultCellStyle.SelectionBackColor = Constants.GRID_DISABLE_COLOR;
          }

          private void dgMeasurementInfo_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
          {
            //Removing the focus painting irrespective of GRID active / inactive status (FO-11178).
            e.PaintParts = e.PaintParts & ( ~DataGridViewPaintParts.Focus );
          }

          private void setControlText()
          {
              xbtnIdentification.Text = Properties.Resources.BTN_IDENTIFICATION;
              xbtnSetting.Text = Properties.Resources.BTN_SETTING;
          }

          // - 886 register/deregister grid control because its ProcessDialogKey is not transparent
          private void registerDeregisterControlsFromUIManager(bool register)
          {
              // The two buttons are registered on view creation and deregistered on destruction,
              // so each call with true should be paired with one call with false.
              IUIManager uiManager = WorkContext.Services.GetService<IUIManager>();
              if (register == true)
              {
                  uiManager.RegisterAcquisitionControls(this.xbtnIdentification);
                  uiManager.RegisterAcquisitionControls(this.xbtnSetting);
              }
              else
              {
                  uiManager.DeRegisterAcquisitionControls(this.xbtnIdentification);
                  uiManager.DeRegisterAcquisitionControls(this.xbtnSetting);
              }
          }
          // -886

          void applyDataGridViewStyle()
          {
              dgMeasurementInfo.ColumnHeadersVisible = false;
              dgMeasurementInfo.RowHeadersVisible = false;
              // RowTemplate height affects only rows created after this point; AutoResizeRows then
              // sizes the rows that already exist.
              dgMeasurementInfo.RowTemplate.Height = 20;
              dgMeasurementInfo.RowTemplate.MinimumHeight = 20;
              
              dgMeasurementInfo.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
              dgMeasurementInfo.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCells);
              dgMeasurementInfo.AllowUserToAddRows = false;
              dgMeasurementInfo.AllowUserToDeleteRows = false;
              dgMeasurementInfo.AllowUserToOrderColumns = false;
              dgMeasurementInfo.AllowUserToResizeRows = false;
              dgMeasurementInfo.MultiSelect = false;
              dgMeasurementInfo.AutoSize = false;
              dgMeasurementInfo.VirtualMode = true;
              dgMeasurementInfo.EditMode = DataGridViewEditMode.EditProgrammatically;
              dgMeasurementInfo.ShowCellToolTips = true;
              dgMeasurementInfo.ScrollBars = ScrollBars.Both;
              dgMeasurementInfo.CellBorderStyle = DataGridViewCellBorderStyle.None;
              dgMeasurementInfo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                            
				      //TTS User Scenario4.The cable measurement still display as desactivate
              dgMeasurementInfo.RowsDefaultCellStyle.SelectionBackColor = Constants.GRID_DISABLE_COLOR; 
              // Columns size to their content; ClearView switches this off briefly while it clears
              // rows.
              dgMeasurementInfo.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
          }

          #endregion

          #region Public

          /// <summary>
          /// Sets both buttons to the same state.
          /// </summary>
          public void setSettingsEnabled(bool enabled)
          {
            if (enabled)
            {
                this.xbtnIdentification.Enabled = true;
                this.xbtnSetting.Enabled = true;
            }
            else
            {
                this.xbtnIdentification.Enabled = false;
                this.xbtnSetting.Enabled = false;
            }
          }

          /// <summary>
          /// Method that will be called by presenter to clear and bind measyremnt information
          /// </summary>
          /// <param name="measurementInfoDataTable"></param>
          public void SetMeasurementInfoDetails(VariableDataElement<DataTable> measurementInfoDataTable)
          {
              // Binds only once: a null wrapper, a null table, or an already set DataSource leaves
              // the grid unchanged, so later tables are ignored while the first binding stays.
              if (measurementInfoDataTable != null)
              {
                  if (measurementInfoDataTable.Value != null)
                  {
                      if (dgMeasurementInfo.DataSource == null)
                      {
                          // Binding the DefaultView, not the table, is what lets ClearView cast
                          // DataSource to DataView.
                          dgMeasurementInfo.DataSource = measurementInfoDataTable.Value.DefaultView;
                          // The Key column stays in the data but is not shown.
                          dgMeasurementInfo.Columns["Key"].Visible = false;
                      }
                  }
              }
          }

          /// <summary>
          /// Method to clear data source information of data grid view
          /// </summary>
          public void ClearView()
          {
              // Clears the rows of the bound table but keeps the binding, so
              // SetMeasurementInfoDetails still will not rebind afterwards. The buttons are
              // disabled whether or not anything was bound.
              if (null != dgMeasurementInfo.DataSource)
              {
                //Druing shutdow or imporperly closed uly first measurement is acquired. The grid has data loaded in 
                //design view. As a result grid displays one row. Different behavior was observed in 1.6.
                dgMeasurementInfo.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None; 
                ((DataView)dgMeasurementInfo.DataSource).Table.Rows.Clear();
                // Column auto-sizing is turned off during Rows.Clear and restored afterwards.
                dgMeasurementInfo.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells; 
              }

              this.xbtnIdentification.Enabled = false;
              this.xbtnSetting.Enabled = false;
          }

          #endregion

          #region IMvpView

          public IMvpPresenter MvpPresenter
          {
              get
              {
                  return presenter;
              }
              set
              {
                  // The "as" cast leaves presenter null if the value is not an
                  // IMvpPresenterMeasurementInfo.
                  presenter = value as IMvpPresenterMeasurementInfo;
              }
          }

          public Control Control
          {
              get
              {
                  // The page itself is the control the MVP framework hosts.
                  return this;
              }
          }

          #endregion

          #region ViewOverride
          public override void DestroyView()
          {
              // Deregistration and ViewUnloaded happen only when a presenter is attached;
              // base.DestroyView runs in either case.
              if (presenter != null)
              {
                  // - 886 register/deregister grid control because its ProcessDialogKey is not transparent
                  registerDeregisterControlsFromUIManager(false);
                  // -886
                 
                  presenter.ViewUnloaded();
              }

              base.DestroyView();
          }

          public override void OnCreateView(ViewID ID, object tag)
          {
              // Base creation runs first, so WorkContext services can be used in the steps below.
              base.OnCreateView(ID, tag);

              // Set the priority of this zone.
              this.navigableZone.ZonePriority = 4;
              // Zone priority 4 within the main application workspace's activation manager sets
              // this page's place in zone navigation.
              this.navigableZone.ZoneActivationManager = this.WorkContext.Services.GetService<IPrimaryApplicationWorkspaceService>().ZoneActivationManager;

              // - 886 register/deregister grid control because its ProcessDialogKey is not transparent
              registerDeregisterControlsFromUIManager(true);
              // - 886 Set the flag to keep the view always alive. 
              ((ViewBuilder)this.WorkContext.Services.GetService<IApplicationBuilder>().MeasurementInfoViewBuilder).KeepAlive = true;
              // - 886 
          }
          #endregion

            // 09-11-2015 : Port Multi touch from V3.5 to V3.7
            protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
            {
              //To support TAB key and SHIFT + TAB key navigation on data grid view. Overriding
              //the default behaviour of data grid view.
              if (ActiveControl == dgMeasurementInfo)
              {
                  // Tab moves to the first cell of the next row; on the last row, or with no
                  // current cell, it does nothing. Returning true in every case keeps focus from
                  // leaving the grid.
                  if (keyData == Keys.Tab)
                  {
                      if (dgMeasurementInfo.CurrentCell != null && dgMeasurementInfo.CurrentCell.RowIndex != dgMeasurementInfo.RowCount - 1)
                      {
                          dgMeasurementInfo.CurrentCell = dgMeasurementInfo[0, dgMeasurementInfo.CurrentCell.RowIndex + 1];
                      }
                      return true;
                  }
                  else if (keyData == (Keys.LButton | Keys.Shift | Keys.Back)) // test bit modifier shift for all release
                  {
                      // The key value tested just above is Shift+Tab, because LButton (1) | Back
                      // (8) equals Tab (9). It moves up one row and stops at row 0.
                      if (dgMeasurementInfo.CurrentCell != null && dgMeasurementInfo.CurrentCell.RowIndex != 0)
                      {
                          dgMeasurementInfo.CurrentCell = dgMeasurementInfo[0, dgMeasurementInfo.CurrentCell.RowIndex - 1];
                      }
                      return true;
                  }
              }

              // All other keys, and any key pressed while the grid is not the active control, get
              // default handling.
              return base.ProcessCmdKey(ref msg, keyData);
            }

          #region Auto-generated Code
          /// <summary> 
          /// Clean up any resources being used.
          /// </summary>
          protected override void Dispose(bool disposing)
          {
              // Disposes the designer's component container only when called from Dispose(), not
              // from a finalizer.
              if (disposing && (components != null))
              {
                  components.Dispose();
              }
              base.Dispose(disposing);
          }


          #region Component Designer generated code

          /// <summary> 
          /// Required method for Designer support - do not modify 
          /// the contents of this method with the code editor.
          /// </summary>
          private void InitializeComponent()
          {           
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasurementInfoView));
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            this.navigableZone = new Ralsanex.Kernos.Windows.Controls.NavigableZone();
            this.xbtnSetting = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.xbtnIdentification = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.dgMeasurementInfo = new Ralsanex.Olm.Cuif.ApplicationLayer.View.XGridView();
            this.navigableZone.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.dgMeasurementInfo ) ).BeginInit();
            this.SuspendLayout();
            // 
            // navigableZone
            // 
            resources.ApplyResources( this.navigableZone, "navigableZone" );
            this.navigableZone.DisableProcessDialogKey = false;           
            this.navigableZone.HighlightColor = Color.FromArgb(255, 211, 147);            
            this.navigableZone.Controls.Add( this.dgMeasurementInfo );
            this.navigableZone.Controls.Add( this.xbtnSetting );
            this.navigableZone.Controls.Add( this.xbtnIdentification );
            this.navigableZone.Name = "navigableZone";
            this.navigableZone.SupportDownKeyNavigation = true;
            this.navigableZone.SupportLeftKeyNavigation = true;
            this.navigableZone.SupportRightKeyNavigation = true;
            this.navigableZone.SupportUpKeyNavigation = true;
            // 
            // xbtnSetting
            // 
            this.xbtnSetting.AvsRegistrationName = null;
            resources.ApplyResources( this.xbtnSetting, "xbtnSetting" );
            this.xbtnSetting.ForeColor = Color.FromArgb(0, 0, 0);
            this.xbtnSetting.Name = "xbtnSetting";
            this.xbtnSetting.RepeatKeyboardClick = false;
            this.xbtnSetting.RepeatMouseClick = false;
            this.xbtnSetting.UseVisualStyleBackColor = true;
            this.xbtnSetting.Click += new System.EventHandler( this.xbtnSetting_Click );
            // 
            // xbtnIdentification
            // 
            this.xbtnIdentification.AvsRegistrationName = null;
            resources.ApplyResources( this.xbtnIdentification, "xbtnIdentification" );
            this.xbtnIdentification.ForeColor = Color.FromArgb(0, 0, 0);
            this.xbtnIdentification.Name = "xbtnIdentification";
            this.xbtnIdentification.RepeatKeyboardClick = false;
            this.xbtnIdentification.RepeatMouseClick = false;
            this.xbtnIdentification.UseVisualStyleBackColor = true;
            this.xbtnIdentification.Click += new System.EventHandler( this.xbtnIdentification_Click );
            // 
            // dgMeasurementInfo
            // 
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgMeasurementInfo.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources( this.dgMeasurementInfo, "dgMeasurementInfo" );
            this.dgMeasurementInfo.BackgroundColor = Color.White;
            this.dgMeasurementInfo.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;

            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dgMeasurementInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgMeasurementInfo.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.dgMeasurementInfo.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgMeasurementInfo.MultiSelect = false;
            this.dgMeasurementInfo.Name = "dgMeasurementInfo";
            this.dgMeasurementInfo.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;

            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.dgMeasurementInfo.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgMeasurementInfo.RowHeadersVisible = false;

            dataGridViewCellStyle5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgMeasurementInfo.RowsDefaultCellStyle = dataGridViewCellStyle5;
            // 
            // MeasurementInfoView
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add( this.navigableZone );
            this.Name = "MeasurementInfoView";
            this.navigableZone.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.dgMeasurementInfo ) ).EndInit();
            this.ResumeLayout( false );

          }
          #endregion

          private System.ComponentModel.IContainer components = null;
          private NavigableZone navigableZone;
          private XButton xbtnIdentification;
          private XButton xbtnSetting;
          /// <summary>
          /// The grid that all the layout, styling, binding and key handling in this class act on.
          /// </summary>
          private XGridView dgMeasurementInfo;

          #endregion
      }
  }
