/*
 * Builds the list of ElectricalLbo values with their localized captions for the LBO selector.
 * TxInterfaceConfigurationPresenter creates a fresh instance and passes its ReferenceList when it
 * builds the LBO sub-presenter.
 */
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Client.Connectors.Properties;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class ValidListReferenceLbo : ValidListReference<ElectricalLbo>
    {
        public ValidListReferenceLbo()
        {
            // All seventeen values are added with no condition, so every instance holds the same
            // entries regardless of interface or topology.
            Add(ElectricalLbo.LboPos0dot6, LanguageResources.Lbo_LboPos0dot6);
            Add(ElectricalLbo.LboPos1dot2, LanguageResources.Lbo_LboPos1dot2);
            Add(ElectricalLbo.LboPos1dot8, LanguageResources.Lbo_LboPos1dot8);
            Add(ElectricalLbo.LboPos2dot4, LanguageResources.Lbo_LboPos2dot4);
            Add(ElectricalLbo.LboPos3dot0, LanguageResources.Lbo_LboPos3dot0);
            Add(ElectricalLbo.LboPos3dot4, LanguageResources.Lbo_LboPos3dot4);
            Add(ElectricalLbo.Lbo0, LanguageResources.Lbo_Lbo0);
            Add(ElectricalLbo.LboNeg7dot5, LanguageResources.Lbo_LboNeg7dot5);
            Add(ElectricalLbo.LboNeg12, LanguageResources.Lbo_LboNeg12);
            Add(ElectricalLbo.LboNeg15, LanguageResources.Lbo_LboNeg15);
            Add(ElectricalLbo.LboNeg22dot5, LanguageResources.Lbo_LboNeg22dot5);
            Add(ElectricalLbo.Lbo0To225, LanguageResources.Lbo_Lbo0To225);
            Add(ElectricalLbo.Lbo225To450, LanguageResources.Lbo_Lbo225To450);
            Add(ElectricalLbo.Lbo450To900, LanguageResources.Lbo_Lbo450To900);
            Add(ElectricalLbo.LboCableSim900ft, LanguageResources.Lbo_LboCableSim900ft);

            // LboShortHaul and LboLongHaul are added last, after the numbered and range values.
            Add(ElectricalLbo.LboShortHaul, LanguageResources.Lbo_LboShortHaul);
            Add(ElectricalLbo.LboLongHaul, LanguageResources.Lbo_LboLongHaul);
        }
    }
}
