/*
 * Gives the RJ45 page's cable mode detection and cable mode elements boolean formatters whose two
 * texts come from the page's string loader.
 */
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.Electrical.Presentation
{
    public class ElectricalRJ45ConfigurationLoader
        : IConfigurationLoader<ElectricalRJ45PageModel, ProtocolInstrument>
    {
        private readonly IOperationConfirmation m_confirmation;

        public ElectricalRJ45ConfigurationLoader(IOperationConfirmation operationConfirmation)
        {
            m_confirmation = operationConfirmation;
        }


        /// <summary>
        /// In each BoolFormatter the string for false is passed before the one for true. Both
        /// elements are cast to BoolModelElement, which throws InvalidCastException if the page
        /// supplies another type.
        /// </summary>
        void IConfigurationLoader<ElectricalRJ45PageModel, ProtocolInstrument>.LoadConfiguration(
            ElectricalRJ45PageModel pageModel)
        {

            ((BoolModelElement)pageModel.CableModeDetectionType).Formatter = new BoolFormatter(
                                              pageModel.StringLoader.GetAutoDetectionCableModeItem(false),
                                              pageModel.StringLoader.GetAutoDetectionCableModeItem(true));

            ((BoolModelElement)pageModel.CableModeType).Formatter = new BoolFormatter(
                                              pageModel.StringLoader.GetCableModeTypeItem(false),
                                              pageModel.StringLoader.GetCableModeTypeItem(true));
        }
    }
}
