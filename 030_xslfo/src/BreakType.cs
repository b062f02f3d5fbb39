/// <summary>
/// Kind of break a formatting object asks for before or after itself.
/// </summary>
internal enum BreakType {
    Auto,
    Column,
    Page,
    OddPage,
    EvenPage
}
