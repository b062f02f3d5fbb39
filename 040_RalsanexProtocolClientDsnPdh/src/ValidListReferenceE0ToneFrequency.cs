/*
 * The constructor maps the two E0ToneFrequency values to localized captions. The resource names
 * are _1000 and _1004 because C# identifiers cannot start with a digit.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    internal class ValidListReferenceE0ToneFrequency : ValidListReference<E0ToneFrequency>
    {
        public ValidListReferenceE0ToneFrequency()
             : base()
        {
            this.Add(E0ToneFrequency._1000Hz, LanguageResources._1000);
            this.Add(E0ToneFrequency._1004Hz, LanguageResources._1004);
        }
    }
}
