/*
 * Describes an editor for the V5 byte split into four fields: bit 3, bit 4, bits 5 to 7, and bit
 * 8. The presenter fills each field's choices through write-only list properties, reads and writes
 * the field values, and is told of each change through one event per field.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using System;
    using System.Collections.Generic;

    internal interface IV5ByteValueEditionControlView
    {
        List<string> Bit3StringList { set; }
        
        List<string> Bit4StringList { set; }
        
        List<string> Bit5to7StringList { set; }
        
        List<string> Bit8StringList { set; }
        
        bool Bit3 { get; set; }
        
        bool Bit4 { get; set; }
        
        /// <summary>
        /// Bits 5 to 7 form a single field chosen by index from its list, while the other three
        /// fields are booleans.
        /// </summary>
        int Bit5to7SelectedIndex { get; set; }
        
        bool Bit8 { get; set; }

        event EventHandler Bit3SelectedIndexChanged;

        event EventHandler Bit4SelectedIndexChanged;

        event EventHandler Bit5to7SelectedIndexChanged;

        event EventHandler Bit8SelectedIndexChanged;
    }
}
