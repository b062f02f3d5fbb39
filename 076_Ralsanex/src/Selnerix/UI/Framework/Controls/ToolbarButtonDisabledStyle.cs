/*
 * Two ways a disabled toolbar button treats its background: hide or keep.
 */
namespace Ralsanex.Selnerix.UI.Framework.Controls
{
	public enum ToolbarButtonDisabledStyle
	{
		HideButtonBackground,
		KeepButtonBackground
	}
}
