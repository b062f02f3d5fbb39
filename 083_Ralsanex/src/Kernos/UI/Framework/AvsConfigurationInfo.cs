/*
 * Holds two public settings: an enabled flag and a navigation timeout value.
 */
namespace Ralsanex.Kernos.UI.Framework
{
    public class AvsConfigurationInfo
    {
        public bool Enabled;
        public int NavigationTimeoutValue;
    }
}
