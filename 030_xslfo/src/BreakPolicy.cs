/// <summary>
/// Break policy a formatting object records.
/// </summary>
internal enum BreakPolicy {
}
