namespace Ralsanex.Protocol.Client.SonetSdh
{
    using global::Ralsanex.Protocol.Application.FrameworkTypes;

    /// <summary>Interface of S1 byte detail overhead view items</summary>
    public interface IS1OhByteDetailViewItem : IOhByteDetailViewItem, IViewItem
    {
        /// <summary>
        /// The S1 detail splits the byte into reserved bits and SSM bits, each shown as a string,
        /// plus a decoded message text.
        /// </summary>
        void SetResBits(string value);
        void SetSsmBits(string value);
        void SetDecodedMessage(string message);
    }
}
