/*
 * The constructor maps the two Ds0ToneFrequency values to localized captions. The enum names start
 * with an underscore because C# identifiers cannot begin with a digit.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    internal class ValidListReferenceDs0ToneFrequency : ValidListReference<Ds0ToneFrequency>
    {
        public ValidListReferenceDs0ToneFrequency()
             : base()
        {
            this.Add(Ds0ToneFrequency._1000Hz, LanguageResources.Ds0ToneFrequency1000Hz);
            this.Add(Ds0ToneFrequency._1004Hz, LanguageResources.Ds0ToneFrequency1004Hz);
        }
    }
}
