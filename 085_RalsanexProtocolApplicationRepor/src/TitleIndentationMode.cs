/*
 * Title indentation choices: none, restart at left, or extend the parent's.
 */
namespace Ralsanex.Protocol.Application.Report {
	public enum TitleIndentationMode {
		Disabled,
		RestartFromLeft,
		ExtendFromParent
	}
}
