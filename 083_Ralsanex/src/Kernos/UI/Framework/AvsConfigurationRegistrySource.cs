using Microsoft.Win32;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Reads the automation settings from HKLM\SOFTWARE\Ralsanex\Kernos\Avs, values Enabled and
    /// NavigationTimeoutValue (DWORDs). A missing key or value leaves automation off.
    /// </summary>
    public class AvsConfigurationRegistrySource : IAvsConfigurationSource
    {
        private const string AvsRegistryPath = @"SOFTWARE\Ralsanex\Kernos\Avs";

        public AvsConfigurationInfo GetAvsConfigurationFromSource()
        {
            AvsConfigurationInfo info = new AvsConfigurationInfo();
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(AvsRegistryPath))
            {
                if (key != null)
                {
                    info.Enabled = System.Convert.ToInt32(key.GetValue("Enabled", 0)) != 0;
                    info.NavigationTimeoutValue = System.Convert.ToInt32(key.GetValue("NavigationTimeoutValue", 0));
                }
            }
            return info;
        }
    }
}
