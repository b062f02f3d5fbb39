/*
 * Event sink registered with the ministub's connection point.
 */
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.UI.Controls.Win.Imager.Interop
{
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IImageMinistubEvents_SinkHelper : _IImageMinistubEvents
    {
        /// <summary>
        /// Connection cookie, starting at zero until assigned.
        /// </summary>
        public int m_dwCookie;
        internal _IImageMinistubEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }
}
