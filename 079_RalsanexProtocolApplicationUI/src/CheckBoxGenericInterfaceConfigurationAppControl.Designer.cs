#pragma warning disable 1591

namespace Ralsanex.Protocol.Application.UI
{
    partial class CheckBoxGenericInterfaceConfigurationAppControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.m_checkBox = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_label = new Ralsanex.Kernos.Windows.Controls.XLabel();

            this.SuspendLayout();

            // 
            // m_checkBox
            // 
            this.m_checkBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_checkBox.Location = new System.Drawing.Point(120, 0);
            this.m_checkBox.Name = "m_checkBox";
            this.m_checkBox.Size = new System.Drawing.Size(24, 24);
            this.m_checkBox.TabIndex = 1;
            this.m_checkBox.Font = new global::System.Drawing.Font("Tahoma", 9.0f);
            // 
            // m_label
            // 
            this.m_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_label.Location = new System.Drawing.Point(130, 0);
            this.m_label.Name = "m_label";
            this.m_label.Size = new System.Drawing.Size(100, 21);
            this.m_label.TabIndex = 1;
            this.m_label.TabStop = false;
            this.m_label.Font = new global::System.Drawing.Font("Tahoma", 9.0f);
            this.m_label.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // CheckBoxGenericInterfaceConfigurationAppControl
            // 
            this.Controls.Add(this.m_checkBox);
            this.Controls.Add(this.m_label);
            this.Height = 22;
            this.Padding = new global::System.Windows.Forms.Padding(0,1,0,2);
            this.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_checkBox;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_label;
    }
}
#pragma warning restore 1591
