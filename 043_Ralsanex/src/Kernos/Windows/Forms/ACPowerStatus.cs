/*
 * Flag enum for the AC line state byte that the native power status struct reports.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Forms;

[Flags]
internal enum ACPowerStatus : byte
{
    Offline = 0, // Offline = 0<<0 = 0x00
    Online = 0x01, // Online = 1<<0 = 0x01
    Unknown = 0xff
}
