using System.Drawing;

namespace Ralsanex.Protocol.Application.UI
{
    public sealed partial class CheckableIncrementalTextGenericInterfaceConfigurationAppControl
    {
        private IncrementalTextBox m_incrementalTextBox;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_checkBox;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.m_incrementalTextBox = new IncrementalTextBox();
            this.m_checkBox = new Ralsanex.Kernos.Windows.Controls.XCheckBox();

            // incrementalTextBox
            this.m_incrementalTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_incrementalTextBox.Location = new System.Drawing.Point(148, 0);
            this.m_incrementalTextBox.Name = "m_incrementalTextBox";
            this.m_incrementalTextBox.Size = new System.Drawing.Size(174, 24);
            this.m_incrementalTextBox.TabIndex = 1;
            this.m_incrementalTextBox.Font = new Font("Tahoma", 9f);

            // checkBox
            this.m_checkBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_checkBox.Location = new System.Drawing.Point(0, 0);
            this.m_checkBox.Name = "m_checkBox";
            this.m_checkBox.Size = new System.Drawing.Size(24, 24);
            this.m_checkBox.TabIndex = 1;
            this.m_checkBox.Font = new Font("Tahoma", 9f);

            this.Controls.Add(this.m_checkBox);
            this.Controls.Add(this.m_incrementalTextBox);

            this.Height = 22;
            this.Padding = new System.Windows.Forms.Padding(0, 1, 0, 2);
            this.ResumeLayout(false);
        }
    }
}
