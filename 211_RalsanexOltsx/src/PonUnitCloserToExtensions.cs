/*
 * Maps a PonUnitCloserTo value to its main-unit resource text, giving an empty string for any
 * other value, and treats every non-zero value as specified.
 */
namespace Ralsanex.Oltsx {
  using Ralsanex.Oltsx.Properties;

  /// <summary>
  /// Extension methods for PonUnitCloserTo.
  /// </summary>
  public static class PonUnitCloserToExtensions {
    public static string GetTextForMain(this PonUnitCloserTo closerTo) {
      return closerTo switch
      {
        PonUnitCloserTo.CO => Resources.MainUnitCloserToCO,
        PonUnitCloserTo.Premises => Resources.MainUnitCloserToPr,
        _ => string.Empty,
      };
    }

    public static bool IsSpecified(this PonUnitCloserTo closerTo) { return closerTo != 0; }
  }
}
