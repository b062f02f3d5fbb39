/*
 * Lists the Stm64ReiComputationMethod choices, adding M0M1 and then M1Only, each paired with its
 * display text from the language resources.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal class ValidListReferenceStm64ReiComputationMethod : ValidListReference<Stm64ReiComputationMethod>
    {
        public ValidListReferenceStm64ReiComputationMethod()
        {
            Add(Stm64ReiComputationMethod.M0M1, Properties.LanguageResources.M0M1);
            Add(Stm64ReiComputationMethod.M1Only, Properties.LanguageResources.M1Only);
        }
    }
}
