/*
 * View item holding one DateTime value and reporting when it changes.
 */
using System;

namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	public interface IDateTimeViewItem : IViewItem
	{
		DateTime DateTime { get; set; }
		event EventHandler DateTimeValueChanged;
	}
}
