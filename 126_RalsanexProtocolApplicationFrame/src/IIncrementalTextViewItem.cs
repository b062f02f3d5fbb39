/*
 * Text view item with increment and decrement buttons, each raising its own click event.
 */
using System;

namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	public interface IIncrementalTextViewItem : ITextViewItem, IViewItem
	{
		event EventHandler IncrementButtonClick;
		event EventHandler DecrementButtonClick;
	}
}
