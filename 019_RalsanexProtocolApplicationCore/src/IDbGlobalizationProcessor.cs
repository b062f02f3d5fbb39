using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Interface for database globalization processor.
    /// </summary>
    public interface IDbGlobalizationProcessor : IDbObjectProcessor
    {
        /// <summary>
        /// Translate the combined translation with values to pass to Translator.
        /// </summary>
        /// <param name="translationInformation">Class to hold Organization id and value to pass for translation.</param>
        /// <returns>Translated string.</returns>
        string Translate(TranslationInformation translationInformation);
    }
}
