namespace Ralsanex.Otdr.MiniSeda
{
  partial class MainFormResults
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFormResults));
      this.groupBoxCable = new Ralsanex.Kernos.Windows.Forms.GroupBox();
      this.buttonRedo = new Ralsanex.Kernos.Windows.Forms.Button();
      this.buttonEdit = new Ralsanex.Kernos.Windows.Forms.Button();
      this.buttonDetails = new Ralsanex.Kernos.Windows.Forms.Button();
      this.listViewFiberId = new System.Windows.Forms.ListView();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
      this.groupBoxFiber = new Ralsanex.Kernos.Windows.Forms.GroupBox();
      this.lblNumberOfScans = new System.Windows.Forms.Label();
      this.labelFiberType = new System.Windows.Forms.Label();
      this.panelFiberType = new Ralsanex.Kernos.Windows.Forms.Panel();
      this.panelCoefficient1550 = new Ralsanex.Kernos.Windows.Forms.Panel();
      this.panelNumberOfScans = new Ralsanex.Kernos.Windows.Forms.Panel();
      this.panelCoefficient = new Ralsanex.Kernos.Windows.Forms.Panel();
      this.labelCoefficient = new System.Windows.Forms.Label();
      this.panel2ndOrderPmd = new Ralsanex.Kernos.Windows.Forms.Panel();
      this.panelPmd = new Ralsanex.Kernos.Windows.Forms.Panel();
      this.label2ndOrderPmd = new System.Windows.Forms.Label();
      this.labelPmd = new System.Windows.Forms.Label();
      this.panelFiberUsage = new Ralsanex.Kernos.Windows.Forms.Panel();
      this.labelFiberUsage = new System.Windows.Forms.Label();
      this.separatorPmd = new Ralsanex.Kernos.Windows.Forms.Separator();
      this.panelMaxDispersionCd = new Ralsanex.Kernos.Windows.Forms.Panel();
      this.labelMaxDispersionCd = new System.Windows.Forms.Label();
      this.panelSlope1550 = new Ralsanex.Kernos.Windows.Forms.Panel();
      this.panelDispersion1550 = new Ralsanex.Kernos.Windows.Forms.Panel();
      this.labelDispersion1550 = new System.Windows.Forms.Label();
      this.separatorChromaticDispersion = new Ralsanex.Kernos.Windows.Forms.Separator();
      this.panelWavelengthRange = new Ralsanex.Kernos.Windows.Forms.Panel();
      this.labelWavelengthRange = new System.Windows.Forms.Label();
      this.panelThreshold = new Ralsanex.Kernos.Windows.Forms.Panel();
      this.labelThreshold = new System.Windows.Forms.Label();
      this.panelLength = new Ralsanex.Kernos.Windows.Forms.Panel();
      this.labelLength = new System.Windows.Forms.Label();
      this.separatorGeneral = new Ralsanex.Kernos.Windows.Forms.Separator();
      this.labelCoefficient1550 = new System.Windows.Forms.Label();
      this.labelSlope1550 = new System.Windows.Forms.Label();
      this.imageList1 = new System.Windows.Forms.ImageList();
      this.groupBoxCable.SuspendLayout();
      this.groupBoxFiber.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBoxCable
      // 
      resources.ApplyResources(this.groupBoxCable, "groupBoxCable");
      this.groupBoxCable.Controls.Add(this.buttonRedo);
      this.groupBoxCable.Controls.Add(this.buttonEdit);
      this.groupBoxCable.Controls.Add(this.buttonDetails);
      this.groupBoxCable.Controls.Add(this.listViewFiberId);
      this.groupBoxCable.Name = "groupBoxCable";
      // 
      // buttonRedo
      // 
      resources.ApplyResources(this.buttonRedo, "buttonRedo");
      this.buttonRedo.Name = "buttonRedo";
      this.buttonRedo.Click += new System.EventHandler(this.buttonRedo_Click);
      // 
      // buttonEdit
      // 
      resources.ApplyResources(this.buttonEdit, "buttonEdit");
      this.buttonEdit.Name = "buttonEdit";
      this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
      // 
      // buttonDetails
      // 
      resources.ApplyResources(this.buttonDetails, "buttonDetails");
      this.buttonDetails.Name = "buttonDetails";
      this.buttonDetails.Click += new System.EventHandler(this.buttonDetails_Click);
      // 
      // listViewFiberId
      // 
      resources.ApplyResources(this.listViewFiberId, "listViewFiberId");
      this.listViewFiberId.Columns.Add(this.columnHeader1);
      this.listViewFiberId.Columns.Add(this.columnHeader2);
      this.listViewFiberId.Columns.Add(this.columnHeader3);
      this.listViewFiberId.Columns.Add(this.columnHeader4);
      this.listViewFiberId.FullRowSelect = true;
      this.listViewFiberId.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.listViewFiberId.Name = "listViewFiberId";
      this.listViewFiberId.View = System.Windows.Forms.View.Details;
      this.listViewFiberId.SelectedIndexChanged += new System.EventHandler(this.listViewFiberId_SelectedIndexChanged);
      // 
      // columnHeader1
      // 
      resources.ApplyResources(this.columnHeader1, "columnHeader1");
      // 
      // columnHeader2
      // 
      resources.ApplyResources(this.columnHeader2, "columnHeader2");
      // 
      // columnHeader3
      // 
      resources.ApplyResources(this.columnHeader3, "columnHeader3");
      // 
      // columnHeader4
      // 
      resources.ApplyResources(this.columnHeader4, "columnHeader4");
      // 
      // groupBoxFiber
      // 
      resources.ApplyResources(this.groupBoxFiber, "groupBoxFiber");
      this.groupBoxFiber.Controls.Add(this.lblNumberOfScans);
      this.groupBoxFiber.Controls.Add(this.labelFiberType);
      this.groupBoxFiber.Controls.Add(this.panelFiberType);
      this.groupBoxFiber.Controls.Add(this.panelCoefficient1550);
      this.groupBoxFiber.Controls.Add(this.panelNumberOfScans);
      this.groupBoxFiber.Controls.Add(this.panelCoefficient);
      this.groupBoxFiber.Controls.Add(this.labelCoefficient);
      this.groupBoxFiber.Controls.Add(this.panel2ndOrderPmd);
      this.groupBoxFiber.Controls.Add(this.panelPmd);
      this.groupBoxFiber.Controls.Add(this.label2ndOrderPmd);
      this.groupBoxFiber.Controls.Add(this.labelPmd);
      this.groupBoxFiber.Controls.Add(this.panelFiberUsage);
      this.groupBoxFiber.Controls.Add(this.labelFiberUsage);
      this.groupBoxFiber.Controls.Add(this.separatorPmd);
      this.groupBoxFiber.Controls.Add(this.panelMaxDispersionCd);
      this.groupBoxFiber.Controls.Add(this.labelMaxDispersionCd);
      this.groupBoxFiber.Controls.Add(this.panelSlope1550);
      this.groupBoxFiber.Controls.Add(this.panelDispersion1550);
      this.groupBoxFiber.Controls.Add(this.labelDispersion1550);
      this.groupBoxFiber.Controls.Add(this.separatorChromaticDispersion);
      this.groupBoxFiber.Controls.Add(this.panelWavelengthRange);
      this.groupBoxFiber.Controls.Add(this.labelWavelengthRange);
      this.groupBoxFiber.Controls.Add(this.panelThreshold);
      this.groupBoxFiber.Controls.Add(this.labelThreshold);
      this.groupBoxFiber.Controls.Add(this.panelLength);
      this.groupBoxFiber.Controls.Add(this.labelLength);
      this.groupBoxFiber.Controls.Add(this.separatorGeneral);
      this.groupBoxFiber.Controls.Add(this.labelCoefficient1550);
      this.groupBoxFiber.Controls.Add(this.labelSlope1550);
      this.groupBoxFiber.Name = "groupBoxFiber";
      // 
      // lblNumberOfScans
      // 
      resources.ApplyResources(this.lblNumberOfScans, "lblNumberOfScans");
      this.lblNumberOfScans.Name = "lblNumberOfScans";
      // 
      // labelFiberType
      // 
      resources.ApplyResources(this.labelFiberType, "labelFiberType");
      this.labelFiberType.Name = "labelFiberType";
      // 
      // panelFiberType
      // 
      resources.ApplyResources(this.panelFiberType, "panelFiberType");
      this.panelFiberType.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.panelFiberType.Name = "panelFiberType";
      this.panelFiberType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // panelCoefficient1550
      // 
      resources.ApplyResources(this.panelCoefficient1550, "panelCoefficient1550");
      this.panelCoefficient1550.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.panelCoefficient1550.Name = "panelCoefficient1550";
      this.panelCoefficient1550.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // panelNumberOfScans
      // 
      resources.ApplyResources(this.panelNumberOfScans, "panelNumberOfScans");
      this.panelNumberOfScans.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.panelNumberOfScans.Name = "panelNumberOfScans";
      this.panelNumberOfScans.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // panelCoefficient
      // 
      resources.ApplyResources(this.panelCoefficient, "panelCoefficient");
      this.panelCoefficient.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.panelCoefficient.Name = "panelCoefficient";
      this.panelCoefficient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // labelCoefficient
      // 
      resources.ApplyResources(this.labelCoefficient, "labelCoefficient");
      this.labelCoefficient.Name = "labelCoefficient";
      // 
      // panel2ndOrderPmd
      // 
      resources.ApplyResources(this.panel2ndOrderPmd, "panel2ndOrderPmd");
      this.panel2ndOrderPmd.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.panel2ndOrderPmd.Name = "panel2ndOrderPmd";
      this.panel2ndOrderPmd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // panelPmd
      // 
      resources.ApplyResources(this.panelPmd, "panelPmd");
      this.panelPmd.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.panelPmd.Name = "panelPmd";
      this.panelPmd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label2ndOrderPmd
      // 
      resources.ApplyResources(this.label2ndOrderPmd, "label2ndOrderPmd");
      this.label2ndOrderPmd.Name = "label2ndOrderPmd";
      // 
      // labelPmd
      // 
      resources.ApplyResources(this.labelPmd, "labelPmd");
      this.labelPmd.Name = "labelPmd";
      // 
      // panelFiberUsage
      // 
      resources.ApplyResources(this.panelFiberUsage, "panelFiberUsage");
      this.panelFiberUsage.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.panelFiberUsage.Name = "panelFiberUsage";
      this.panelFiberUsage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // labelFiberUsage
      // 
      resources.ApplyResources(this.labelFiberUsage, "labelFiberUsage");
      this.labelFiberUsage.Name = "labelFiberUsage";
      // 
      // separatorPmd
      // 
      resources.ApplyResources(this.separatorPmd, "separatorPmd");
      this.separatorPmd.Name = "separatorPmd";
      // 
      // panelMaxDispersionCd
      // 
      resources.ApplyResources(this.panelMaxDispersionCd, "panelMaxDispersionCd");
      this.panelMaxDispersionCd.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.panelMaxDispersionCd.Name = "panelMaxDispersionCd";
      this.panelMaxDispersionCd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // labelMaxDispersionCd
      // 
      resources.ApplyResources(this.labelMaxDispersionCd, "labelMaxDispersionCd");
      this.labelMaxDispersionCd.Name = "labelMaxDispersionCd";
      // 
      // panelSlope1550
      // 
      resources.ApplyResources(this.panelSlope1550, "panelSlope1550");
      this.panelSlope1550.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.panelSlope1550.Name = "panelSlope1550";
      this.panelSlope1550.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // panelDispersion1550
      // 
      resources.ApplyResources(this.panelDispersion1550, "panelDispersion1550");
      this.panelDispersion1550.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.panelDispersion1550.Name = "panelDispersion1550";
      this.panelDispersion1550.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // labelDispersion1550
      // 
      resources.ApplyResources(this.labelDispersion1550, "labelDispersion1550");
      this.labelDispersion1550.Name = "labelDispersion1550";
      // 
      // separatorChromaticDispersion
      // 
      resources.ApplyResources(this.separatorChromaticDispersion, "separatorChromaticDispersion");
      this.separatorChromaticDispersion.Name = "separatorChromaticDispersion";
      // 
      // panelWavelengthRange
      // 
      resources.ApplyResources(this.panelWavelengthRange, "panelWavelengthRange");
      this.panelWavelengthRange.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.panelWavelengthRange.Name = "panelWavelengthRange";
      this.panelWavelengthRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // labelWavelengthRange
      // 
      resources.ApplyResources(this.labelWavelengthRange, "labelWavelengthRange");
      this.labelWavelengthRange.Name = "labelWavelengthRange";
      // 
      // panelThreshold
      // 
      resources.ApplyResources(this.panelThreshold, "panelThreshold");
      this.panelThreshold.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.panelThreshold.Name = "panelThreshold";
      this.panelThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // labelThreshold
      // 
      resources.ApplyResources(this.labelThreshold, "labelThreshold");
      this.labelThreshold.Name = "labelThreshold";
      // 
      // panelLength
      // 
      resources.ApplyResources(this.panelLength, "panelLength");
      this.panelLength.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.panelLength.Name = "panelLength";
      this.panelLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // labelLength
      // 
      resources.ApplyResources(this.labelLength, "labelLength");
      this.labelLength.Name = "labelLength";
      // 
      // separatorGeneral
      // 
      resources.ApplyResources(this.separatorGeneral, "separatorGeneral");
      this.separatorGeneral.Name = "separatorGeneral";
      // 
      // labelCoefficient1550
      // 
      resources.ApplyResources(this.labelCoefficient1550, "labelCoefficient1550");
      this.labelCoefficient1550.Name = "labelCoefficient1550";
      // 
      // labelSlope1550
      // 
      resources.ApplyResources(this.labelSlope1550, "labelSlope1550");
      this.labelSlope1550.Name = "labelSlope1550";
      // 
      // imageList1
      // 
      this.imageList1.Images.Clear();
      this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
      this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
      this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
      this.imageList1.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource3"))));
      this.imageList1.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource4"))));
      this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource5"))));
      // 
      // MainFormResults
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.groupBoxFiber);
      this.Controls.Add(this.groupBoxCable);
      this.Name = "MainFormResults";
      this.groupBoxCable.ResumeLayout(false);
      this.groupBoxFiber.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    private Ralsanex.Kernos.Windows.Forms.GroupBox groupBoxCable;
    private Ralsanex.Kernos.Windows.Forms.GroupBox groupBoxFiber;
    private System.Windows.Forms.ListView listViewFiberId;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.ImageList imageList1;
    private Ralsanex.Kernos.Windows.Forms.Button buttonRedo;
    private Ralsanex.Kernos.Windows.Forms.Button buttonEdit;
    private Ralsanex.Kernos.Windows.Forms.Button buttonDetails;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private System.Windows.Forms.ColumnHeader columnHeader3;
    private System.Windows.Forms.ColumnHeader columnHeader4;
    private Ralsanex.Kernos.Windows.Forms.Panel panelMaxDispersionCd;
    private Ralsanex.Kernos.Windows.Forms.Panel panelCoefficient1550;
    private System.Windows.Forms.Label labelMaxDispersionCd;
    private System.Windows.Forms.Label labelCoefficient1550;
    private Ralsanex.Kernos.Windows.Forms.Panel panelSlope1550;
    private System.Windows.Forms.Label labelSlope1550;
    private Ralsanex.Kernos.Windows.Forms.Panel panelDispersion1550;
    private System.Windows.Forms.Label labelDispersion1550;
    private Ralsanex.Kernos.Windows.Forms.Separator separatorChromaticDispersion;
    private Ralsanex.Kernos.Windows.Forms.Panel panelWavelengthRange;
    private System.Windows.Forms.Label labelWavelengthRange;
    private Ralsanex.Kernos.Windows.Forms.Panel panelFiberType;
    private System.Windows.Forms.Label labelFiberType;
    private Ralsanex.Kernos.Windows.Forms.Panel panelThreshold;
    private System.Windows.Forms.Label labelThreshold;
    private Ralsanex.Kernos.Windows.Forms.Panel panelLength;
    private System.Windows.Forms.Label labelLength;
    private Ralsanex.Kernos.Windows.Forms.Separator separatorGeneral;
    private Ralsanex.Kernos.Windows.Forms.Panel panelCoefficient;
    private System.Windows.Forms.Label labelCoefficient;
    private Ralsanex.Kernos.Windows.Forms.Panel panel2ndOrderPmd;
    private Ralsanex.Kernos.Windows.Forms.Panel panelPmd;
    private System.Windows.Forms.Label label2ndOrderPmd;
    private System.Windows.Forms.Label labelPmd;
    private Ralsanex.Kernos.Windows.Forms.Panel panelFiberUsage;
    private System.Windows.Forms.Label labelFiberUsage;
    private Ralsanex.Kernos.Windows.Forms.Separator separatorPmd;
    private Ralsanex.Kernos.Windows.Forms.Panel panelNumberOfScans;
    private System.Windows.Forms.Label lblNumberOfScans;
  }
}
