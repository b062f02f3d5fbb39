/*
 * Builds the selectable list of connector types, each paired with a localized caption that can be
 * prefixed by the port it belongs to. The constructor computes one prefix from the port position
 * and the show flag, then puts it before every connector caption, so all entries of one list share
 * the same prefix. The parameterless constructor passes Unknown and false, so its captions carry
 * no prefix.
 */
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Client.Connectors.Properties;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Connectors
{
    /// <summary>
    /// Encapsulates validity reference list for <see cref="ConnectorType" />
    /// </summary>
    public class ValidListReferenceConnectors : ValidListReference<ConnectorType>
    {
        /// <inheritdoc />
        public ValidListReferenceConnectors() : this(PortPosition.Unknown, false) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="ValidListReferenceConnectors"/> class.
        /// </summary>
        /// <param name="portPosition"></param>
        /// <param name="showPortPosition"></param>
        public ValidListReferenceConnectors(PortPosition portPosition, bool showPortPosition)
        {
            // Example: Port2 with showPortPosition true puts the Port2 caption and a space before
            // each connector caption, such as the Bnc caption. With the flag false, every caption
            // is left without a prefix.
            var portPositionString = GetPortPositionString(portPosition, showPortPosition);
            Add(ConnectorType.Trn, portPositionString + LanguageResources.ConnectorType_Trn);
            Add(ConnectorType.Xfp, portPositionString + LanguageResources.ConnectorType_Xfp);
            Add(ConnectorType.Cfp, portPositionString + LanguageResources.ConnectorType_Cfp);
            Add(ConnectorType.Cxp, portPositionString + LanguageResources.ConnectorType_Cxp);
            Add(ConnectorType.Sfp, portPositionString + LanguageResources.ConnectorType_Sfp);
            Add(ConnectorType.SfpPlus, portPositionString + LanguageResources.ConnectorType_SfpPlus);
            Add(ConnectorType.Bnc, portPositionString + LanguageResources.ConnectorType_Bnc);
            Add(ConnectorType.Bantam, portPositionString + LanguageResources.ConnectorType_Bantam);
            Add(ConnectorType.Rj48c, portPositionString + LanguageResources.ConnectorType_Rj48c);
            Add(ConnectorType.Rj45, portPositionString + LanguageResources.ConnectorType_Rj45);
            Add(ConnectorType.ProprietaryCxp, portPositionString + LanguageResources.ConnectorType_ProprietaryCxp);
            Add(ConnectorType.Qsfp, portPositionString + LanguageResources.ConnectorType_Qsfp);
            Add(ConnectorType.CfpElectricalLoopback, portPositionString + LanguageResources.ConnectorType_CfpElectricalLoopback);
#pragma warning disable 0612
            Add(ConnectorType.InternalLoopback, portPositionString + LanguageResources.ConnectorType_InternalLoopback);
#pragma warning restore 0612
        }

        /// <summary>
        /// Returns the port caption followed by one space. There is no prefix when showPortPosition
        /// is false, when the position is Unknown, or when it is any value not listed in the
        /// switch.
        /// </summary>
        private string GetPortPositionString(PortPosition portPosition, bool showPortPosition)
        {
            if (showPortPosition)
            {
                switch (portPosition)
                {
                    case PortPosition.Port1:
                        return LanguageResources.PortPosition_Port1 + " ";
                    case PortPosition.Port2:
                        return LanguageResources.PortPosition_Port2 + " ";
                    case PortPosition.Main:
                        return LanguageResources.PortPosition_Main + " ";
                    case PortPosition.Auxiliary:
                        return LanguageResources.PortPosition_Auxiliary + " ";
                    case PortPosition.Unknown:
                    default:
                        return "";
                }
            }
            return "";
        }
    }
}
