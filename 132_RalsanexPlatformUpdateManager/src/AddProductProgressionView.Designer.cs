namespace Ralsanex.Platform.UpdateManager
{
  partial class AddProductProgressionView
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Resource manager of the view.
    /// </summary>
    private System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddProductProgressionView));

    #region Component Designer generated code

    /// <summary>
    /// Component Designer generated code.
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
        this.m_dataGridAddProgression = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewEx();
        this.m_productName = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewTextBoxColumnEx();
        this.m_productVersion = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewTextBoxColumnEx();
        this.StatusText = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewTextBoxColumnEx();
        this.Status = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewImageColumnEx();
        this.m_lblViewHeader = new Ralsanex.Kernos.Windows.Controls.XLabel();
        this.m_labelInstallation = new System.Windows.Forms.Label();
        this.m_timer = new System.Windows.Forms.Timer(this.components);
        ((System.ComponentModel.ISupportInitialize)(this.m_dataGridAddProgression)).BeginInit();
        this.SuspendLayout();
        // 
        // m_dataGridAddProgression
        // 
        this.m_dataGridAddProgression.AllowUserToAddRows = false;
        this.m_dataGridAddProgression.AllowUserToDeleteRows = false;
        this.m_dataGridAddProgression.AllowUserToResizeColumns = false;
        this.m_dataGridAddProgression.AllowUserToResizeRows = false;
        this.m_dataGridAddProgression.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.m_dataGridAddProgression.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
        this.m_dataGridAddProgression.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
        dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(191)))), ((int)(((byte)(191)))));
        dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.m_dataGridAddProgression.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
        this.m_dataGridAddProgression.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.m_dataGridAddProgression.Columns.AddRange(new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewColumnEx[] {
            this.m_productName,
            this.m_productVersion,
            this.StatusText,
            this.Status});
        dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(2);
        dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.m_dataGridAddProgression.DefaultCellStyle = dataGridViewCellStyle2;
        this.m_dataGridAddProgression.ImeMode = System.Windows.Forms.ImeMode.Off;
        this.m_dataGridAddProgression.Location = new System.Drawing.Point(7, 35);
        this.m_dataGridAddProgression.Name = "m_dataGridAddProgression";
        this.m_dataGridAddProgression.RowHeadersVisible = false;
        this.m_dataGridAddProgression.RowHeadersWidth = 4;
        this.m_dataGridAddProgression.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.White;
        this.m_dataGridAddProgression.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
        this.m_dataGridAddProgression.RowTemplate.ReadOnly = true;
        this.m_dataGridAddProgression.Size = new System.Drawing.Size(485, 244);
        this.m_dataGridAddProgression.TabIndex = 12;
        this.m_dataGridAddProgression.ControlID = new Ralsanex.Kernos.UI.Automation.AvsControlID("AddProductWizard.AddProductProgressionView.DataGridView");
        // 
        // m_productName
        // 
        dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        this.m_productName.DefaultCellStyle = dataGridViewCellStyle3;
        this.m_productName.FillWeight = 127.1574F;
        this.m_productName.HeaderText = global::Ralsanex.Platform.UpdateManager.Properties.Resources.General_ProductName;
        this.m_productName.Name = "m_productName";
        this.m_productName.Width = 200;
        // 
        // m_productVersion
        // 
        dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        this.m_productVersion.DefaultCellStyle = dataGridViewCellStyle4;
        this.m_productVersion.FillWeight = 127.1574F;
        this.m_productVersion.HeaderText = global::Ralsanex.Platform.UpdateManager.Properties.Resources.General_Version;
        this.m_productVersion.Name = "m_productVersion";
        this.m_productVersion.Width = 72;
        // 
        // StatusText
        // 
        this.StatusText.Name = "StatusText";
        this.StatusText.ReadOnly = true;
        this.StatusText.Width = 134;
        // 
        // Status
        // 
        dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        dataGridViewCellStyle5.NullValue = null;
        this.Status.DefaultCellStyle = dataGridViewCellStyle5;
        this.Status.HeaderText = global::Ralsanex.Platform.UpdateManager.Properties.Resources.ProgressionView_Status;
        this.Status.Name = "Status";
        this.Status.ReadOnly = true;
        this.Status.Width = 48;
        this.Status.Resizable = System.Windows.Forms.DataGridViewTriState.True;
        this.Status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
        this.Status.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        // 
        // m_lblViewHeader
        // 
        this.m_lblViewHeader.AutoSize = true;
        this.m_lblViewHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
        this.m_lblViewHeader.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.m_lblViewHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
        this.m_lblViewHeader.Location = new System.Drawing.Point(6, 8);
        this.m_lblViewHeader.Name = "m_lblViewHeader";
        this.m_lblViewHeader.Size = new System.Drawing.Size(74, 13);
        this.m_lblViewHeader.TabIndex = 11;
        this.m_lblViewHeader.Text = global::Ralsanex.Platform.UpdateManager.Properties.Resources.ProgressionView_Progression;
        // 
        // m_labelInstallation
        // 
        this.m_labelInstallation.AutoSize = true;
        this.m_labelInstallation.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.m_labelInstallation.Location = new System.Drawing.Point(149, 211);
        this.m_labelInstallation.Name = "m_labelInstallation";
        this.m_labelInstallation.Size = new System.Drawing.Size(139, 19);
        this.m_labelInstallation.TabIndex = 1;
        this.m_labelInstallation.Text = global::Ralsanex.Platform.UpdateManager.Properties.Resources.ProgressionView_ReadytoInstall;
        // 
        // m_timer
        // 
        this.m_timer.Enabled = true;
        this.m_timer.Interval = 2500;
        this.m_timer.Tick += new System.EventHandler(this.m_timer_Tick);
        // 
        // AddProductProgressionView
        // 
        this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
        this.Controls.Add(this.m_lblViewHeader);
        this.Controls.Add(this.m_dataGridAddProgression);
        this.Controls.Add(this.m_labelInstallation);
        this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Name = "AddProductProgressionView";
        this.Size = new System.Drawing.Size(500, 287);
        ((System.ComponentModel.ISupportInitialize)(this.m_dataGridAddProgression)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewEx m_dataGridAddProgression;
    private Kernos.Windows.Controls.XLabel m_lblViewHeader;
    private System.Windows.Forms.Label m_labelInstallation;
    private System.Windows.Forms.Timer m_timer;
    private UI.Controls.DataGridViewTextBoxColumnEx m_productName;
    private UI.Controls.DataGridViewTextBoxColumnEx m_productVersion;
    private UI.Controls.DataGridViewTextBoxColumnEx StatusText;
    private UI.Controls.DataGridViewImageColumnEx Status;

  }
}
