/*
 * Internal view that edits the G1 byte as three bit groups, 4 + 3 + 1 = 8 bits. Bits 1 to 4 and
 * bits 5 to 7 are chosen by index from string lists, bit 8 is a boolean, and each group raises its
 * own change event.
 */
using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal interface IG1ByteValueEditionControlView
    {
        List<string> Bit1to4StringList { set; }

        List<string> Bit5to7StringList { set; }

        List<string> Bit8StringList { set; }

        int Bit1to4SelectedIndex { get; set; }

        int Bit5to7SelectedIndex { get; set; }

        bool Bit8 { get; set; }

        event System.EventHandler Bit1to4SelectedIndexChanged;

        event System.EventHandler Bit5to7SelectedIndexChanged;

        event System.EventHandler Bit8SelectedIndexChanged;
    }
}
