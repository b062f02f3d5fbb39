namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    partial class MinMaxCharInputInformationControl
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
            this.m_lblMinimumCharactersTitle = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.SuspendLayout();
            // 
            // m_lblMinimumCharactersTitle
            // 
            this.m_lblMinimumCharactersTitle.AvsRegistrationName = null;
            this.m_lblMinimumCharactersTitle.BackColor = System.Drawing.Color.Transparent;
            this.m_lblMinimumCharactersTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblMinimumCharactersTitle.ForeColor = System.Drawing.Color.White;
            this.m_lblMinimumCharactersTitle.Location = new System.Drawing.Point(3, 6);
            this.m_lblMinimumCharactersTitle.Name = "m_lblMinimumCharactersTitle";
            this.m_lblMinimumCharactersTitle.Size = new System.Drawing.Size(367, 23);
            this.m_lblMinimumCharactersTitle.TabIndex = 8;
            this.m_lblMinimumCharactersTitle.Text = "Must contain from X to Y characters";
            // 
            // MinMaxCharInputInformationControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_lblMinimumCharactersTitle);
            this.Name = "MinMaxCharInputInformationControl";
            this.Size = new System.Drawing.Size(373, 30);
            this.ResumeLayout(false);

        }

        #endregion

        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblMinimumCharactersTitle;
    }
}
