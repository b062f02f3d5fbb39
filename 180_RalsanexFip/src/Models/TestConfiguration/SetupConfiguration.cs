/*
 * Pairs a setup key string with an enabled flag, both fixed at construction.
 */
namespace Ralsanex.Fip.Models.TestConfiguration
{
    public class SetupConfiguration
    {
        public string Key { get; private set; }
        public bool IsEnabled { get; private set; }

        public SetupConfiguration(string key, bool isEnabled)
        {
            Key = key;
            IsEnabled = isEnabled;
        }
    }
}
