namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
  partial class MeasurementInfoSettingsLinkDefinitionView
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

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

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasurementInfoSettingsLinkDefinitionView));
      this.navigableZone = new Ralsanex.Kernos.Windows.Controls.NavigableZone();
      this.splitterControl = new Ralsanex.Olm.Cuif.Windows.Controls.SplitterControl();
      this.customIdentifier = new Ralsanex.Olm.Cuif.Windows.Controls.Identifier();
      this.xlblUnit = new Ralsanex.Kernos.Windows.Controls.XLabel();
      this.xlblBackscatter = new Ralsanex.Kernos.Windows.Controls.XLabel();
      this.xlblIOR = new Ralsanex.Kernos.Windows.Controls.XLabel();
      this.xlblSplitterRatStage3 = new Ralsanex.Kernos.Windows.Controls.XLabel();
      this.xlblSplitterRatiostage2 = new Ralsanex.Kernos.Windows.Controls.XLabel();
      this.xlblSplitterRatiostage1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
      this.xtxtBackscatter = new Ralsanex.Olm.Cuif.Windows.Controls.KBXTextBox();
      this.cntMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.xtxtIOR = new Ralsanex.Olm.Cuif.Windows.Controls.KBXTextBox();
      this.xcmbSplitterRatio3 = new Ralsanex.Kernos.Windows.Controls.XComboBox();
      this.xcmbSplitterRatio2 = new Ralsanex.Kernos.Windows.Controls.XComboBox();
      this.xcmbSplitterRatio1 = new Ralsanex.Kernos.Windows.Controls.XComboBox();
      this.navigableZone.SuspendLayout();
      this.SuspendLayout();
      // 
      // navigableZone
      // 
      this.navigableZone.AccessibleDescription = null;
      this.navigableZone.AccessibleName = null;
      resources.ApplyResources(this.navigableZone, "navigableZone");
      this.navigableZone.BackgroundImage = null;
      this.navigableZone.Controls.Add(this.splitterControl);
      this.navigableZone.Controls.Add(this.customIdentifier);
      this.navigableZone.Controls.Add(this.xlblUnit);
      this.navigableZone.Controls.Add(this.xlblBackscatter);
      this.navigableZone.Controls.Add(this.xlblIOR);
      this.navigableZone.Controls.Add(this.xlblSplitterRatStage3);
      this.navigableZone.Controls.Add(this.xlblSplitterRatiostage2);
      this.navigableZone.Controls.Add(this.xlblSplitterRatiostage1);
      this.navigableZone.Controls.Add(this.xtxtBackscatter);
      this.navigableZone.Controls.Add(this.xtxtIOR);
      this.navigableZone.Controls.Add(this.xcmbSplitterRatio3);
      this.navigableZone.Controls.Add(this.xcmbSplitterRatio2);
      this.navigableZone.Controls.Add(this.xcmbSplitterRatio1);
      this.navigableZone.DisableProcessDialogKey = false;
      this.navigableZone.Font = null;
      this.navigableZone.HighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(211)))), ((int)(((byte)(147)))));
      this.navigableZone.Name = "navigableZone";
      this.navigableZone.SupportDownKeyNavigation = true;
      this.navigableZone.SupportLeftKeyNavigation = true;
      this.navigableZone.SupportRightKeyNavigation = true;
      this.navigableZone.SupportUpKeyNavigation = true;
      this.navigableZone.ZoneNavigationEnabled = true;
      // 
      // splitterControl
      // 
      this.splitterControl.AccessibleDescription = null;
      this.splitterControl.AccessibleName = null;
      resources.ApplyResources(this.splitterControl, "splitterControl");
      this.splitterControl.BackgroundImage = null;
      this.splitterControl.Font = null;
      this.splitterControl.Name = "splitterControl";
      this.splitterControl.OLMUnitBoxImage = global::Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.First_Conntector;
      this.splitterControl.OLMUnitBoxText = null;
      this.splitterControl.SplitterBox1Image = global::Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.Splitter;
      this.splitterControl.SplitterBox1StageValue = null;
      this.splitterControl.SplitterBox1Value = null;
      this.splitterControl.SplitterBox1Visible = true;
      this.splitterControl.SplitterBox2Image = global::Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.Splitter;
      this.splitterControl.SplitterBox2StageValue = null;
      this.splitterControl.SplitterBox2Value = null;
      this.splitterControl.SplitterBox2Visible = true;
      this.splitterControl.SplitterBox3Image = global::Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.Splitter;
      this.splitterControl.SplitterBox3StageValue = null;
      this.splitterControl.SplitterBox3Value = null;
      this.splitterControl.SplitterBox3Visible = true;
      this.splitterControl.SplitterBoxStageValue = null;
      // 
      // customIdentifier
      // 
      this.customIdentifier.AccessibleDescription = null;
      this.customIdentifier.AccessibleName = null;
      resources.ApplyResources(this.customIdentifier, "customIdentifier");
      this.customIdentifier.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.customIdentifier.BackgroundImage = null;
      this.customIdentifier.CloseButton = null;
      this.customIdentifier.Font = null;
      this.customIdentifier.Name = "customIdentifier";
      this.customIdentifier.SuppressValidation = false;
      // 
      // xlblUnit
      // 
      this.xlblUnit.AccessibleDescription = null;
      this.xlblUnit.AccessibleName = null;
      resources.ApplyResources(this.xlblUnit, "xlblUnit");
      this.xlblUnit.AvsRegistrationName = null;
      this.xlblUnit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.xlblUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.xlblUnit.Name = "xlblUnit";
      // 
      // xlblBackscatter
      // 
      this.xlblBackscatter.AccessibleDescription = null;
      this.xlblBackscatter.AccessibleName = null;
      resources.ApplyResources(this.xlblBackscatter, "xlblBackscatter");
      this.xlblBackscatter.AvsRegistrationName = null;
      this.xlblBackscatter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.xlblBackscatter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.xlblBackscatter.Name = "xlblBackscatter";
      // 
      // xlblIOR
      // 
      this.xlblIOR.AccessibleDescription = null;
      this.xlblIOR.AccessibleName = null;
      resources.ApplyResources(this.xlblIOR, "xlblIOR");
      this.xlblIOR.AvsRegistrationName = null;
      this.xlblIOR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.xlblIOR.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.xlblIOR.Name = "xlblIOR";
      // 
      // xlblSplitterRatStage3
      // 
      this.xlblSplitterRatStage3.AccessibleDescription = null;
      this.xlblSplitterRatStage3.AccessibleName = null;
      resources.ApplyResources(this.xlblSplitterRatStage3, "xlblSplitterRatStage3");
      this.xlblSplitterRatStage3.AvsRegistrationName = null;
      this.xlblSplitterRatStage3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.xlblSplitterRatStage3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.xlblSplitterRatStage3.Name = "xlblSplitterRatStage3";
      // 
      // xlblSplitterRatiostage2
      // 
      this.xlblSplitterRatiostage2.AccessibleDescription = null;
      this.xlblSplitterRatiostage2.AccessibleName = null;
      resources.ApplyResources(this.xlblSplitterRatiostage2, "xlblSplitterRatiostage2");
      this.xlblSplitterRatiostage2.AvsRegistrationName = null;
      this.xlblSplitterRatiostage2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.xlblSplitterRatiostage2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.xlblSplitterRatiostage2.Name = "xlblSplitterRatiostage2";
      // 
      // xlblSplitterRatiostage1
      // 
      this.xlblSplitterRatiostage1.AccessibleDescription = null;
      this.xlblSplitterRatiostage1.AccessibleName = null;
      resources.ApplyResources(this.xlblSplitterRatiostage1, "xlblSplitterRatiostage1");
      this.xlblSplitterRatiostage1.AvsRegistrationName = null;
      this.xlblSplitterRatiostage1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.xlblSplitterRatiostage1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.xlblSplitterRatiostage1.Name = "xlblSplitterRatiostage1";
      // 
      // xtxtBackscatter
      // 
      this.xtxtBackscatter.AccessibleDescription = null;
      this.xtxtBackscatter.AccessibleName = null;
      resources.ApplyResources(this.xtxtBackscatter, "xtxtBackscatter");
      this.xtxtBackscatter.AvsRegistrationName = null;
      this.xtxtBackscatter.BackgroundImage = null;
      this.xtxtBackscatter.ContextMenuStrip = this.cntMenu;
      this.xtxtBackscatter.IsNumberOnly = false;
      this.xtxtBackscatter.IsSetPositionManual = false;
      this.xtxtBackscatter.Name = "xtxtBackscatter";
      this.xtxtBackscatter.TextInputManager = null;
      this.xtxtBackscatter.XKeyboardPosition = 0;
      this.xtxtBackscatter.YKeyboardPosition = 0;
      // 
      // cntMenu
      // 
      this.cntMenu.AccessibleDescription = null;
      this.cntMenu.AccessibleName = null;
      resources.ApplyResources(this.cntMenu, "cntMenu");
      this.cntMenu.BackgroundImage = null;
      this.cntMenu.Font = null;
      this.cntMenu.Name = "cntMenu";
      // 
      // xtxtIOR
      // 
      this.xtxtIOR.AccessibleDescription = null;
      this.xtxtIOR.AccessibleName = null;
      resources.ApplyResources(this.xtxtIOR, "xtxtIOR");
      this.xtxtIOR.AvsRegistrationName = null;
      this.xtxtIOR.BackgroundImage = null;
      this.xtxtIOR.ContextMenuStrip = this.cntMenu;
      this.xtxtIOR.IsNumberOnly = false;
      this.xtxtIOR.IsSetPositionManual = false;
      this.xtxtIOR.Name = "xtxtIOR";
      this.xtxtIOR.TextInputManager = null;
      this.xtxtIOR.XKeyboardPosition = 0;
      this.xtxtIOR.YKeyboardPosition = 0;
      // 
      // xcmbSplitterRatio3
      // 
      this.xcmbSplitterRatio3.AccessibleDescription = null;
      this.xcmbSplitterRatio3.AccessibleName = null;
      resources.ApplyResources(this.xcmbSplitterRatio3, "xcmbSplitterRatio3");
      this.xcmbSplitterRatio3.AvsRegistrationName = null;
      this.xcmbSplitterRatio3.BackColor = System.Drawing.Color.White;
      this.xcmbSplitterRatio3.BackgroundImage = null;
      this.xcmbSplitterRatio3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.xcmbSplitterRatio3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.xcmbSplitterRatio3.FormattingEnabled = true;
      this.xcmbSplitterRatio3.Name = "xcmbSplitterRatio3";
      // 
      // xcmbSplitterRatio2
      // 
      this.xcmbSplitterRatio2.AccessibleDescription = null;
      this.xcmbSplitterRatio2.AccessibleName = null;
      resources.ApplyResources(this.xcmbSplitterRatio2, "xcmbSplitterRatio2");
      this.xcmbSplitterRatio2.AvsRegistrationName = null;
      this.xcmbSplitterRatio2.BackColor = System.Drawing.Color.White;
      this.xcmbSplitterRatio2.BackgroundImage = null;
      this.xcmbSplitterRatio2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.xcmbSplitterRatio2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.xcmbSplitterRatio2.FormattingEnabled = true;
      this.xcmbSplitterRatio2.Name = "xcmbSplitterRatio2";
      // 
      // xcmbSplitterRatio1
      // 
      this.xcmbSplitterRatio1.AccessibleDescription = null;
      this.xcmbSplitterRatio1.AccessibleName = null;
      resources.ApplyResources(this.xcmbSplitterRatio1, "xcmbSplitterRatio1");
      this.xcmbSplitterRatio1.AvsRegistrationName = null;
      this.xcmbSplitterRatio1.BackColor = System.Drawing.Color.White;
      this.xcmbSplitterRatio1.BackgroundImage = null;
      this.xcmbSplitterRatio1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.xcmbSplitterRatio1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.xcmbSplitterRatio1.FormattingEnabled = true;
      this.xcmbSplitterRatio1.Name = "xcmbSplitterRatio1";
      // 
      // MeasurementInfoSettingsLinkDefinitionView
      // 
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackgroundImage = null;
      this.Controls.Add(this.navigableZone);
      this.Font = null;
      this.Name = "MeasurementInfoSettingsLinkDefinitionView";
      this.navigableZone.ResumeLayout(false);
      this.navigableZone.PerformLayout();
      this.ResumeLayout(false);

    }

    private Ralsanex.Kernos.Windows.Controls.NavigableZone navigableZone;
    private Ralsanex.Olm.Cuif.Windows.Controls.Identifier customIdentifier;
    private Ralsanex.Kernos.Windows.Controls.XLabel xlblUnit;
    private Ralsanex.Kernos.Windows.Controls.XLabel xlblBackscatter;
    private Ralsanex.Kernos.Windows.Controls.XLabel xlblIOR;
    private Ralsanex.Kernos.Windows.Controls.XLabel xlblSplitterRatStage3;
    private Ralsanex.Kernos.Windows.Controls.XLabel xlblSplitterRatiostage2;
    private Ralsanex.Kernos.Windows.Controls.XLabel xlblSplitterRatiostage1;
    private Ralsanex.Olm.Cuif.Windows.Controls.KBXTextBox xtxtBackscatter;
    private Ralsanex.Olm.Cuif.Windows.Controls.KBXTextBox xtxtIOR;
    private Ralsanex.Kernos.Windows.Controls.XComboBox xcmbSplitterRatio3;
    private Ralsanex.Kernos.Windows.Controls.XComboBox xcmbSplitterRatio2;
    private Ralsanex.Kernos.Windows.Controls.XComboBox xcmbSplitterRatio1;
    private System.Windows.Forms.ContextMenuStrip cntMenu;
    private Ralsanex.Olm.Cuif.Windows.Controls.SplitterControl splitterControl;
    #endregion

  }
}
