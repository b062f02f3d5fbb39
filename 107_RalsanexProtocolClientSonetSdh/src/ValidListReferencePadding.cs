using System.Collections.Generic;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// List of references of padding in sonetsdh module
    /// </summary>
    internal class ValidListReferencePadding: ValidListReference<T50Padding>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ValidListReferencePadding()
        {
            // Only these two padding choices are offered. Each enum value is paired with its
            // localized display name.
            this.Add(T50Padding.Null, Properties.LanguageResources.Null);
            this.Add(T50Padding.Space, Properties.LanguageResources.Space);
        }
    }
}
