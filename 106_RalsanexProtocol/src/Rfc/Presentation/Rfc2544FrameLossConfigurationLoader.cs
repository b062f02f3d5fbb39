/*
 * Sets display formatters on a frame-loss page model when it is loaded: test time is shown as
 * hours, minutes and seconds, and the maximum rate's percent value uses a three-argument
 * DoubleFormatter.
 */
using d = Ralsanex.Protocol.Design;
using dp = Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public class Rfc2544FrameLossConfigurationLoader : dp.IConfigurationLoader<Rfc2544FrameLossPageModel, d::Instrument.ProtocolInstrument>
    {
        private dp.IOperationConfirmation m_confirmation;
        public Rfc2544FrameLossConfigurationLoader(dp.IOperationConfirmation operationConfirmation)
        {
            m_confirmation = operationConfirmation;
        }

        #region IConfigurationLoader<Rfc2544FrameLossPageModel,ProtocolInstrument> Members

        /// <summary>
        /// The casts go through object, so TestTime and MaximumRate must really be these concrete
        /// element types or loading throws InvalidCastException.
        /// </summary>
        void dp.IConfigurationLoader<Rfc2544FrameLossPageModel, d::Instrument.ProtocolInstrument>.LoadConfiguration(Rfc2544FrameLossPageModel pageModel)
        {
            ( (dp.ValueModelElement<double>)(object)pageModel.TestTime ).Formatter = new dp.DoubleTimeSpanFormatter ( dp.TimeDurationStyle.HoursMinutesSeconds );
            ( (dp.BandwidthModelElement)(object)pageModel.MaximumRate ).PercentFormatter = new dp.DoubleFormatter ( 3, true );
        }

        #endregion
    }
}
