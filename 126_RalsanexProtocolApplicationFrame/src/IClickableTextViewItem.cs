/*
 * Text view item that also carries a click state and raises Click.
 */
using System;

namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	public interface IClickableTextViewItem : ITextViewItem, IViewItem
	{
		Boolean TextClickState { get; set; }
		event EventHandler Click;
	}
}
