using System;
using System.IO;
using Microsoft.Win32;
using Ralsanex.ElvoNix.Pca.Interface;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 101: the local PCA service, whose operators, selected operator and upload folder are kept in the PCA common
    /// file the PCA operator manager writes (Dorlerex\ECC\PCACommon.xml in the common application data), and whose
    /// environment is registered under HKLM\SOFTWARE\Dorlerex\ECC.
    /// </summary>
    [Collection("PcaCommon")]
    public class PcaInterfaceTests
    {
        internal static readonly string CommonFile = Path.Combine(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Dorlerex\\ECC"), "PCACommon.xml");

        /// <summary>
        /// Runs the test with the PCA common file holding the given elements (and the ElvoNix environment
        /// registered), then puts the file and the key back as they were.
        /// </summary>
        internal static void WithPcaCommon(string elements, Action test)
        {
            string saved = File.Exists(CommonFile) ? File.ReadAllText(CommonFile) : null;
            Directory.CreateDirectory(Path.GetDirectoryName(CommonFile));
            File.WriteAllText(CommonFile, "<PCACommon version='1.0'>" + elements + "</PCACommon>");
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Dorlerex\ECC").SetValue("Environment", "1");
            try
            {
                test();
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Dorlerex\ECC", false);
                if (saved == null) File.Delete(CommonFile); else File.WriteAllText(CommonFile, saved);
            }
        }

        [Fact]
        public void ChoosingAnOperatorOfTheListSelectsItsId()
        {
            WithPcaCommon("<OperatorList><operator-information><operator first_name='Ann' last_name='Lee' id='7'/>" +
                          "<operator first_name='Bo' last_name='Ek' id='9'/></operator-information></OperatorList>", () =>
            {
                IPCAService service = new PCAServiceFactory().CreateLocalPcaService();

                Assert.True(service.IsElvoNixEnabled);
                Assert.Equal(new[] { "Ann Lee", "Bo Ek" }, service.OperatorList);
                service.OperatorName = "Bo Ek";
                Assert.Equal("9", service.OperatorID);
            });
        }
    }
}
