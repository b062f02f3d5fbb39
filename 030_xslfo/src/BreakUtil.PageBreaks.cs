/// <summary>
/// Whether a break type starts a new page.
/// </summary>
internal abstract partial class BreakUtil {
	public static bool IsPageBreak(BreakType type) {
		return type == BreakType.Page || type == BreakType.OddPage || type == BreakType.EvenPage;
	}
}
