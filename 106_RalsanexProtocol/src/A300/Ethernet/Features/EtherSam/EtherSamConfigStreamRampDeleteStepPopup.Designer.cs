namespace Ralsanex.Protocol.A300.Ethernet.Features.EtherSam
{
    partial class EtherSamConfigStreamRampDeleteStepPopup
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView m_dataGridResult;
        private Ralsanex.Kernos.Windows.Controls.ScrollerControl scroller;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton m_btnDelete;

        #region Component Designer generated code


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
            this.m_btnDelete = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton();
            this.m_dataGridResult = new Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView();
            this.scroller = new Ralsanex.Kernos.Windows.Controls.ScrollerControl();
            this.SuspendLayout();
            // 
            // m_btnDelete
            // 
            this.m_btnDelete.AvsRegistrationName = null;
            this.m_btnDelete.ControlIDString = "a200CompUIButton1";
            this.m_btnDelete.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_btnDelete.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnDelete.Label = null;
            this.m_btnDelete.Location = new System.Drawing.Point(148, 232);
            this.m_btnDelete.Name = "m_btnDelete";
            this.m_btnDelete.RepeatKeyboardClick = false;
            this.m_btnDelete.RepeatMouseClick = false;
            this.m_btnDelete.Size = new System.Drawing.Size(95, 32);
            this.m_btnDelete.TabIndex = 3;
            this.m_btnDelete.Text = "Delete";
            this.m_btnDelete.UseVisualStyleBackColor = true;
            this.m_btnDelete.Click += new System.EventHandler(this.m_btnDelete_Click);
            // 
            // m_dataGridResult
            // 
            this.m_dataGridResult.AlignmentHeader = System.Drawing.StringAlignment.Center;
            this.m_dataGridResult.AlignmentItems = System.Drawing.StringAlignment.Center;
            this.m_dataGridResult.AutoAlternateRowsBackColor = false;
            this.m_dataGridResult.ColumnHeadersHeight = 38;
            this.m_dataGridResult.DrawEditionArrow = true;
            this.m_dataGridResult.ItemHeight = 25;
            this.m_dataGridResult.Location = new System.Drawing.Point(7, 21);
            this.m_dataGridResult.MultiSelectable = false;
            this.m_dataGridResult.Name = "m_dataGridResult";
            this.m_dataGridResult.ScrollerControl = this.scroller;
            this.m_dataGridResult.Selectable = true;
            this.m_dataGridResult.SelectItemOnMouseMove = false;
            this.m_dataGridResult.ShowColumnHeaders = true;
            this.m_dataGridResult.ShowGridLines = false;
            this.m_dataGridResult.Size = new System.Drawing.Size(353, 194);
            this.m_dataGridResult.TabIndex = 2;
            this.m_dataGridResult.TimedUpdates = false;
            this.m_dataGridResult.UpdatesInterval = 1000;
            // 
            // scroller
            // 
            this.scroller.AvsRegistrationName = null;
            this.scroller.LineScrolling = true;
            this.scroller.Location = new System.Drawing.Point(357, 21);
            this.scroller.MaxPosition = 0;
            this.scroller.Name = "scroller";
            this.scroller.Size = new System.Drawing.Size(50, 194);
            this.scroller.TabIndex = 1;
            this.scroller.TabStop = false;
            // 
            // EtherSamConfigStreamRampDeleteStepPopup
            // 
            this.Controls.Add(this.m_btnDelete);
            this.Controls.Add(this.m_dataGridResult);
            this.Controls.Add(this.scroller);
            this.Name = "EtherSamConfigStreamRampDeleteStepPopup";
            this.Size = new System.Drawing.Size(412, 306);
            this.ResumeLayout(false);

        }

        #endregion

		#endregion
    }
}
