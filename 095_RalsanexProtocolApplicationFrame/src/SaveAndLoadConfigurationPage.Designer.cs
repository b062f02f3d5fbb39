using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.Framework
{
    partial class SaveAndLoadConfigurationPage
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
            this.m_gbFactoryDefault = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_chkRestoreDefaultConfiguration = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_btnRestoreDefaultConfiguration = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_btnSave = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_btnLoad = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_lblFileName = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cbMediaSelector = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_lblMediaSelector = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lstFiles = new Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView();
            this.m_column = new Ralsanex.Selnerix.Windows.Controls.XColumnHeader();
            this.m_scrollerControl = new Ralsanex.Kernos.Windows.Controls.ScrollerControl();
            this.m_tbFileName = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_gbFactoryDefault.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbFactoryDefault
            // 
            this.m_gbFactoryDefault.AvsRegistrationName = "FactoryDefaultGroup";
            this.m_gbFactoryDefault.Controls.Add(this.m_chkRestoreDefaultConfiguration);
            this.m_gbFactoryDefault.Controls.Add(this.m_btnRestoreDefaultConfiguration);
            this.m_gbFactoryDefault.Location = new System.Drawing.Point(5, 270);
            this.m_gbFactoryDefault.Name = "m_gbFactoryDefault";
            this.m_gbFactoryDefault.Size = new System.Drawing.Size(602, 57);
            this.m_gbFactoryDefault.TabIndex = 48;
            this.m_gbFactoryDefault.TabStop = false;
            this.m_gbFactoryDefault.Text = "[Factory Default]";
            // 
            // m_chkRestoreDefaultConfiguration
            // 
            this.m_chkRestoreDefaultConfiguration.AvsRegistrationName = "RestoreDefaultAtStartUp";
            this.m_chkRestoreDefaultConfiguration.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_chkRestoreDefaultConfiguration.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_chkRestoreDefaultConfiguration.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_chkRestoreDefaultConfiguration.Location = new System.Drawing.Point(9, 24);
            this.m_chkRestoreDefaultConfiguration.Name = "m_chkRestoreDefaultConfiguration";
            this.m_chkRestoreDefaultConfiguration.PaintSelection = false;
            this.m_chkRestoreDefaultConfiguration.Size = new System.Drawing.Size(280, 23);
            this.m_chkRestoreDefaultConfiguration.TabIndex = 56;
            this.m_chkRestoreDefaultConfiguration.Text = "[Restore Default at Start-Up]";
            this.m_chkRestoreDefaultConfiguration.UseVisualStyleBackColor = false;
            // 
            // m_btnRestoreDefaultConfiguration
            // 
            this.m_btnRestoreDefaultConfiguration.AvsRegistrationName = "RestoreDefaultConfiguration";
            this.m_btnRestoreDefaultConfiguration.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnRestoreDefaultConfiguration.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnRestoreDefaultConfiguration.Location = new System.Drawing.Point(451, 16);
            this.m_btnRestoreDefaultConfiguration.Name = "m_btnRestoreDefaultConfiguration";
            this.m_btnRestoreDefaultConfiguration.RepeatKeyboardClick = false;
            this.m_btnRestoreDefaultConfiguration.RepeatMouseClick = false;
            this.m_btnRestoreDefaultConfiguration.Size = new System.Drawing.Size(143, 32);
            this.m_btnRestoreDefaultConfiguration.TabIndex = 48;
            this.m_btnRestoreDefaultConfiguration.Text = "[Restore Default]";
            this.m_btnRestoreDefaultConfiguration.UseVisualStyleBackColor = true;
            // 
            // m_btnSave
            // 
            this.m_btnSave.AvsRegistrationName = "Save";
            this.m_btnSave.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnSave.Location = new System.Drawing.Point(368, 35);
            this.m_btnSave.Name = "m_btnSave";
            this.m_btnSave.RepeatKeyboardClick = false;
            this.m_btnSave.RepeatMouseClick = false;
            this.m_btnSave.Size = new System.Drawing.Size(117, 32);
            this.m_btnSave.TabIndex = 54;
            this.m_btnSave.Text = "[Save Config]";
            this.m_btnSave.UseVisualStyleBackColor = true;
            // 
            // m_btnLoad
            // 
            this.m_btnLoad.AvsRegistrationName = "Load";
            this.m_btnLoad.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnLoad.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnLoad.Location = new System.Drawing.Point(489, 35);
            this.m_btnLoad.Name = "m_btnLoad";
            this.m_btnLoad.RepeatKeyboardClick = false;
            this.m_btnLoad.RepeatMouseClick = false;
            this.m_btnLoad.Size = new System.Drawing.Size(116, 32);
            this.m_btnLoad.TabIndex = 53;
            this.m_btnLoad.Text = "[Load Config]";
            this.m_btnLoad.UseVisualStyleBackColor = true;
            // 
            // m_lblFileName
            // 
            this.m_lblFileName.AutoSize = true;
            this.m_lblFileName.AvsRegistrationName = "FileNameLabel";
            this.m_lblFileName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblFileName.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblFileName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblFileName.Location = new System.Drawing.Point(287, 11);
            this.m_lblFileName.Name = "m_lblFileName";
            this.m_lblFileName.Size = new System.Drawing.Size(75, 16);
            this.m_lblFileName.TabIndex = 50;
            this.m_lblFileName.Text = "[File Name]";
            // 
            // m_cbMediaSelector
            // 
            this.m_cbMediaSelector.AvsRegistrationName = "MediaSelectorSelection";
            this.m_cbMediaSelector.BackColor = System.Drawing.Color.White;
            this.m_cbMediaSelector.DropDownHeight = 243;
            this.m_cbMediaSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbMediaSelector.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbMediaSelector.FormattingEnabled = true;
            this.m_cbMediaSelector.Location = new System.Drawing.Point(63, 8);
            this.m_cbMediaSelector.Name = "m_cbMediaSelector";
            this.m_cbMediaSelector.Size = new System.Drawing.Size(188, 23);
            this.m_cbMediaSelector.TabIndex = 51;
            // 
            // m_lblMediaSelector
            // 
            this.m_lblMediaSelector.AutoSize = true;
            this.m_lblMediaSelector.AvsRegistrationName = "MediaSelectorLabel";
            this.m_lblMediaSelector.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblMediaSelector.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblMediaSelector.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblMediaSelector.Location = new System.Drawing.Point(5, 11);
            this.m_lblMediaSelector.Name = "m_lblMediaSelector";
            this.m_lblMediaSelector.Size = new System.Drawing.Size(52, 16);
            this.m_lblMediaSelector.TabIndex = 49;
            this.m_lblMediaSelector.Text = "[Media]";
            // 
            // m_lstFiles
            // 
            this.m_lstFiles.AlignmentHeader = System.Drawing.StringAlignment.Near;
            this.m_lstFiles.AlignmentItems = System.Drawing.StringAlignment.Near;
            this.m_lstFiles.AllowKeypadNavigation = true;
            this.m_lstFiles.AutoAlternateRowsBackColor = true;
            this.m_lstFiles.AutoScroll = true;
            this.m_lstFiles.ColumnHeadersHeight = 30;
            this.m_lstFiles.CursorNavigation = true;
            this.m_lstFiles.DrawEditionArrow = true;
            this.m_lstFiles.ItemHeight = 32;
            this.m_lstFiles.Location = new System.Drawing.Point(5, 73);
            this.m_lstFiles.MultiSelectable = false;
            this.m_lstFiles.Name = "m_lstFiles";
            this.m_lstFiles.ScrollerControl = this.m_scrollerControl;
            this.m_lstFiles.Selectable = true;
            this.m_lstFiles.SelectItemOnMouseMove = false;
            this.m_lstFiles.ShowColumnHeaders = false;
            this.m_lstFiles.Size = new System.Drawing.Size(556, 192);
            this.m_lstFiles.TabIndex = 71;
            this.m_lstFiles.TimedUpdates = false;
            this.m_lstFiles.UpdatesInterval = 1000;
            this.m_column.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_column.Width = 556;
            this.m_lstFiles.Columns.Add(this.m_column);
            // 
            // m_scrollerControl
            // 
            this.m_scrollerControl.AvsRegistrationName = null;
            this.m_scrollerControl.LineScrolling = true;
            this.m_scrollerControl.Location = new System.Drawing.Point(558, 73);
            this.m_scrollerControl.MaxPosition = 0;
            this.m_scrollerControl.Name = "m_scrollerControl";
            this.m_scrollerControl.Size = new System.Drawing.Size(50, 192);
            this.m_scrollerControl.TabIndex = 72;
            this.m_scrollerControl.TabStop = false;
            // 
            // m_tbFileName
            // 
            this.m_tbFileName.AvsRegistrationName = "FileNameTextbox";
            this.m_tbFileName.Location = new System.Drawing.Point(368, 8);
            this.m_tbFileName.Name = "m_tbFileName";
            this.m_tbFileName.Size = new System.Drawing.Size(237, 22);
            this.m_tbFileName.TabIndex = 56;
            this.m_tbFileName.TextInputManager = null;
            // 
            // SaveAndLoadConfigurationPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_scrollerControl);
            this.Controls.Add(this.m_tbFileName);
            this.Controls.Add(this.m_lstFiles);
            this.Controls.Add(this.m_btnSave);
            this.Controls.Add(this.m_btnLoad);
            this.Controls.Add(this.m_cbMediaSelector);
            this.Controls.Add(this.m_lblMediaSelector);
            this.Controls.Add(this.m_lblFileName);
            this.Controls.Add(this.m_gbFactoryDefault);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SaveAndLoadConfigurationPage";
            this.Size = new System.Drawing.Size(616, 360);
            this.m_gbFactoryDefault.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private XGroupBox m_gbFactoryDefault;
        private XButton m_btnRestoreDefaultConfiguration;
        private XButton m_btnSave;
        private XButton m_btnLoad;
        private XLabel m_lblFileName;
        private XTouchComboBox m_cbMediaSelector;
        private XLabel m_lblMediaSelector;
        private XSortableDetailedListView m_lstFiles;
        private XColumnHeader m_column;
        private ScrollerControl m_scrollerControl;
        private XCheckBox m_chkRestoreDefaultConfiguration;
        private XTextBox m_tbFileName;
    }
}
