using System;
using System.Collections.Generic;
using System.IO;
using LicenseInstrument.FTB500;
using Microsoft.Win32;
using Ralsanex.Kernos.Licensing.Data;
using Xunit;
using Serializer = Ralsanex.Kernos.Licensing.Data.Xml.Serializer;

namespace Licensing.Tests
{
    /// <summary>
    /// 110's LicensingWrapper: a licence from a key file or the web service, applied only when its
    /// expiry is newer than the current contract's. No licence is stored here, so the contract ends
    /// at DateTime.MinValue.
    /// </summary>
    public class LicenseInstrumentTests
    {
        static string KeyFile(DateTime expiry)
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

        static object StoredLicence()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\Ralsanex\\Licensing"))
                return key == null ? null : key.GetValue("License");
        }

        [Fact]
        public void AKeyFileThatIsNotNewerThanTheContractIsRefusedAsNotMostRecent()
        {
            LicensingWrapper.InitializeLicensing();
            DateTime current = LicensingWrapper.MaintenanceContractEndDate;

            Assert.False(LicensingWrapper.SetLicensewithKey(KeyFile(current)));
            Assert.Equal("The current service contract is as recent as or more recent than the one of the license.", LicensingWrapper.ErrorMessage);
            Assert.Equal(current, LicensingWrapper.MaintenanceContractEndDate);
        }

        [Fact]
        public void ANewerUnsignedLicenceIsRefusedByTheLicenceManagerAndNotStored()
        {
            object before = StoredLicence();

            Assert.False(LicensingWrapper.SetLicensewithKey(KeyFile(new DateTime(2100, 1, 1))));
            Assert.False(LicensingWrapper.LicenseSuccess);
            Assert.False(string.IsNullOrEmpty(LicensingWrapper.ErrorMessage));
            Assert.Equal(before, StoredLicence());
        }

        [Fact]
        public void TheWebServiceLicenceIsRefusedWhenTheServiceCannotBeReached()
        {
            Assert.False(LicensingWrapper.SetLicensewithWebService(new LicenseInstrument.FTB500.MCMWebService.Licensing()));
            Assert.Equal("Network http request failed", LicensingWrapper.ErrorMessage);
        }

        [Fact]
        public void AFileThatIsNoLicensingDocumentIsReportedAsCorrupted()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "<Other />");

            Assert.False(LicensingWrapper.SetLicensewithKey(path));
            Assert.Equal("Invalid or corrupt license file. Please select a valid license file.", LicensingWrapper.ErrorMessage);
        }
    }
}
