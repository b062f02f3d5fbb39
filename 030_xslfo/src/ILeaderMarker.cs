/// <summary>
/// Marks a leader's blank filler; the area factory skips such text when it collects markers.
/// </summary>
internal interface ILeaderMarker {
}
