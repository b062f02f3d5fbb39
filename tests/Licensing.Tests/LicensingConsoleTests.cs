using System;
using System.Diagnostics;
using Microsoft.Win32;
using Ralsanex.Kernos.Licensing;
using Ralsanex.Kernos.Licensing.Data;
using Xunit;

namespace Licensing.Tests
{
    /// <summary>
    /// 067's console check, run as its own process, and the licence that it reads.
    /// </summary>
    public class LicensingConsoleTests
    {
        static string Check(string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + new Uri(typeof(LicenseManager).Assembly.CodeBase).LocalPath + "\" " + arguments);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(30000));
                return output.Trim('\uFEFF', '\r', '\n');
            }
        }

        [Fact]
        public void WrongArgumentCountPrintsItsError()
        {
            Assert.Equal("Error : 3 arguments are required.", Check("PRODUCT 2020-01-01"));
        }

        [Fact]
        public void ExecutionIsRefusedWithoutAValidLicence()
        {
            Assert.Equal(new ExecutionUnauthorizedException().Message, Check("PRODUCT 2020-01-01 1"));
        }

        [Fact]
        public void AnUnsignedLicenceIsNotStored()
        {
            LicensingDocument unsigned = new LicensingDocument();
            unsigned.DocumentType = "ExpiryDate";
            unsigned.LicensingSystemVersion = 1;
            unsigned.Data = "<ExpiryDateDocument />";

            object before = StoredLicence();
            Assert.ThrowsAny<Exception>(() => LicenseManager.SetLicense(unsigned));
            Assert.Equal(before, StoredLicence());
        }

        static object StoredLicence()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\Ralsanex\\Licensing"))
                return key == null ? null : key.GetValue("License");
        }
    }
}
