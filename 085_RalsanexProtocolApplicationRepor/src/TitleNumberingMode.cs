/*
 * Title numbering choices: none, section only, or extending the parent's.
 */
namespace Ralsanex.Protocol.Application.Report {
	public enum TitleNumberingMode {
		Disabled,
		SectionOnly,
		ExtendFromParent
	}
}
