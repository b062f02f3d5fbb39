/*
 * Internal view that edits only bits 5 and 6 of the H1 byte, picked by index from a write-only
 * string list.
 */
using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal interface IH1ByteValueEditionControlView
    {
        List<string> Bit5to6StringList { set; }

        int Bit5to6SelectedIndex { get; set; }

        event System.EventHandler Bit5to6SelectedIndexChanged;
    }
}
