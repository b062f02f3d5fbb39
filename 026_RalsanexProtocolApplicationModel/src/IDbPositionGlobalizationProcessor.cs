using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Turns position information into text. On failure it returns false and sets the translation
    /// to null, so callers must check the result first.
    /// </summary>
    public interface IDbPositionGlobalizationProcessor : IDbObjectProcessor
    {
        /// <summary>
        /// Tries to translate a position information container into a free string form.
        /// If the translation is not possible, false is returned and translation is null.
        /// </summary>
        /// <param name="positionInformations">The container of position informations.</param>
        /// <param name="translation">The translation to be returned.</param>
        /// <returns>True if translation is possible, false otherwise.</returns>
        bool TryTranslate(IPositionContainer positionInformations, out string translation);
    }
}
