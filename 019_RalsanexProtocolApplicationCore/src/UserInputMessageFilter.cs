/*
 * Message filter that swallows user input. Returning true from PreFilterMessage makes Windows
 * Forms drop the message, and it does so for every message in the mouse and keyboard ranges
 * bounded by the WM_ constants below.
 */
using Ralsanex.Kernos.Framework.Core;
using System;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Application.Core
{
    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    sealed class UserInputMessageFilter : IMessageFilter
    {
        private const int WM_MOUSEFIRST = 512;
        private const int WM_MOUSELAST = 525;
        private const int WM_KEYFIRST = 256;
        private const int WM_KEYLAST = 265;

        public bool PreFilterMessage(ref Message m)
        {
            return ((m.Msg >= WM_MOUSEFIRST && m.Msg <= WM_MOUSELAST) || (m.Msg >= WM_KEYFIRST && m.Msg <= WM_KEYLAST));
        } 
    }
}
