/*
 * The constructor maps each Ds0ZeroSuppressionMethod value added here to a localized caption from
 * LanguageResources. The resource keys use a Ds0ZeroCodeSuppressionMethod prefix, so they do not
 * match the enum name word for word.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    internal class ValidListReferenceDs0ZeroSuppressionMethod : ValidListReference<Ds0ZeroSuppressionMethod>
    {
        public ValidListReferenceDs0ZeroSuppressionMethod()
             : base()
        {
            this.Add(Ds0ZeroSuppressionMethod.Bell, LanguageResources.Ds0ZeroCodeSuppressionMethodBell);
            this.Add(Ds0ZeroSuppressionMethod.Gte, LanguageResources.Ds0ZeroCodeSuppressionMethodGte);
            this.Add(Ds0ZeroSuppressionMethod.Jam8, LanguageResources.Ds0ZeroCodeSuppressionMethodJam8);
            this.Add(Ds0ZeroSuppressionMethod.None, LanguageResources.Ds0ZeroCodeSuppressionMethodNone);
        }
    }
}
