/*
 * Exposes one application-wide UI culture that is only a pass-through to Resources.Culture; this
 * class keeps no state of its own.
 */
using System.Globalization;
using Ralsanex.Selnerix.UI.Framework.Properties;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Implementation class for culture.
    /// </summary>
    [CoverageExcludeAttribute]
    public static class ApplicationCulture
    {
        public static CultureInfo CurrentUICulture
        {
            get { return Resources.Culture; }
            // The setter changes only Resources.Culture, not the current thread's culture.
            set { Resources.Culture = value; }
        }

    }
}
