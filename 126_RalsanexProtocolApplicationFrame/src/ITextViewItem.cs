/*
 * Editable text view item with a read-only flag and a pluggable text input manager.
 */
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	public interface ITextViewItem : IViewItem
	{
		string Text { get; set; }
		void SetInputManager(ITextInputManager inputManager);
		bool ReadOnly { set; get; }
	}
}
