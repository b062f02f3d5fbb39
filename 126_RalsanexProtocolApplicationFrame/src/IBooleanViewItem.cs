/*
 * On/off view item with a status text and a change event.
 */
using System;

namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	public interface IBooleanViewItem : IViewItem
	{
		bool Status { get; set; }
		void SetStatusText(string statusText);
		event EventHandler StatusChanged;
	}
}
