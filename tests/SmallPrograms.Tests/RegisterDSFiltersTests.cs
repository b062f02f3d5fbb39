using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using Xunit;

namespace SmallPrograms.Tests
{
    /// <summary>
    /// The filter registration helper (257) on the stand-in of RalsanexDSFilters.dll, which records its calls.
    /// Its \Windows folder is /Windows under MONO_IOMAP.
    /// </summary>
    public class RegisterDSFiltersTests : IDisposable
    {
        private readonly string record = Path.GetTempFileName();

        public RegisterDSFiltersTests()
        {
            Environment.SetEnvironmentVariable("RALSANEX_DSFILTERS_RECORD", record);
            Directory.CreateDirectory("/Windows");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("RALSANEX_DSFILTERS_RECORD", null);
            File.Delete(record);
        }

        private static void Run(params string[] arguments)
        {
            Type program = Assembly.Load("RegisterDSFilters").GetType("RegisterDSFilters.RegisterDSFilters");
            program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { arguments });
        }

        [Fact]
        public void RegisterPlacesTheStagedFiltersRegistersThemAndClearsTheBootEntries()
        {
            File.WriteAllText("/Windows/RalsanexDSFilters_Tmp.dll", "filters");
            using (RegistryKey init = Registry.LocalMachine.CreateSubKey("Init"))
            {
                init.SetValue("Launch89", "RegisterDSFilters.exe");
                init.SetValue("Depend89", new byte[] { 0x14, 0 });
            }

            Run();

            Assert.Equal("DllRegisterServer", File.ReadAllText(record).Trim());
            Assert.Equal("filters", File.ReadAllText("/Windows/RalsanexDSFilters.dll"));
            Assert.False(File.Exists("/Windows/RalsanexDSFilters_Tmp.dll"));
            using (RegistryKey init = Registry.LocalMachine.OpenSubKey("Init"))
                Assert.Null(init.GetValue("Launch89"));
        }

        [Fact]
        public void UnregisterUnregistersAndDeletesTheFilters()
        {
            File.WriteAllText("/Windows/RalsanexDSFilters.dll", "filters");

            Run("/U");

            Assert.Equal("DllUnregisterServer", File.ReadAllText(record).Trim());
            Assert.False(File.Exists("/Windows/RalsanexDSFilters.dll"));
        }
    }
}
