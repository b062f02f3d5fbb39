/*
 * The constructor maps the two Ds0Mode values to localized captions from LanguageResources, so
 * every mode has its text once the object exists.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    internal class ValidListReferenceDs0Mode : ValidListReference<Ds0Mode>
    {
        public ValidListReferenceDs0Mode()
             : base()
        {
            this.Add(Ds0Mode.Mode56K, LanguageResources.Ds0Mode56K);
            this.Add(Ds0Mode.Mode64K, LanguageResources.Ds0Mode64K);
        }
    }
}
