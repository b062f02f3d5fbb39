/*
 * Receives ObjectChanged calls from COM and forwards them to one stored delegate; ClassInterface
 * None lets COM see only IBaseObjectEvents2.
 */
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop {
	[TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden), ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class IBaseObjectEvents2_SinkHelper : IBaseObjectEvents2
	{
		public IBaseObjectEvents2_ObjectChangedEventHandler m_ObjectChangedDelegate = null;
		public int m_dwCookie = 0;

		public void ObjectChanged(IBaseObject changedObject)
		{
			// With no delegate set, the call returns without doing anything.
			if (m_ObjectChangedDelegate != null)
				m_ObjectChangedDelegate(changedObject);
		}

		internal IBaseObjectEvents2_SinkHelper() {}
	}
}
