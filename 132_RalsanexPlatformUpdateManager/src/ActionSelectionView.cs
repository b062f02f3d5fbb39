using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Platform.UpdateManager
{
    /// <summary>
    /// First page of the Manage Configuration wizard: the user picks the action (load, create, edit or export a
    /// configuration), which the page records in ManageConfigurationDataModel.ConfigurationType for the pages after it.
    /// </summary>
    public class ActionSelectionView : Page
    {
        private static readonly ManageConfigurationType[] s_actions = new ManageConfigurationType[]
        {
            ManageConfigurationType.LoadConfiguration,
            ManageConfigurationType.CreateConfiguration,
            ManageConfigurationType.EditConfiguration,
            ManageConfigurationType.ExportConfiguration
        };

        private static readonly string[] s_texts = new string[]
        {
            "Load a configuration",
            "Create a configuration",
            "Edit a configuration",
            "Export a configuration"
        };

        private readonly XRadioButton[] m_rbtnActions = new XRadioButton[s_actions.Length];

        public ActionSelectionView()
        {
            this.Dock = DockStyle.Fill;
            this.BackColor = Color.FromArgb(242, 242, 242);
            for (int i = 0; i < s_actions.Length; i++)
            {
                XRadioButton button = new XRadioButton();
                button.AutoSize = true;
                button.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
                button.Location = new Point(16, 20 + (i * 32));
                button.Name = "m_rbtnAction" + i;
                button.TabIndex = i;
                button.Text = s_texts[i];
                button.Tag = s_actions[i];
                button.CheckedChanged += new EventHandler(m_rbtnAction_CheckedChanged);
                m_rbtnActions[i] = button;
                this.Controls.Add(button);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Shows the action the model holds, so coming back to this page keeps the earlier choice.
            m_rbtnActions[Array.IndexOf(s_actions, ManageConfigurationDataModel.ConfigurationType)].Checked = true;
        }

        private void m_rbtnAction_CheckedChanged(object sender, EventArgs e)
        {
            XRadioButton button = (XRadioButton)sender;
            if (button.Checked)
            {
                ManageConfigurationDataModel.ConfigurationType = (ManageConfigurationType)button.Tag;
            }
        }
    }
}
