/*
 * Button view item with settable caption text and a Click event.
 */
using System;

namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	public interface IButtonViewItem : IViewItem
	{
		void SetButtonText(string buttonText);
		event EventHandler Click;
	}
}
