/*
 * Three cases of detected light: alone, or with a follow-up action.
 */
namespace Ralsanex.Catalog.Otdr.Models.Instrument
{
  public enum LiveFiberDetectedEvents { LigthDetected, LigthDetectedAndRestartAcq, LigthDetectedAndSwitchToSMLive }
}
