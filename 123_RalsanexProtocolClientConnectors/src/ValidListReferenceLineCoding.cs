/*
 * Builds the list of five line codings (Ami, B3zs, B8zs, Cmi, Hdb3) with localized captions;
 * TxInterfaceConfigurationPresenter uses it only when the layout topology is not Direct.
 */
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Client.Connectors.Properties;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class ValidListReferenceLineCoding : ValidListReference<ElectricalLineCoding>
    {
        public ValidListReferenceLineCoding()
        {
            Add(ElectricalLineCoding.Ami, LanguageResources.LineCoding_Ami);
            Add(ElectricalLineCoding.B3zs, LanguageResources.LineCoding_B3zs);
            Add(ElectricalLineCoding.B8zs, LanguageResources.LineCoding_B8zs);
            Add(ElectricalLineCoding.Cmi, LanguageResources.LineCoding_Cmi);
            Add(ElectricalLineCoding.Hdb3, LanguageResources.LineCoding_Hdb3);
        }
    }
}
