/*
 * Implements IStringLoader by passing each language and key lookup straight to an
 * IGlobalizationServices instance, which the constructor requires to be non-null.
 */
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Design.Presentation
{
    public class StringLoader : IStringLoader
    {
        private readonly IGlobalizationServices m_globalizationServices;

        public StringLoader(IGlobalizationServices globalizationServices)
        {
            Guard.ThrowIfParamNull(globalizationServices, "globalizationServices");
            m_globalizationServices = globalizationServices;
        }

        public virtual string GetString(string languageID, string key)
        {
            return m_globalizationServices.GetString(languageID, key);
        }
    }
}
