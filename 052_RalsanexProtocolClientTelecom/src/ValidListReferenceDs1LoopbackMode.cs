/*
 * Lists the two DS1 loopback modes, each paired with a localized display label.
 */
using Ralsanex.Protocol.Application.ModelServices;
using LanguageResources = Ralsanex.Protocol.Client.Telecom.Properties.LanguageResources;


namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// A list definition class for  LoopbackMode status handling.
    /// </summary>
    public class ValidListReferenceDs1LoopbackMode : ValidListReference<Ds1LoopbackMode>
    {
        /// <summary>
        /// Both entries are added during construction, so each new instance holds the full list.
        /// </summary>
        public ValidListReferenceDs1LoopbackMode()
        {
            this.Add(Ds1LoopbackMode.Manual, LanguageResources.Ds1LoopbackMode_Manual);
            this.Add(Ds1LoopbackMode.AutoResponse, LanguageResources.Ds1LoopbackMode_AutoResponse);
        }
    }
}
