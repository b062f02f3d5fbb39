using Ralsanex.Opm.Measurements;

namespace Ralsanex.Mpc.Measurements
{
    /// <summary>
    /// Holds test results of a single test on the MPC.
    /// </summary>
    public class MpcTestResult : TestResult
    {
        /// <summary>
        /// Creates an instance of the MPC test result with the provided parameters.
        /// </summary>
        /// <param name="txChannelResult">The TX channel result.</param>
        /// <param name="rxChannelResult">The RX channel result.</param>
        public MpcTestResult(IChannelResult txChannelResult, IChannelResult rxChannelResult)
        {
            // Either result may be null; the verdict getter skips a missing channel.
            TxChannelResult = txChannelResult;
            RxChannelResult = rxChannelResult;
        }

        /// <summary>
        /// Creates a new instance of the MPC test result based on the provided MPC test result data model.
        /// </summary>
        /// <param name="mpcTestResult">The MPC test result data model.</param>
        /// <param name="measurementType">The measurement type.</param>
        public MpcTestResult(MpcTestResultJsonModel mpcTestResult, MeasurementType measurementType)
        {
            // Both stored results are passed on as they are, null included, to the channel result
            // factory.
            TxChannelResult = ChannelResult.From(mpcTestResult.TxChannelResult, measurementType);
            RxChannelResult = ChannelResult.From(mpcTestResult.RxChannelResult, measurementType);
        }

        /// <summary>
        /// Gets the TX channel measurement result
        /// </summary>
        public IChannelResult TxChannelResult { get; }

        /// <summary>
        /// Gets the RX channel measurement result
        /// </summary>
        public IChannelResult RxChannelResult { get; }

        /// <summary>
        /// Gets the verdict of the MPC test result.
        /// </summary>
        public override Verdict Verdict
        {
            get
            {
                // Starts from Unknown and folds in each present channel in turn; with neither
                // channel present the verdict stays Unknown.
                var verdict = Verdict.Unknown;
                if (TxChannelResult != null)
                {
                    verdict = verdict.ResolvePassFailUnknown(TxChannelResult.Verdict);
                }

                if (RxChannelResult != null)
                {
                    verdict = verdict.ResolvePassFailUnknown(RxChannelResult.Verdict);
                }

                return verdict;
            }
        }

        /// <summary>
        /// Creates a data model from the current instance.
        /// </summary>
        /// <returns>Returns the data model.</returns>
        public MpcTestResultJsonModel ToDataModel()
        {
            return new MpcTestResultJsonModel
            {
                Verdict = Verdict,
                TxChannelResult = TxChannelResult?.ToDataModel(),
                RxChannelResult = RxChannelResult?.ToDataModel(),
            };
        }
    }
}
