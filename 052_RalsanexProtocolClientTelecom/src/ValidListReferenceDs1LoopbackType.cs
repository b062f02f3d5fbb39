/*
 * Lists the four DS1 loopback types, each paired with a localized display label for selection
 * lists.
 */
using Ralsanex.Protocol.Application.ModelServices;
using LanguageResources = Ralsanex.Protocol.Client.Telecom.Properties.LanguageResources;


namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// A list definition class for  LoopbackType status handling.
    /// </summary>
    public class ValidListReferenceDs1LoopbackType : ValidListReference<Ds1LoopbackType>
    {
        /// <summary>
        /// All four entries are added during construction, so each new instance holds the full
        /// list.
        /// </summary>
        public ValidListReferenceDs1LoopbackType()
        {
            // Each Add pairs an enum value with its text from LanguageResources.
            this.Add(Ds1LoopbackType.InBand, LanguageResources.Ds1LoopbackType_InBand);
            this.Add(Ds1LoopbackType.OutOfBand, LanguageResources.Ds1LoopbackType_OutOfBand);
            this.Add(Ds1LoopbackType.Line, LanguageResources.Ds1LoopbackType_Line);
            this.Add(Ds1LoopbackType.Payload, LanguageResources.Ds1LoopbackType_Payload);
        }
    }
}
