/*
 * The constructor maps the two E0Mode values to localized captions, using the Nx56K and Nx64K
 * resource entries rather than E0-named ones.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    internal class ValidListReferenceE0Mode : ValidListReference<E0Mode>
    {
        public ValidListReferenceE0Mode()
             : base()
        {
            this.Add(E0Mode.Mode56K, LanguageResources.Nx56K);
            this.Add(E0Mode.Mode64K, LanguageResources.Nx64K);
        }
    }
}
