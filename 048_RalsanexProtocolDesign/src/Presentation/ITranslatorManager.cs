using System;
using System.Collections.Generic;
using System.Reflection;
using System.Globalization;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Loads translation strings from assemblies and tracks the active culture.
    /// </summary>
    public interface ITranslatorManager : IDisposable
    {
        void LoadDesignAssembly();
        /// <summary>
        /// Overload with no language map; the other overload takes language keys with their
        /// versions.
        /// </summary>
        void LoadAssembly(Assembly assemblyToLoad);

        /// <summary>
        /// Load the language strings for the assembly.
        /// </summary>
        /// <param name="languageIds">KeyName, KeyValue
        /// KeyName - This is used in the naming of the culture, e.g. en-AU - use en part.
        /// KeyValue - Is the version e.g. 01.02-A</param>
        void LoadAssembly(Assembly assemblyToLoad, Dictionary<string, string> languageIds);

        /// <summary>
        /// Allows you to read or set what language is being translated.
        /// </summary>
        CultureInfo CurrentCultureInfo { get; set; }

        /// <summary>
        /// Notifier that the culture has changed. Subscribe to the event
        /// to be notified.
        /// </summary>
        event EventHandler<SingleItemEventArgs<CultureInfo>> TranslatorCultureChanged;
    }
}
