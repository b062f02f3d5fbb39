namespace Ralsanex.Protocol.Application.UI
{
    partial class IncrementalTextBox
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.m_decrementButton = new Ralsanex.Selnerix.Windows.Controls.XComboButton();
            this.m_incrementButton = new Ralsanex.Selnerix.Windows.Controls.XComboButton();
            this.m_textBox = new GreyDisabledBorderXTextBox();
            this.SuspendLayout();
            //
            // m_decrementButton
            //
            this.m_decrementButton.AvsRegistrationName = "CbDecrement";
            this.m_decrementButton.DropDownElementsColumnCount = 3;
            this.m_decrementButton.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_decrementButton.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_decrementButton.Location = new System.Drawing.Point(2, 2);
            this.m_decrementButton.MaximumSize = new System.Drawing.Size(23, 22);
            this.m_decrementButton.MinimumSize = new System.Drawing.Size(23, 22);
            this.m_decrementButton.Name = "m_decrementButton";
            this.m_decrementButton.RepeatKeyboardClick = true;
            this.m_decrementButton.RepeatMouseClick = true;
            this.m_decrementButton.Size = new System.Drawing.Size(23, 22);
            this.m_decrementButton.TabIndex = 3;
            this.m_decrementButton.Text = "-";
            this.m_decrementButton.Click += new System.EventHandler(this.OnDecrementButtonClick);
            //
            // m_incrementButton
            //
            this.m_incrementButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.m_incrementButton.AvsRegistrationName = "CbIncrement";
            this.m_incrementButton.DropDownElementsColumnCount = 3;
            this.m_incrementButton.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_incrementButton.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_incrementButton.Location = new System.Drawing.Point(284, 2);
            this.m_incrementButton.MaximumSize = new System.Drawing.Size(23, 22);
            this.m_incrementButton.MinimumSize = new System.Drawing.Size(23, 22);
            this.m_incrementButton.Name = "m_incrementButton";
            this.m_incrementButton.RepeatKeyboardClick = true;
            this.m_incrementButton.RepeatMouseClick = true;
            this.m_incrementButton.Size = new System.Drawing.Size(23, 22);
            this.m_incrementButton.TabIndex = 1;
            this.m_incrementButton.Text = "+";
            this.m_incrementButton.Click += new System.EventHandler(this.OnIncrementButtonClick);
            //
            // m_textBox
            //
            this.m_textBox.AcceptsReturn = true;
            this.m_textBox.Anchor = System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left|System.Windows.Forms.AnchorStyles.Right;
            this.m_textBox.AvsRegistrationName = "TbValue";
            this.m_textBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_textBox.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_textBox.Location = new System.Drawing.Point(27, 2);
            this.m_textBox.MaximumSize = new System.Drawing.Size(2286, 2286);
            this.m_textBox.Name = "m_textBox";
            this.m_textBox.Size = new System.Drawing.Size(255, 22);
            this.m_textBox.TabIndex = 2;
            this.m_textBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_textBox.TextChanged += new System.EventHandler(this.m_tbValue_TextChanged);
            this.m_textBox.TextInputManager = null;
            this.m_textBox.EnabledChanged += new System.EventHandler(this.OnTextBoxEnabledChanged);
            //
            // IncrementalTextBox
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.Controls.Add(this.m_incrementButton);
            this.Controls.Add(this.m_decrementButton);
            this.Controls.Add(this.m_textBox);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximumSize = new System.Drawing.Size(2333, 2333);
            this.MinimumSize = new System.Drawing.Size(70, 22);
            this.Name = "IncrementalTextBox";
            this.Size = new System.Drawing.Size(309, 26);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private GreyDisabledBorderXTextBox m_textBox;
        private Ralsanex.Selnerix.Windows.Controls.XComboButton m_decrementButton;
        private Ralsanex.Selnerix.Windows.Controls.XComboButton m_incrementButton;
    }
}
