/*
 * Sets the display formatters of three EtherSamMacIpUdpPageModel elements. The TOS/DS status shows
 * one of two strings from the model's string loader, the TOS/DS value is formatted as hex, and the
 * gateway status shows enabled or disabled text from the globalization services.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.EtherSam.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Stream.Presentation;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    /// <summary>
    /// An object responsible for providing formatting information to
    /// a <see cref="EtherSamMacIpUdpPageModel"/>.
    /// </summary>
    public class EtherSamMacIPUdpConfigurationLoader : IConfigurationLoader<EtherSamMacIpUdpPageModel, ProtocolInstrument>
    {
        #region Construction
        /// <summary>
        /// The globalization services are stored without a null check. They are used only when
        /// LoadConfiguration builds the gateway formatter.
        /// </summary>
        public EtherSamMacIPUdpConfigurationLoader(IGlobalizationServices globalizationServices)
        {
            GlobalizationServices = globalizationServices;
        }
        #endregion

        #region Proerties
        /// <summary>
        /// This private auto-property is set only in the constructor.
        /// </summary>
        private IGlobalizationServices GlobalizationServices { get; set; }
        #endregion

        /// <summary>
        /// Each cast assumes the property returns that concrete multi-stream element; any other
        /// type throws InvalidCastException. BoolFormatter takes the text for false first, then the
        /// text for true.
        /// </summary>
        void IConfigurationLoader<EtherSamMacIpUdpPageModel, ProtocolInstrument>.LoadConfiguration(EtherSamMacIpUdpPageModel pageModel)
        {
            ((MultiStreamBoolModelElement)pageModel.TosDSStatus).Formatter =
                new BoolFormatter(pageModel.StringLoader.GetTosDsItem(false),
                pageModel.StringLoader.GetTosDsItem(true));
            // The TOS/DS byte is shown as two hexadecimal digits (HexStyle.Hexadecimal2), as its
            // input mask is.
            ((MultiStreamInt32ModelElement)pageModel.TOSDSValue).Formatter = new HexFormatter(HexStyle.Hexadecimal2);
            ((MultiStreamBoolModelElement)pageModel.GatewayStatus).Formatter =
                new EnabledDisabledBoolFormatter(GlobalizationServices);
        }
    }
}
