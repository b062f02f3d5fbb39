using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;

namespace Ralsanex.Protocol.Instrument.TFClockSync
{
    /// <summary>
    /// Defines the interface to build serialize commands for the IDbExternalTimingConfigurationTx.
    /// </summary>
    public interface IDbExternalTimingConfigurationTxCommand
    {
        /// <summary>
        /// Construct a command to change the clock mode attribute.
        /// </summary>
        /// <param name="clockMode"></param>
        /// <returns></returns>
        ISerializedCommand CreateClockModeCommand(TestClockMode clockMode);

        /// <summary>
        /// Construct a command to change the line build out attribute.
        /// </summary>
        /// <param name="lbo"></param>
        /// <returns></returns>
        ISerializedCommand CreateLboCommand(ClockLineBuildOut lbo);

        /// <summary>
        /// Construct a command to change the clock out divider attribute.
        /// </summary>
        /// <param name="clockOutDivider"></param>
        /// <returns></returns>
        ISerializedCommand CreateClockOutDividerCommand(ClockOutDivider clockOutDivider);
    }
}
