using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Ralsanex.Kernos.Licensing.Data;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Platform.MCM.FTB500;
using Xunit;
using Serializer = Ralsanex.Kernos.Licensing.Data.Xml.Serializer;

namespace MaintenanceContract.Tests
{
    /// <summary>
    /// 078's jobs: the main view and the Renew contract wizard. No licence is stored on this machine,
    /// so the unit has no contract, and the licence manager refuses every unsigned document.
    /// </summary>
    public class JobTests
    {
        static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true)[0];
        }

        static string ContractFile(DateTime expiry)
        {
            ExpiryDate date = new ExpiryDate();
            date.SerialNumber = "5100123";
            date.Date = expiry;
            ExpiryDateDocument expiryDates = new ExpiryDateDocument();
            expiryDates.ExpiryDates = new List<ExpiryDate> { date };
            LicensingDocument licence = new LicensingDocument();
            licence.DocumentType = "ExpiryDate";
            licence.LicensingSystemVersion = 1;
            licence.Data = Serializer.SerializeToString(typeof(ExpiryDateDocument), expiryDates);
            string path = Path.GetTempFileName();
            Serializer.SerializeToFile(path, typeof(LicensingDocument), licence);
            return path;
        }

        /// <summary>
        /// Opens the wizard, lets the setup choose the renewal, presses Next and gives the text of
        /// the confirmation page.
        /// </summary>
        static string Renew(System.Action choose)
        {
            using (MainApplication app = new MainApplication(new ApplicationInfo()))
            using (ContractManagerWorkSpace wizard = new ContractManagerWorkSpace(app.WorkContext,
                new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")), false, false)))
            {
                wizard.Show();
                choose();
                ((Button)Find(wizard, "m_btnNext")).PerformClick();
                return Find(wizard, "m_tbAction").Text;
            }
        }

        [Fact]
        public void TheMainViewShowsNoContractWhenNoLicenceIsStored()
        {
            using (Form form = new Form())
            {
                MainView view = new MainView();
                form.Controls.Add(view);
                form.Show();
                // The load and its modal wait box run on the UI thread: none is shown by another
                // thread while this one does not pump messages.
                System.Threading.Thread.Sleep(1500);
                foreach (Form open in Application.OpenForms)
                    Assert.False(open.InvokeRequired);
                Control expiry = Find(view, "lblExpiryDateText");
                Stopwatch watch = Stopwatch.StartNew();
                while (expiry.Text.Length == 0 && watch.Elapsed < TimeSpan.FromSeconds(20))
                    Application.DoEvents();

                Assert.Equal("No contract", expiry.Text);
            }
        }

        [Fact]
        public void AContractFileNotNewerThanTheCurrentContractIsRefusedAsNotMostRecent()
        {
            string text = Renew(delegate
            {
                DataModel.SelectedSetting = SettingsType.UserGivenLocation;
                DataModel.LocationPath = ContractFile(DateTime.MinValue);
            });

            Assert.Contains("The current service contract is as recent as or more recent than the one of the license.", text);
        }

        [Fact]
        public void TheWebSiteRenewalIsRefused()
        {
            string text = Renew(delegate
            {
                DataModel.SelectedSetting = SettingsType.WebServices;
                GetSetControls.UserName = "user@example.com";
                GetSetControls.Password = "password";
            });

            Assert.Contains("The maintenance contract could not be renewed.", text);
            Assert.False(LicenseInstrument.FTB500.LicensingWrapper.LicenseSuccess);
        }

        [Fact]
        public void AnEnteredTextThatIsNoContractIsReportedAsCorrupted()
        {
            string text = Renew(delegate
            {
                DataModel.SelectedSetting = SettingsType.ManualEntry;
                GetSetControls.ManualEntry = "not a contract";
            });

            Assert.Contains("Invalid or corrupt license file. Please select a valid license file.", text);
        }
    }
}
