using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Design.Presentation
{
	/// <summary>
	/// Detects removable drives from the WM_DEVICECHANGE messages that the owning form passes to WndProc: a volume
	/// arriving raises DeviceArrived, a removal raises DeviceRemoved, a query to remove it raises QueryRemove (a
	/// handler that sets Cancel refuses the removal). Drive is the volume's root, such as "E:\".
	/// </summary>
	public class DriveDetector : IDisposable
	{
		private const int WM_DEVICECHANGE = 0x0219;
		private const int DBT_DEVICEARRIVAL = 0x8000;
		private const int DBT_DEVICEQUERYREMOVE = 0x8001;
		private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
		private const int DBT_DEVTYP_VOLUME = 0x00000002;
		private const int BROADCAST_QUERY_DENY = 0x424D5144;

		private readonly Control m_owner;

		public event DriveDetectorEventHandler DeviceArrived;
		public event DriveDetectorEventHandler DeviceRemoved;
		public event DriveDetectorEventHandler QueryRemove;

		public DriveDetector(Control owner)
		{
			m_owner = owner;
		}

		public void WndProc(ref Message m)
		{
			if (m.Msg != WM_DEVICECHANGE || m.LParam == IntPtr.Zero)
			{
				return;
			}
			int eventType = m.WParam.ToInt32();
			if (Marshal.ReadInt32(m.LParam, 4) != DBT_DEVTYP_VOLUME)
			{
				return;
			}
			DriveDetectorEventArgs e = new DriveDetectorEventArgs();
			e.Drive = DriveFromMask(Marshal.ReadInt32(m.LParam, 12));
			switch (eventType)
			{
				case DBT_DEVICEARRIVAL:
					if (DeviceArrived != null) DeviceArrived(m_owner, e);
					break;
				case DBT_DEVICEREMOVECOMPLETE:
					if (DeviceRemoved != null) DeviceRemoved(m_owner, e);
					break;
				case DBT_DEVICEQUERYREMOVE:
					if (QueryRemove != null) QueryRemove(m_owner, e);
					if (e.Cancel) m.Result = (IntPtr)BROADCAST_QUERY_DENY;
					break;
			}
		}

		private static string DriveFromMask(int unitMask)
		{
			for (int i = 0; i < 26; i++)
			{
				if ((unitMask & (1 << i)) != 0)
				{
					return (char)('A' + i) + ":\\";
				}
			}
			return string.Empty;
		}

		public void Dispose()
		{
			DeviceArrived = null;
			DeviceRemoved = null;
			QueryRemove = null;
		}
	}
}
