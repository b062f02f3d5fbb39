/// <summary>
/// Unicode bidirectional character types (UAX #9). L is 1 and R is 4, as BidiReorderer.typeForLevel
/// expects; 0 is no type.
/// </summary>
internal enum BidiClass {
    None, L, LRE, LRO, R, AL, RLE, RLO, PDF, EN, ES, ET, AN, CS, NSM, BN, B, S, WS, ON, LRI, RLI, FSI, PDI
}
