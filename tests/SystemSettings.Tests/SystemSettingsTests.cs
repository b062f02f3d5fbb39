using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Ralsanex.Cfw.UI;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.SystemSettingsApplication;
using Ralsanex.SystemSettingsApplication.Model;
using Ralsanex.SystemSettingsApplication.Presenters;
using Ralsanex.SystemSettingsApplication.Services;
using Ralsanex.SystemSettingsApplication.Views;
using Xunit;

// The tests set environment variables that the native stand-ins and the account stand-in read.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SystemSettings.Tests
{
    public class SystemSettingsTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "systemsettings-tests-" + Guid.NewGuid().ToString("N"));
        private readonly SSContext context = new SSContext();
        private readonly Form mainForm = new Form();

        public SystemSettingsTests()
        {
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("WINMM_MIXER_FILE", Path.Combine(folder, "mixer.txt"));
            Environment.SetEnvironmentVariable("SERVICES_DIR", Path.Combine(folder, "services"));
            Environment.SetEnvironmentVariable("WINNT_ACCOUNTS_FILE", Path.Combine(folder, "accounts.txt"));
            UIViewManagerRepository.Register(context).AddView(new MainView(mainForm));
            context.Services.RegisterService(new FTB1EC(), typeof(FTB1EC));
            context.Services.RegisterService(false, typeof(bool), "bResumeStatus");
        }

        public void Dispose()
        {
            mainForm.Dispose();
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Winlogon", false);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void DisplayAndSoundSavesTheBacklightVolumeAndMute()
        {
            DisplayAndSoundView view = new DisplayAndSoundView();
            DisplayAndSoundPresenter presenter = new DisplayAndSoundPresenter();
            presenter.Initialize(context, view);
            view.SetBackLightLevel(40);
            presenter.SaveBackLightLevel();
            presenter.SaveVolumeLevel(30000);
            presenter.SaveVolumeMuteChecked(true);

            DisplayAndSoundView reloaded = new DisplayAndSoundView();
            DisplayAndSoundPresenter other = new DisplayAndSoundPresenter();
            other.Initialize(context, reloaded);
            other.LoadVolumeMuteChecked();

            Assert.Equal(40u, new FTB1EC().BacklightLevel);
            Assert.Equal(40u, reloaded.GetBackLightLevel());
            Assert.Equal(30000, reloaded.GetVolumeLevel());
            Assert.True(reloaded.VolumeMuteChecked);
        }

        [Fact]
        public void AutomaticLogonWritesTheWinlogonValues()
        {
            LogonView view = new LogonView("tech_1", "secret");
            AutomaticLogonPresenter presenter = new AutomaticLogonPresenter();
            presenter.Initialize(context, view);
            presenter.EnableAutoLogon();

            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Winlogon"))
            {
                Assert.Equal("tech_1", key.GetValue("DefaultUserName"));
                Assert.Equal("secret", key.GetValue("DefaultPassword"));
                Assert.Equal("1", key.GetValue("AutoAdminLogon"));
            }
            Assert.False(presenter.UnsavedValues);
        }

        [Fact]
        public void StartupApplicationsKeepsTheAutomaticPowerOn()
        {
            StartupApplicationsPresenter presenter = new StartupApplicationsPresenter();
            presenter.Initialize(context, new StartupApplicationsView());
            presenter.SaveAutoStartOnAC(CheckState.Checked);

            Assert.Equal(CheckState.Checked, presenter.LoadAutoStartOnAC());
            Assert.True(new FTB1EC().AutoStartOnAC);
        }

        [Fact]
        public void StartupApplicationsListsTheShortcutsWithTheirIcons()
        {
            string target = Path.Combine(folder, "Notes.exe");
            File.WriteAllText(target, "");
            // A shortcut in the text form the ole32 stand-in's shell link reads: target, then arguments.
            File.WriteAllText(Path.Combine(folder, "Notes.lnk"), target + "\n\n");
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(StartupApplicationsPresenter.registryKeyUtilityApps))
                key.SetValue("Notes", Path.Combine(folder, "Notes.lnk"));
            try
            {
                StartupApplicationsView view = new StartupApplicationsView();
                StartupApplicationsPresenter presenter = new StartupApplicationsPresenter();
                presenter.Initialize(context, view);
                presenter.StartDetection();

                var shortcuts = (Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView)view.Controls.Find("xListViewUtilityApps", true)[0];
                Assert.Equal("Notes", shortcuts.Items[0].SubItems[1].Text);
                Assert.NotNull(shortcuts.Items[0].SubItems[0].Icon);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(StartupApplicationsPresenter.registryKeyUtilityApps, false);
            }
        }

        [Fact]
        public void RemoteSessionDeniesRemoteDesktopAndInstallsTheVncService()
        {
            RemoteSessionView view = new RemoteSessionView();
            RemoteSessionPresenter presenter = new RemoteSessionPresenter();
            presenter.Initialize(context, view);
            view.CheckRadioButtonNoRemote();
            presenter.SaveRemoteSessionData();

            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Terminal Server"))
            {
                Assert.Equal(1, key.GetValue("fDenyTSConnections"));
            }
            ServiceInstaller installer = new ServiceInstaller();
            Assert.True(installer.InstallService("\"/opt/TightVNC/WinVNC.exe\" -service", "winvnc", "VNC Server", 2));
            Assert.Contains("ImagePath=\"/opt/TightVNC/WinVNC.exe\" -service", File.ReadAllText(Path.Combine(folder, "services", "winvnc")));
            Assert.False(installer.InstallService("\"/opt/TightVNC/WinVNC.exe\" -service", "winvnc", "VNC Server", 2));
        }

        [Fact]
        public void AboutShowsTheProductAndVendor()
        {
            context.Services.RegisterService(new ManufacturerInformationService(), typeof(IManufacturerInformationService));
            context.Services.RegisterService(new ProductInformationService("SystemSettings", folder), typeof(IProductInformationService));
            AboutView view = new AboutView();
            new AboutPagePresenter(view, SSAboutPageContent.GetInstance(context)).InitializeAboutPageViewContents();

            Assert.Equal("About System Settings", view.Title);
            Assert.Equal("System Settings", view.Name);
            Assert.Equal("Copyright 2026 Ralsanex", view.Copyright);
        }

        private sealed class LogonView : IAutomaticLogonView
        {
            private readonly string username;
            private readonly string password;

            public LogonView(string username, string password)
            {
                this.username = username;
                this.password = password;
            }

            public IAutomaticLogonPresenter Presenter { get; set; }
            public void SetUsernameText(string text) { }
            public void SetPasswordText(string text) { }
            public void SetBtnAutoLogonText(string text) { }
            public void SelectBtnAutoLogon() { }
            public void FocusUsername() { }
            public void SelectAllUsername() { }
            public void FocusPassword() { }
            public void SelectAllPassword() { }
            public void DisableAllControls() { }
            public string GetUsernameText() { return username; }
            public string GetPasswordText() { return password; }
            public bool IsUsernameEnabled { get; set; }
            public bool IsPasswordEnabled { get; set; }
        }

        private sealed class AboutView : IAboutPageView
        {
            public string Title;
            public string Name;
            public string Copyright;
            public event EventHandler ViewLicenseAgreement { add { } remove { } }
            public Image ProductVendorLogo { set { } }
            public string ApplicationName { set { Name = value; } }
            public string ApplicationVersionDetails { set { } }
            public List<string> ProductVersionDetails { set { } }
            public string CopyRightInformation { set { Copyright = value; } }
            public string PhoneNumber1Caption { set { } }
            public string PhoneNumber1Value { set { } }
            public string PhoneNumber2Caption { set { } }
            public string PhoneNumber2Value { set { } }
            public string FaxNumber { set { } }
            public string Website { set { } }
            public string Email { set { } }
            public string ProductVendorName { set { } }
            public string ProductVendorAddress { set { } }
            public string AboutWindowTitle { set { Title = value; } }
            public bool ShowHideViewLicenseAgreement { set { } }
        }
    }
}
