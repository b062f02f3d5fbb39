/*
 * The constructor maps the four E0ZeroSuppressionMethod values to localized captions. It reuses
 * the None resource that ValidListReferenceE0PayloadContent also uses, and gives Unused1 and
 * Unused2 their own resource entries.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    internal class ValidListReferenceE0ZeroSuppressionMethod : ValidListReference<E0ZeroSuppressionMethod>
    {
        public ValidListReferenceE0ZeroSuppressionMethod()
             : base()
        {
            this.Add(E0ZeroSuppressionMethod.Jam8, LanguageResources.Jam8);
            this.Add(E0ZeroSuppressionMethod.None, LanguageResources.None);
            this.Add(E0ZeroSuppressionMethod.Unused1, LanguageResources.Unused1);
            this.Add(E0ZeroSuppressionMethod.Unused2, LanguageResources.Unused2);
        }
    }
}
