namespace Ralsanex.Protocol.Client.SonetSdh
{
    using System;
    using System.Collections.Generic;

    /// <summary>S1 Value edition control view interface</summary>
    internal interface IS1ByteValueEditionControlView
    {
        /// <summary>1-4 bit list</summary>
        List<string> Bit1to4StringList { set; }

        /// <summary>5-8 bit list </summary>
        List<string> Bit5to8StringList { set; }

        /// <summary>1-4 bit selected index</summary>
        int Bit1to4SelectedIndex { get; set; }

        /// <summary>5-8 bit selected index </summary>
        int Bit5to8SelectedIndex { get; set; }

        /// <summary>
        /// Raised on user or code changes to the upper nibble selection; the handler must not set
        /// the index again or it will loop.
        /// </summary>
        event EventHandler Bit1to4SelectedIndexChanged;

        /// <summary>
        /// Lower nibble counterpart of Bit1to4SelectedIndexChanged.
        /// </summary>
        event EventHandler Bit5to8SelectedIndexChanged;
    }
}
