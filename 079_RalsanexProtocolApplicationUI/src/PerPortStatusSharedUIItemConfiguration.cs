/*
 * Extends the tool strip item settings with the positions of the per-port status indicators,
 * derived from a chosen port configuration. Assigning PerPortStatusConfiguration fills the index
 * properties through SetConfiguration.
 */
namespace Ralsanex.Protocol.Application.UI
{
    public class PerPortStatusSharedUIItemConfiguration : ToolStripSharedUIItemConfiguration
    {
        public PerPortStatusConfiguration PerPortStatusConfiguration
        {
            set { SetConfiguration(value); }
        }

        public int PortNameIndicatorIndex
        { get; private set; }
        public int InterfaceRateIndicatorIndex
        { get; private set; }
        public int LinkStatusIndicatorIndex
        { get; private set; }
        public int PatternSyncIndicatorIndex
        { get; private set; }
        public int VoltageIndicatorIndex
        { get; private set; }
        public int LaserIndicatorIndex
        { get; private set; }
        public int PowerIndicatorIndex
        { get; private set; }

        /// <summary>
        /// Port name and interface rate always take positions 0 and 1, and the configuration
        /// decides which indicators follow. An index not set by a case keeps its earlier value,
        /// which starts at 0, and an unlisted configuration sets only the first two.
        /// </summary>
        private void SetConfiguration(PerPortStatusConfiguration configuration)
        {
            PortNameIndicatorIndex = 0;
            InterfaceRateIndicatorIndex = 1;

            switch (configuration)
            {
                case PerPortStatusConfiguration.DatacomElectrical:
                    VoltageIndicatorIndex = 2;
                    LinkStatusIndicatorIndex = 3;
                    break;

                // For example, DatacomOptical places power at 2, laser at 3 and link status at 4.
                case PerPortStatusConfiguration.DatacomOptical:
                    PowerIndicatorIndex = 2;
                    LaserIndicatorIndex = 3;
                    LinkStatusIndicatorIndex = 4;
                    break;

                case PerPortStatusConfiguration.TelecomElectrical:
                    VoltageIndicatorIndex = 2;
                    PatternSyncIndicatorIndex = 3;
                    break;

                case PerPortStatusConfiguration.TelecomOptical:
                    PowerIndicatorIndex = 2;
                    LaserIndicatorIndex = 3;
                    PatternSyncIndicatorIndex = 4;
                    break;
            }
        }
    }
}
