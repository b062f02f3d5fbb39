/*
 * Clock box view content with two text labels, one for the interface and one for the clock mode,
 * and an arrow that is set to match the current test clock mode.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Client.Clock.Properties;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Clock
{
    public interface IClockBoxView: IApplicationViewContent
    {
        ITextViewItem InterfaceLbl { get; }        
        ITextViewItem ClockModeLbl { get; }
        /// <summary>
        /// Takes the TestClockMode to point the arrow at; the modes listed elsewhere are External,
        /// Internal and LoopTimed, as ValidListReferenceClockMode shows.
        /// </summary>
        void SetupArrowForClockMode(TestClockMode testClockMode);
    }
}
