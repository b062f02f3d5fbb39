using System;

namespace Ralsanex.Protocol.Services.Presentation.UI
{
	/// <summary>
	/// Data of one member that a DynamicPanel shows through its DynamicPanelMember controls;
	/// the panel disposes its members when it is disposed.
	/// </summary>
	public interface IDynamicPanelMemberData : IDisposable
	{
	}
}
