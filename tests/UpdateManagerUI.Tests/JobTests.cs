using System;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Platform.UpdateManager;
using Ralsanex.Platform.UpdateManager.Services;
using UpdateManager.Definitions;
using Xunit;

namespace UpdateManagerUI.Tests
{
    /// <summary>
    /// Jobs of the update manager's window, through its own pages in a host work context.
    /// </summary>
    public class JobTests : IDisposable
    {
        private readonly MainApplication m_app = new MainApplication(new ApplicationInfo());

        public void Dispose()
        {
            m_app.Dispose();
        }

        /// <summary>
        /// Hosts a page the way the wizard forms do: page in a panel in a form that holds the Next button.
        /// </summary>
        private Form Host(Page page, out Button next)
        {
            Form form = new Form();
            Panel workspace = new Panel();
            next = new Button();
            next.Name = "m_btnNext";
            form.Controls.Add(next);
            form.Controls.Add(workspace);
            ((IPage)page).SetWorkContext(m_app.WorkContext);
            workspace.Controls.Add(page);
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void EulaPageEnablesNextOnlyWhenTheTermsAreAccepted()
        {
            AppGlobalSettingService settings = new AppGlobalSettingService(SettingsManager.Instance);
            m_app.WorkContext.Services.RegisterService(settings, typeof(IAppGlobalSettingService), UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService);
            AddEULAViews page = new AddEULAViews();
            Button next;
            using (Form form = Host(page, out next))
            {
                RadioButton accept = (RadioButton)page.Controls.Find("m_rbtnAcceptLicense", true)[0];
                RadioButton refuse = (RadioButton)page.Controls.Find("m_rbtnDoNotAccept", true)[0];

                accept.Checked = true;
                Assert.True(next.Enabled);
                Assert.True(settings.IsEulaAccepted);

                refuse.Checked = true;
                Assert.False(next.Enabled);
                Assert.False(settings.IsEulaAccepted);
            }
        }

        [Fact]
        public void ManageConfigurationFirstPageRecordsTheChosenAction()
        {
            ManageConfigurationDataModel.ConfigurationType = ManageConfigurationType.LoadConfiguration;
            ActionSelectionView page = new ActionSelectionView();
            Button next;
            using (Form form = Host(page, out next))
            {
                RadioButton export = (RadioButton)page.Controls.Find("m_rbtnAction3", true)[0];
                export.Checked = true;
                Assert.Equal(ManageConfigurationType.ExportConfiguration, ManageConfigurationDataModel.ConfigurationType);
            }
        }
    }
}
