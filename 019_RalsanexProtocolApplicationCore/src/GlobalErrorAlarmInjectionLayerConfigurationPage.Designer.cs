using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Core.Properties;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Application.Core
{
    partial class GlobalErrorAlarmInjectionLayerConfigurationPage
    {
        private IContainer components;

        private XTextBox m_tbRate;

        private XTextBox m_tbAmount;

        private XTouchComboBox m_cbType;

        private XLabel m_lblRateAmount;

        private XLabel m_lblType;

        private XTouchComboBox m_cbErrorDefect;

        private XLabel m_lblDefect;

        private XTouchComboBox m_cbMode;

        private XLabel m_lblMode;

        private XTouchComboBox m_cbAlarmDefect;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tbRate = new XTextBox();
            this.m_tbAmount = new XTextBox();
            this.m_cbType = new XTouchComboBox();
            this.m_lblRateAmount = new XLabel();
            this.m_lblType = new XLabel();
            this.m_cbErrorDefect = new XTouchComboBox();
            this.m_lblDefect = new XLabel();
            this.m_cbMode = new XTouchComboBox();
            this.m_lblMode = new XLabel();
            this.m_cbAlarmDefect = new XTouchComboBox();
            this.SuspendLayout();
            // 
            // m_tbRate
            // 
            this.m_tbRate.AvsRegistrationName = null;
            this.m_tbRate.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_tbRate.Location = new Point(153, 80);
            this.m_tbRate.Name = "m_tbRate";
            this.m_tbRate.Size = new Size(132, 22);
            this.m_tbRate.TabIndex = 53;
            this.m_tbRate.TextAlign = HorizontalAlignment.Center;
            this.m_tbRate.TextInputManager = null;
            // 
            // m_tbAmount
            // 
            this.m_tbAmount.AvsRegistrationName = null;
            this.m_tbAmount.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_tbAmount.Location = new Point(153, 80);
            this.m_tbAmount.Name = "m_tbAmount";
            this.m_tbAmount.Size = new Size(132, 22);
            this.m_tbAmount.TabIndex = 49;
            this.m_tbAmount.TextAlign = HorizontalAlignment.Center;
            this.m_tbAmount.TextInputManager = null;
            // 
            // m_cbType
            // 
            this.m_cbType.AvsRegistrationName = null;
            this.m_cbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cbType.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_cbType.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_cbType.Location = new Point(3, 30);
            this.m_cbType.Name = "m_cbType";
            this.m_cbType.Size = new Size(141, 23);
            this.m_cbType.TabIndex = 47;
            // 
            // m_lblRateAmount
            // 
            this.m_lblRateAmount.AvsRegistrationName = null;
            this.m_lblRateAmount.BackColor = Color.FromArgb(242, 242, 242);
            this.m_lblRateAmount.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_lblRateAmount.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_lblRateAmount.Location = new Point(153, 60);
            this.m_lblRateAmount.Name = "m_lblRateAmount";
            this.m_lblRateAmount.Size = new Size(132, 14);
            this.m_lblRateAmount.TabIndex = 50;
            this.m_lblRateAmount.Text = "Rate";
            // 
            // m_lblType
            // 
            this.m_lblType.AvsRegistrationName = null;
            this.m_lblType.BackColor = Color.FromArgb(242, 242, 242);
            this.m_lblType.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_lblType.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_lblType.Location = new Point(6, 9);
            this.m_lblType.Name = "m_lblType";
            this.m_lblType.Size = new Size(138, 14);
            this.m_lblType.TabIndex = 48;
            this.m_lblType.Text = "Type";
            // 
            // m_cbErrorDefect
            // 
            this.m_cbErrorDefect.AvsRegistrationName = null;
            this.m_cbErrorDefect.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cbErrorDefect.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_cbErrorDefect.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_cbErrorDefect.Location = new Point(153, 30);
            this.m_cbErrorDefect.Name = "m_cbErrorDefect";
            this.m_cbErrorDefect.Size = new Size(132, 23);
            this.m_cbErrorDefect.TabIndex = 54;
            // 
            // m_lblDefect
            // 
            this.m_lblDefect.AvsRegistrationName = null;
            this.m_lblDefect.BackColor = Color.FromArgb(242, 242, 242);
            this.m_lblDefect.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_lblDefect.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_lblDefect.Location = new Point(153, 9);
            this.m_lblDefect.Name = "m_lblDefect";
            this.m_lblDefect.Size = new Size(132, 14);
            this.m_lblDefect.TabIndex = 55;
            this.m_lblDefect.Text = "Defect";
            // 
            // m_cbMode
            // 
            this.m_cbMode.AvsRegistrationName = null;
            this.m_cbMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cbMode.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_cbMode.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_cbMode.Location = new Point(3, 81);
            this.m_cbMode.Name = "m_cbMode";
            this.m_cbMode.Size = new Size(141, 23);
            this.m_cbMode.TabIndex = 56;
            // 
            // m_lblMode
            // 
            this.m_lblMode.AvsRegistrationName = null;
            this.m_lblMode.BackColor = Color.FromArgb(242, 242, 242);
            this.m_lblMode.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_lblMode.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_lblMode.Location = new Point(6, 60);
            this.m_lblMode.Name = "m_lblMode";
            this.m_lblMode.Size = new Size(138, 14);
            this.m_lblMode.TabIndex = 57;
            this.m_lblMode.Text = "Mode";
            // 
            // m_cbAlarmDefect
            // 
            this.m_cbAlarmDefect.AvsRegistrationName = null;
            this.m_cbAlarmDefect.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cbAlarmDefect.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_cbAlarmDefect.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_cbAlarmDefect.Location = new Point(153, 30);
            this.m_cbAlarmDefect.Name = "m_cbAlarmDefect";
            this.m_cbAlarmDefect.Size = new Size(132, 23);
            this.m_cbAlarmDefect.TabIndex = 58;
            // 
            // GlobalErrorAlarmInjectionLayerConfigurationPage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_cbAlarmDefect);
            this.Controls.Add(this.m_cbMode);
            this.Controls.Add(this.m_lblMode);
            this.Controls.Add(this.m_cbErrorDefect);
            this.Controls.Add(this.m_lblDefect);
            this.Controls.Add(this.m_tbRate);
            this.Controls.Add(this.m_tbAmount);
            this.Controls.Add(this.m_cbType);
            this.Controls.Add(this.m_lblRateAmount);
            this.Controls.Add(this.m_lblType);
            this.Name = "GlobalErrorAlarmInjectionLayerConfigurationPage";
            this.Size = new Size(291, 116);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Code généré par le Concepteur de composants
    }
}
