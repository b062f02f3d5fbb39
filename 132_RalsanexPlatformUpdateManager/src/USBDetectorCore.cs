using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Ralsanex.Platform.UpdateManager
{
    /// <summary>
    /// Watches volumes arriving and leaving through the WM_DEVICECHANGE messages that its hidden DetectorForm
    /// receives, and raises DeviceArrived, DeviceRemoved and QueryRemove with the drive root ("E:\").
    /// </summary>
    public class USBDetector : IDisposable
    {
        private const int WM_DEVICECHANGE = 0x0219;
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVICEQUERYREMOVE = 0x8001;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        private const int DBT_DEVTYP_VOLUME = 0x00000002;
        private const int BROADCAST_QUERY_DENY = 0x424D5144;

        private readonly DetectorForm m_form;

        public event DriveDetectorEventHandler DeviceArrived;

        public event DriveDetectorEventHandler DeviceRemoved;

        public event DriveDetectorEventHandler QueryRemove;

        public USBDetector()
        {
            // Only the window handle is needed: device-change messages are broadcast to every top-level window,
            // shown or not.
            m_form = new DetectorForm(this);
            m_form.CreateControl();
            IntPtr handle = m_form.Handle;
        }

        public void Dispose()
        {
            m_form.Dispose();
        }

        /// <summary>
        /// Handles the device-change messages that DetectorForm forwards; every other message is ignored.
        /// </summary>
        public void WndProc(ref Message m)
        {
            if (m.Msg != WM_DEVICECHANGE || m.LParam == IntPtr.Zero)
            {
                return;
            }

            int eventType = m.WParam.ToInt32();
            if (eventType != DBT_DEVICEARRIVAL && eventType != DBT_DEVICEREMOVECOMPLETE && eventType != DBT_DEVICEQUERYREMOVE)
            {
                return;
            }

            // DEV_BROADCAST_HDR: size, device type; DEV_BROADCAST_VOLUME adds the reserved field and the unit mask.
            if (Marshal.ReadInt32(m.LParam, 4) != DBT_DEVTYP_VOLUME)
            {
                return;
            }

            DriveDetectorEventArgs e = new DriveDetectorEventArgs();
            e.Drive = DriveFromMask(Marshal.ReadInt32(m.LParam, 12));
            DriveDetectorEventHandler handler = eventType == DBT_DEVICEARRIVAL ? DeviceArrived
                : eventType == DBT_DEVICEREMOVECOMPLETE ? DeviceRemoved : QueryRemove;
            if (handler != null)
            {
                handler(this, e);
            }

            if (eventType == DBT_DEVICEQUERYREMOVE && e.Cancel)
            {
                m.Result = (IntPtr)BROADCAST_QUERY_DENY;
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
    }
}
