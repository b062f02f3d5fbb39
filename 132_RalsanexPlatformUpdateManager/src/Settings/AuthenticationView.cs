/*
 * Collects a user name, password and domain into the shared settings service. On load the page
 * gets the service from its work context and sets all three values to a single space. After that,
 * each text box's TextChanged handler copies the box's full text into the matching property as the
 * user types. The handlers depend on OnLoad having set globalSettingService.
 */
using System;
using Ralsanex.Kernos.UI.Framework;
using System.Windows.Forms;
using Ralsanex.Platform.UpdateManager.Services;
using Ralsanex.Platform.UpdateManager.UI;
using Ralsanex.Platform.UpdateManager.UI.Controls;
namespace Ralsanex.Platform.UpdateManager.Settings
{
    public partial class AuthenticationView : Ralsanex.Kernos.UI.Framework.Page
    {
        IAppGlobalSettingService globalSettingService;

        public AuthenticationView()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            globalSettingService = this.WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService);
            // A box the user never edits leaves its value as this single space.
            globalSettingService.UserName=" ";
            globalSettingService.Password=" ";
            globalSettingService.DomainName = " ";
            base.OnLoad(e);
        }

        private void m_txtPassword_TextChanged(object sender, EventArgs e)
        {
            globalSettingService.Password = m_txtPassword.Text;
        }

        private void m_txtUserName_TextChanged(object sender, EventArgs e)
        {
            globalSettingService.UserName = m_txtUserName.Text;
        }

        private void m_txtDomainName_TextChanged(object sender, EventArgs e)
        {
            globalSettingService.DomainName = m_txtDomainName.Text;
        }
    }
}
